/*
 * Holds the shared state of one ALFA compilation: parse trees per file, the policy elements being
 * built, a composite symbol table and the current named-element lookup. Lookups form a stack,
 * where PushElementLookup swaps in a new lookup and returns a disposable that restores the
 * previous one. Compiled attributes are set once through SetCompiledAttributes, after which
 * CollectMetadata maps the names recorded by the current lookup to their compiled attributes.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.Services;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa;

class AlfaCompilerState
{
    private CompositeSymbolTable symbolTable;
    /// <summary>
    /// Holds only the lookups replaced by pushes; the active one lives in ElementLookup and is not
    /// on the stack.
    /// </summary>
    private Stack<INamedElementLookup> namedElementLookups = new Stack<INamedElementLookup>();

    public Dictionary<string, ParserAndTree> FileParseTrees { get; private set; } = new ();

    public PolicyElementsUnderConstruction ElementsUnderConstruction { get; private set; } = new PolicyElementsUnderConstruction();

    public AlfaCompilerState(
        ISymbolTable preCompiledDefinitions,
        ISymbolTable standardOasisCategories,
        ICompilerOptions compilerConfiguration)
    {
        PreCompiledDefinitions = preCompiledDefinitions;
        CompilerConfiguration = compilerConfiguration;
        // This constructor creates its own lookup and hands it the symbol table, whereas the
        // internal constructor takes the caller's lookup as is and substitutes
        // AlfaCompilerOptions.Default for null options.
        ElementLookup = new NamedElementLookup();
        symbolTable = new CompositeSymbolTable(standardOasisCategories, PreCompiledDefinitions);
        ElementLookup.SetIntermediateSymbols(symbolTable);
    }

    internal AlfaCompilerState(
        ISymbolTable preCompiledDefinitions,
        ISymbolTable standardOasisCategories,
        INamedElementLookup elementLookup,
        ICompilerOptions compilerConfiguration = null)
    {
        PreCompiledDefinitions = preCompiledDefinitions;
        ElementLookup = elementLookup;
        symbolTable = new CompositeSymbolTable(standardOasisCategories, PreCompiledDefinitions);
        CompilerConfiguration = compilerConfiguration ?? AlfaCompilerOptions.Default;
    }

    public IDisposable PushElementLookup(INamedElementLookup lookup)
    {
        namedElementLookups.Push(ElementLookup);
        ElementLookup = lookup;

        // Disposing restores the lookup saved by this push, so nested pushes must be disposed in
        // reverse order to restore the right one.
        return new ActionDisposable(PopElementLookup);
    }

    private void PopElementLookup() => ElementLookup = namedElementLookups.Pop();

    public INamedElementLookup ElementLookup { get; private set; }

    public ISymbolTable PreCompiledDefinitions { get; }

    public ICompilerOptions CompilerConfiguration { get; }
    public ISymbolTable SymbolTable => symbolTable;

    public Dictionary<string, AlfaPolicyAttribute> FullyQualifiedAttributes { get; private set; }
    public IEnumerable<AlfaPolicyAttribute> Attributes { get; private set; }
    public IEnumerable<AlfaPolicyAttribute> ReferencedAttributes { get; private set; }

    public void SetCompiledAttributes(Dictionary<string, AlfaPolicyAttribute> attributes)
    {
        // The guard tests Attributes, which is assigned last, and that list is a copy of the
        // dictionary's values taken at this call.
        if (this.Attributes != null) throw new InvalidOperationException("Attributes cannot be set multiple times");

        FullyQualifiedAttributes = attributes;
        ElementLookup.SetCompiledAttributes(attributes);

        this.Attributes = attributes.Values.ToList();
    }

    /// <summary>
    /// Replaces the whole dictionary instead of merging into it.
    /// </summary>
    public void AddParseTrees(Dictionary<string, ParserAndTree> trees) => FileParseTrees = trees;
    public void AddSymbols(ISymbolTable symbols)
    {
        // Added tables come after the standard categories and precompiled definitions, so fully
        // qualified lookups find those first.
        symbolTable.Add(symbols);
    }



    public void CollectMetadata()
    {
        IEnumerable<string> referencedAttributes = ElementLookup.ReferencedAttributes;

        List<AlfaPolicyAttribute> attributes = new List<AlfaPolicyAttribute>();
        foreach (string attribute in referencedAttributes)
        {
            // Requires SetCompiledAttributes to have run first; a referenced name absent from the
            // dictionary makes the indexer throw KeyNotFoundException.
            attributes.Add(FullyQualifiedAttributes[attribute]);
        }

        ReferencedAttributes = attributes;
    }
}
