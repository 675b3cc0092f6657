/*
 * Carries the output of a policy compilation: the compiled policies, the symbol table, the
 * declared and referenced attributes and, when built from compiler state, the parse tree for each
 * file. NullCompilationResult is an empty instance of the same shape.
 */
using Alfa.Parser;
using Cydetra.Enforcer.Alfa;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP;

internal class PolicyCompilationResult
{
    public PolicyCompilationResult(
        IReadOnlyCollection<AuthorizationPolicy> compiledPolicies, 
        ISymbolTable symbolTable, 
        IEnumerable<AlfaPolicyAttribute> attributes, 
        IEnumerable<AlfaPolicyAttribute> referencedAttributes)
    {
        CompiledPolicies = compiledPolicies;
        SymbolTable = symbolTable;
        Attributes = attributes;
        ReferencedAttributes = referencedAttributes;
    }

    /// <summary>
    /// Copies everything from the compiler state, including the per-file parse trees.
    /// </summary>
    public PolicyCompilationResult(
        IReadOnlyCollection<AuthorizationPolicy> compiledPolicies,
        AlfaCompilerState compilerState)
    {
        CompiledPolicies = compiledPolicies;
        SymbolTable = compilerState.SymbolTable;
        Attributes = compilerState.Attributes;
        ReferencedAttributes = compilerState.ReferencedAttributes;
        ParseTrees = compilerState.FileParseTrees;
    }
    
    /// <summary>
    /// Set only by the compiler-state constructor; the four-argument constructor leaves it null.
    /// </summary>
    public Dictionary<string, ParserAndTree> ParseTrees { get; }
    public IReadOnlyCollection<AuthorizationPolicy> CompiledPolicies { get; }
    public ISymbolTable SymbolTable { get; }
    public IEnumerable<AlfaPolicyAttribute> Attributes { get; }
    public IEnumerable<AlfaPolicyAttribute> ReferencedAttributes { get; }
}

/// <summary>
/// Keeps a parser together with the body tree it produced; both are required and rejected when
/// null.
/// </summary>
internal class ParserAndTree
{
    public ParserAndTree(AlfaParser parser, AlfaParser.BodyContext tree)
    {
        Parser = parser ?? throw new ArgumentNullException(nameof(parser));
        Tree = tree ?? throw new ArgumentNullException(nameof(tree));
    }

    public AlfaParser Parser { get; }
    public AlfaParser.BodyContext Tree { get; }
}

/// <summary>
/// An empty result: no policies, an empty composite symbol table, no attributes and a null
/// ParseTrees.
/// </summary>
internal class NullCompilationResult : PolicyCompilationResult
{
    public NullCompilationResult() : base(new List<AuthorizationPolicy>(), new CompositeSymbolTable(), new List<AlfaPolicyAttribute>(), new List<AlfaPolicyAttribute>())
    {
    }
}
