/*
 * Turns the advice and obligation entries of an on-permit or on-deny block into
 * ObligationAdviceInfo records tagged with the effect that triggers them. Each entry's identifier
 * is looked up in the shared symbol table under the namespace given at construction. Undefined,
 * ambiguous or wrongly typed names are reported through the compiler services and become a
 * CompilerErrorObligationAdviceInfo. A resolved symbol gets a reference recorded against the
 * source symbol, and its attribute assignment block is compiled into an argument function by a
 * compiler from the step factory. Results are yielded lazily, so nothing is resolved or reported
 * until the caller enumerates the sequence.
 */
using Alfa.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa
{
    internal class AlfaObligationAndAdviceVisitor : AlfaBaseVisitor<IEnumerable<ObligationAdviceInfo>>, IAlfaObligationAndAdviceVisitor
    {
        private readonly IAlfaCompilerServices compilerServices;
        private readonly AlfaCompilerState state;
        private readonly NamespaceInfo namespaceInfo;
        private readonly string sourceFileName;
        private readonly Symbol sourceSymbol;

        public string SourceFileName => this.sourceFileName;

        public AlfaObligationAndAdviceVisitor(
            IAlfaCompilerServices compilerServices, 
            AlfaCompilerState state, 
            NamespaceInfo namespaceInfo,
            string sourceFileName, 
            Symbol sourceSymbol)
        {
            this.compilerServices = compilerServices;
            this.state = state;
            this.sourceFileName = sourceFileName;
            this.sourceSymbol = sourceSymbol;
            this.namespaceInfo = namespaceInfo;
        }

        /// <summary>
        /// All advice entries are yielded before all obligations, whatever their order in the
        /// source. Because this is an iterator, each enumeration repeats the lookups and adds the
        /// errors again.
        /// </summary>
        public override IEnumerable<ObligationAdviceInfo> VisitOnPermit(AlfaParser.OnPermitContext context)
        {
            foreach (var advice in context.advice())
            {
                yield return GetObligationAdviceInfo(PolicyRuleEffect.Permit, advice);
            }

            foreach (var obligation in context.obligation())
            {
                yield return GetObligationAdviceInfo(PolicyRuleEffect.Permit, obligation);
            }
        }

        public override IEnumerable<ObligationAdviceInfo> VisitOnDeny(AlfaParser.OnDenyContext context)
        {
            foreach (var advice in context.advice())
            {
                yield return GetObligationAdviceInfo(PolicyRuleEffect.Deny, advice);
            }

            foreach (var obligation in context.obligation())
            {
                yield return GetObligationAdviceInfo(PolicyRuleEffect.Deny, obligation);
            }
        }

        /// <summary>
        /// Overloads differ only in the symbol type the identifier must resolve to and the word
        /// used in the wrong-type error message.
        /// </summary>
        private ObligationAdviceInfo GetObligationAdviceInfo(PolicyRuleEffect applyWhen, AlfaParser.AdviceContext adviceContext)
        {
            return ObligationAdviceInfoInternal<AdviceSymbol>(applyWhen, adviceContext, "advice");
        }

        private ObligationAdviceInfo GetObligationAdviceInfo(PolicyRuleEffect applyWhen, AlfaParser.ObligationContext obligationContext)
        {
            return ObligationAdviceInfoInternal<ObligationSymbol>(applyWhen, obligationContext, "obligation");
        }

        /// <summary>
        /// Returns an error record rather than throwing, so a failing entry still keeps its effect
        /// and processing continues with the next entry.
        /// </summary>
        private ObligationAdviceInfo ObligationAdviceInfoInternal<T>(PolicyRuleEffect applyWhen, IObligationAndAdvice context, string typeInErrorMessage)
            where T : ObligationOrAdviceSymbol
        {
            var identifierNode = context.IDENTIFIER();
            var identifier = identifierNode.GetText();
            var text = "";

            var symbols = this.state.SymbolTable.Find(identifier, this.namespaceInfo).ToArray();

            // No early return here: the symbol below becomes null and text stays empty, so the
            // empty-text check returns the error record without adding a second message.
            if (symbols.Length == 0)
            {
                this.compilerServices.AddError(
                    this.sourceFileName,
                    identifierNode,
                    "Undefined symbol " + identifier);
            }

            // An ambiguous name returns at once, because SingleOrDefault below would throw on more
            // than one element.
            if (symbols.Length > 1)
            {
                this.compilerServices.AddError(
                    this.sourceFileName,
                    identifierNode,
                    "Ambiguous symbol reference " + identifier);

                return new CompilerErrorObligationAdviceInfo(applyWhen);
            }

            var symbol = symbols.SingleOrDefault();

            // Example: an obligation entry whose name resolves to an advice symbol fails this test
            // because T is ObligationSymbol. It reports "<name> cannot be used as obligation
            // declaration", text stays empty, and an error record is returned.
            if (symbol is T actionSymbol)
            {
                text = actionSymbol.Value;
                // The reference spans the identifier token's start and end positions and is
                // attributed to the symbol being compiled, not to the obligation or advice itself.
                symbol.AddReference(this.sourceFileName,
                    identifierNode.Symbol.StartPosition(),
                    identifierNode.Symbol.EndPosition(),
                    this.sourceSymbol);
            }
            else if (symbol != null)
            {
                this.compilerServices.AddError(
                    this.sourceFileName,
                    identifierNode,
                    symbol.FullyQualifiedName + " cannot be used as " + typeInErrorMessage + " declaration");
            }

            // Also catches a correctly typed symbol whose Value is blank; that case returns an
            // error record without reporting a message.
            if (string.IsNullOrWhiteSpace(text))
            {
                return new CompilerErrorObligationAdviceInfo(applyWhen);
            }

            var assignments = context.attributeAssignments();

            if (assignments == null)
            {
                this.compilerServices.AddError(
                    this.sourceFileName,
                    identifierNode,
                    "Obligation or Advice is missing the attribute assignment block.");

                return new CompilerErrorObligationAdviceInfo(applyWhen);
            }

            // The cast holds because text is only non-blank when the symbol matched T above. The
            // returned function is only stored here; it is not run until policy evaluation.
            var valueCollectionFunc = this.compilerServices
                .CompilerStepFactory
                .CreateAttributeValueCollectionCompiler(sourceFileName, (ObligationOrAdviceSymbol) symbol)
                .Compile(assignments);

            // The concrete record type follows the symbol's runtime type, not T, so a symbol that
            // is neither kind falls through to the error record.
            if (symbol is ObligationSymbol)
            {
                return new ObligationInfo(text, applyWhen, valueCollectionFunc);
            }

            if (symbol is AdviceSymbol)
            {
                return new AdviceInfo(text, applyWhen, valueCollectionFunc);
            }

            return new CompilerErrorObligationAdviceInfo(applyWhen);
        }
    }
}
