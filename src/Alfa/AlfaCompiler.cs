/*
 * Compiles ALFA policy source files into authorization policies in two passes over ANTLR parse
 * trees. Built-in definitions are parsed and symbol-collected once, in the constructor, and every
 * compilation gets them through its own AlfaCompilerState. Each request parses every file with one
 * shared error listener, runs the first pass per file to gather symbols, then reports duplicates,
 * builds attributes and resolves let-expression types across all files. Only if there were no
 * syntax errors and no unresolved let types does the second pass build policies per file, after
 * which cyclic references are reported and metadata is collected.
 */
using Alfa.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
     /// <summary>
     /// Compiler that keeps the precompiled embedded definitions and reuses them as a base for each
     /// Compile call.
     /// </summary>
     internal class AlfaCompiler : IAuthorizationPolicyCompiler
    {
        private readonly IPolicyBuilderFactory builderFactory;
        /// <summary>
        /// Symbols from the embedded sources, set once during construction and passed into each new
        /// AlfaCompilerState.
        /// </summary>
        public ISymbolTable PreCompiledDefinitions { get; private set; }

        public AlfaCompiler(IPolicyBuilderFactory builderFactory, IEnumerable<IInternalSourceProvider> sourceProviders)
        {
            this.builderFactory = builderFactory ?? throw new ArgumentNullException(nameof(builderFactory));
            // Runs during construction, so PreCompiledDefinitions is set before any Compile call
            // can read it.
            LoadEmbeddedAlfaDefinitions(sourceProviders);
        }

        private void LoadEmbeddedAlfaDefinitions(IEnumerable<IInternalSourceProvider> sourceProviders)
        {
            var stringBuilder = new StringBuilder();

            foreach (var provider in sourceProviders)
            {
                stringBuilder.Append(provider.GetSource());
                // Without the newline, the last token of one source could join the first token of
                // the next.
                stringBuilder.Append("\n"); // Ensures separation between sources
            }

            var content = new AntlrInputStream(stringBuilder.ToString());
            // Syntax errors in the embedded sources go to these embedded services, not to the
            // services of any compilation request.
            var compilerServices = new EmbeddedCodeCompilerServices();
            var alfaErrorListener = CreateErrorListener(compilerServices);
            var parser = CreateParser(content, alfaErrorListener);
            AlfaParser.BodyContext parseTree = parser.body();
            // Only the first pass runs here, with isUserCode false; the embedded sources yield
            // symbols but no policies.
            PreCompiledDefinitions = FirstPass("Embedded OASIS definitions", parseTree, compilerServices, false);
        }

        public Task<PolicyCompilationResult> Compile(PolicyCompilationRequest compilationRequest, IAuthorizationPolicyCompilerServices compilerServices)
        {
            return Compile(compilationRequest, compilerServices, CancellationToken.None);
        }

        public async Task<PolicyCompilationResult> Compile(PolicyCompilationRequest compilationRequest, IAuthorizationPolicyCompilerServices compilerServices, CancellationToken ct)
        {
            try
            {
                // ToDictionary throws ArgumentException on duplicate file names, and the catch
                // below wraps that in an AlfaCompilerException.
                ct.ThrowIfCancellationRequested();
                // Parse each of the source files to parse-tree, group by file name instead of list.
                var inputStreams = compilationRequest.SourceFiles.ToDictionary(sf => sf.FileName, sf => new AntlrInputStream(sf.Content, sf.ContentLength));

                var state = new AlfaCompilerState(new StandardCategorySymbolTable(compilerServices), PreCompiledDefinitions, compilationRequest.Configuration);
                var compiledPolicies = await CompileAntlrStreams(inputStreams, compilerServices, state, ct).ConfigureAwait(false);
                return new PolicyCompilationResult(compiledPolicies, state);
            }
            catch (AlfaCompilerException)
            {
                // AlfaCompilerException and OperationCanceledException are rethrown unchanged so
                // callers can tell them apart; only other exceptions get wrapped.
                throw;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new AlfaCompilerException("Compilation failed, see inner exception for details.", ex);
            }
        }

        private Task<IReadOnlyCollection<AuthorizationPolicy>> CompileAntlrStreams(Dictionary<string, AntlrInputStream> inputStreams, IAuthorizationPolicyCompilerServices compilerServices, AlfaCompilerState state, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            IAlfaCompilerServices alfaCompilerServices = CreateAlfaCompilerServices(compilerServices);

            alfaCompilerServices.CompilerStepFactory = CreateCompilerStepFactory(alfaCompilerServices, state);
            AlfaSyntaxErrorListener syntaxErrorListener = CreateErrorListener(compilerServices);

            int cumulativeSyntaxErrors = 0;

            // ToDictionary runs this lambda for every file right away, so cumulativeSyntaxErrors
            // holds its final total before InternalCompile reads it.
            var parseTrees = inputStreams.ToDictionary(kvp => kvp.Key, kvp =>
            {
                // The single listener is shared, so FileName must be set before parsing each file
                // to attribute its errors to that file.
                syntaxErrorListener.FileName = kvp.Key;
                var parser = CreateParser(kvp.Value, syntaxErrorListener); // error listener added here.
                var rootNode = parser.body();
                cumulativeSyntaxErrors += parser.NumberOfSyntaxErrors;
                return new ParserAndTree(parser, rootNode);
            });

            state.AddParseTrees(parseTrees);
            return InternalCompile(alfaCompilerServices, state, cumulativeSyntaxErrors > 0, token);
        }

        protected virtual IAlfaCompilerServices CreateAlfaCompilerServices(IAuthorizationPolicyCompilerServices compilerServices)
        {
            return new AlfaCompilerServicesDecorator(compilerServices);
        }

        private ICompilerStepFactory CreateCompilerStepFactory(IAlfaCompilerServices alfaCompilerServices, AlfaCompilerState state)
        {
            return new CompilerStepFactory(alfaCompilerServices, builderFactory, state);
        }

        protected virtual AlfaParser CreateParser(ICharStream inputStream, AlfaSyntaxErrorListener errorListener)
        {
            var lexer = new AlfaLexer(inputStream);
            // Removing the console listener sends lexer errors only to the given listener.
            lexer.RemoveErrorListener(ConsoleErrorListener<int>.Instance);
            lexer.AddErrorListener(errorListener);
            var tokenStream = new CommonTokenStream(lexer);
            var parser = new AlfaParser(tokenStream)
            {
                BuildParseTree = true
            };
            parser.RemoveErrorListener(ConsoleErrorListener<IToken>.Instance);
            parser.AddErrorListener(errorListener);
            return parser;
        }

        private AlfaSyntaxErrorListener CreateErrorListener(IAuthorizationPolicyCompilerServices compilerServices)
        {
            return new AlfaSyntaxErrorListener(compilerServices, new FriendlyErrorMessageResolver());
        }

        /// <summary>
        /// Ordering matters: all first-pass symbols from every file must be in state before
        /// duplicates, attributes and let types are checked across files.
        /// </summary>
        protected virtual Task<IReadOnlyCollection<AuthorizationPolicy>> InternalCompile(IAlfaCompilerServices alfaCompilerServices, AlfaCompilerState state, bool hasSyntaxErrors, CancellationToken token)
        {
            foreach (var tree in state.FileParseTrees)
            {
                token.ThrowIfCancellationRequested();
                var symbolTable = FirstPass(tree.Key, tree.Value.Tree, alfaCompilerServices, isUserCode: true); // Pass 1
                state.AddSymbols(symbolTable);
            }

            // Duplicate declarations are reported but do not stop the second pass; only syntax
            // errors and unresolved let types do.
            ReportNonUniqueSymbols(alfaCompilerServices, state);
            CompileAttributes(alfaCompilerServices, state);

            bool hasUnresolvedLetExpressionTypes = AnyUnresolvedLetExpressionTypes(alfaCompilerServices, state);
            if (hasSyntaxErrors || hasUnresolvedLetExpressionTypes)
            {
                // Returns an empty collection rather than throwing; the errors have already been
                // reported through alfaCompilerServices.
                return Task.FromResult<IReadOnlyCollection<AuthorizationPolicy>>(Array.Empty<AuthorizationPolicy>());
            }

            List<AuthorizationPolicy> policies = new List<AuthorizationPolicy>();

            foreach (var tree in state.FileParseTrees)
            {
                token.ThrowIfCancellationRequested();
                var compiledPolicies = SecondPass(tree.Key, tree.Value.Tree, alfaCompilerServices, state); // Pass 2
                policies.AddRange(compiledPolicies);
            }

            // Runs after all second passes, on the complete symbol table.
            ReportCircularReferencesErrors(state, alfaCompilerServices);
            state.CollectMetadata();

            return Task.FromResult<IReadOnlyCollection<AuthorizationPolicy>>(new System.Collections.ObjectModel.ReadOnlyCollection<AuthorizationPolicy>(policies));
        }

        /// <summary>
        /// Every symbol in a duplicated group gets an error, the first declaration included: two
        /// symbols both named a.b produce two errors, one at each location.
        /// </summary>
        private void ReportNonUniqueSymbols(IAlfaCompilerServices alfaCompilerServices, AlfaCompilerState state)
        {
            var dupeSymbols = state.SymbolTable.GetAll().GroupBy(s => s.FullyQualifiedName)
                .Where(g => g.Count() > 1).ToList();

            dupeSymbols.ForEach(g =>
            {
                var symbols = g.ToList();
                for (int i = 0; i < symbols.Count; i++)
                {
                    alfaCompilerServices.AddError(symbols[i].File, symbols[i].Start, symbols[i].End,
                        $"Duplicate declaration: A symbol named {symbols[i].FullyQualifiedName} already exists.");
                }
            });
        }

        private void ReportCircularReferencesErrors(AlfaCompilerState state, IAlfaCompilerServices alfaCompilerServices)
        {
            foreach (var symbol in state.SymbolTable.GetAll())
            {
                if (symbol.IsInCircularReference())
                {
                    alfaCompilerServices.AddError(symbol.File, symbol.Start, symbol.End,
                        $"Cyclic reference detected from {symbol.FullyQualifiedName}");
                }
            }
        }

        /// <summary>
        /// Static and stateless, so it serves both the constructor's embedded sources and each user
        /// file; the result holds only symbols declared in the walked tree.
        /// </summary>
        private static SymbolTable FirstPass(string sourceFileName, AlfaParser.BodyContext parseTree, IFirstPassAlfaCompilerServices compilerServices, bool isUserCode)
        {
            var listener = new AlfaCompilerFirstPassListener(compilerServices, sourceFileName, isUserCode);
            var walker = ParseTreeWalker.Default;
            walker.Walk(listener, parseTree);
            return listener.SymbolTable;
        }

        /// <summary>
        /// Builds attributes from the combined symbol table and stores the lookup in state, which
        /// is later handed to every second-pass listener.
        /// </summary>
        private void CompileAttributes(IAlfaCompilerServices alfaCompilerServices, AlfaCompilerState state)
        {
            var builder = new AlfaAttributeBuilder(alfaCompilerServices)
                .SetSymbols(state.SymbolTable);

            var attributeLookup = builder.BuildAttributes();
            state.SetCompiledAttributes(attributeLookup);
        }

        private bool AnyUnresolvedLetExpressionTypes(IAlfaCompilerServices alfaCompilerServices, AlfaCompilerState state)
        {
            var letValidator = new LetExpressionValidator(alfaCompilerServices);
            letValidator.ResolveLetExpressionTypes(state.SymbolTable);
            // True if the validator recorded any error while resolving types; InternalCompile then
            // skips the second pass.
            return letValidator.HasErrors;
        }

        private IReadOnlyCollection<AuthorizationPolicy> SecondPass(string sourceFileName, AlfaParser.BodyContext parseTree, IAlfaCompilerServices compilerServices,
            AlfaCompilerState state)
        {
            var walker = ParseTreeWalker.Default;
            // A new listener per file; it reads shared data from state and returns only the
            // policies found in this file.
            var listener = new AlfaCompilerSecondPassListener(builderFactory, compilerServices, state, sourceFileName);
            walker.Walk(listener, parseTree);
            return listener.Policies;
        }
    }

    /// <summary>
    /// Thrown by Compile for failures other than cancellation; other exceptions are wrapped as the
    /// inner exception.
    /// </summary>
    public class AlfaCompilerException : Exception
    {
        public AlfaCompilerException(string message) : base(message) { }

        public AlfaCompilerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
