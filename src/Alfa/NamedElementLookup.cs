/*
 * Resolves identifiers met during the second compilation pass to compiled attributes, functions,
 * let expressions and typed symbols. The scope context, the intermediate symbol table and the
 * compiled attribute map must all be set before any lookup; otherwise an AlfaCompilerException is
 * thrown. Every lookup searches the symbol table within the namespace of the current compilation
 * context, and zero or several matches make it return false rather than throw. Each attribute
 * found is recorded by fully qualified name in ReferencedAttributes, which keeps growing across
 * scope changes.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Alfa.Extensions;
using Cydetra.Enforcer.PolicyModels;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa
{
    internal class NamedElementLookup : INamedElementLookup
    {
        /// <summary>
        /// These three fields stay null until their setters run; VerifyCanFindSymbols guards every
        /// public lookup against that.
        /// </summary>
        private ISymbolTable intermediateSymbols;
        private Dictionary<string, AlfaPolicyAttribute> compiledAttributes;
        private AlfaCompilerSecondPassListener.CompilationContext compilationContext;

        /// <summary>
        /// A HashSet, so an attribute referenced many times is listed once.
        /// </summary>
        private readonly ICollection<string> referencedAttributes;

        public NamedElementLookup()
        {
            referencedAttributes = new HashSet<string>();
        }

        /// <summary>
        /// May be called again to move to another scope; later lookups use the new context's
        /// namespace.
        /// </summary>
        public void SetScopeContext(AlfaCompilerSecondPassListener.CompilationContext currentCompilationContext)
        {
            this.compilationContext = currentCompilationContext ?? throw new ArgumentNullException(nameof(currentCompilationContext));
        }

        public void SetIntermediateSymbols(ISymbolTable symbols)
        {
            this.intermediateSymbols = symbols ?? throw new ArgumentNullException(nameof(symbols));
        }

        public void SetCompiledAttributes(Dictionary<string, AlfaPolicyAttribute> attributes)
        {
            this.compiledAttributes = attributes ?? throw new ArgumentNullException(nameof(attributes));
        }

        /// <summary>
        /// Tries the full name first, then treats the last dotted segment as a field of a
        /// structured attribute. Example: "user.address.city" is tried as is; on failure
        /// "user.address" is looked up, and if it is structured with a field named "city", an
        /// AlfaPolicyFieldAttribute wrapping both is returned. Only one trailing segment is ever
        /// stripped.
        /// </summary>
        public bool TryFindAttribute(string identifier, out AlfaPolicyAttribute attribute)
        {
            this.VerifyCanFindSymbols();

            if (this.TryFindAttributeInternal(identifier, out attribute))
            {
                return true;
            }

            // See if the attribute is a field attribute
            if (identifier.Contains("."))
            {
                var identifierParts = identifier.Split('.');
                identifier = string.Join(".", identifierParts.Take(identifierParts.Length - 1));

                if (this.TryFindAttributeInternal(identifier, out attribute))
                {
                    if (attribute is AlfaPolicyStructuredAttribute structuredAttribute)
                    {
                        var field = structuredAttribute.Fields.FirstOrDefault(f => f.Name == identifierParts.Last());

                        if (field != null)
                        {
                            attribute = new AlfaPolicyFieldAttribute(structuredAttribute, field);
                            return true;
                        }
                    }
                }
            }

            // Reset because the parent lookup may have set attribute to a parent that is not
            // structured or lacks the field. That parent's name still stays in
            // ReferencedAttributes.
            attribute = null;
            return false;
        }

        private bool TryFindAttributeInternal(string identifier, out AlfaPolicyAttribute attribute)
        {
            attribute = null;

            var symbols = GetMatchingSymbolsInScope(identifier);

            if (symbols.Length > 1)
            {
                // Too ambiguous to deal with at this point...
                return false;
            }

            var symbol = symbols.SingleOrDefault();

            if (symbol == null)
            {
                return false;
            }

            // A symbol that exists but has no compiled attribute under its fully qualified name,
            // such as a function, gives false.
            if (this.compiledAttributes.TryGetValue(symbol.FullyQualifiedName, out attribute))
            {
                // We know this symbol should be added as a referenced object for the code analysis feature
                referencedAttributes.Add(symbol.FullyQualifiedName);

                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Only a FunctionSymbol counts; any other symbol kind returns false with function left
        /// null.
        /// </summary>
        public bool TryFindFunction(string identifier, out IFunctionSymbol function)
        {
            this.VerifyCanFindSymbols();

            function = null;
            var symbols = GetMatchingSymbolsInScope(identifier);

            if (symbols.Length > 1)
            {
                // Too ambiguous to deal with at this point...
                return false;
            }

            var symbol = symbols.SingleOrDefault();

            if (symbol == null)
            {
                return false;
            }

            if (symbol is FunctionSymbol functionSymbol)
            {
                function = functionSymbol;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The field fallback only checks that the parent let expression is of structured value
        /// type; it does not check that the field exists. On success the out value is the parent
        /// let expression, not a field. When the parent is found but not structured, false is
        /// returned while the out value still holds that parent.
        /// </summary>
        public bool TryFindLetExpression(string identifierText, out LetExpressionSymbol letExpressionSymbol)
        {
            this.VerifyCanFindSymbols();

            letExpressionSymbol = null;

            if (this.TryFindSymbolOfType(identifierText, out letExpressionSymbol))
            {
                return true;
            }

            // See if the let expression is a field of a structured value
            if (identifierText.Contains("."))
            {
                var identifierParts = identifierText.Split('.');
                var identifier = string.Join(".", identifierParts.Take(identifierParts.Length - 1));

                if (this.TryFindSymbolOfType(identifier, out letExpressionSymbol))
                {
                    // A null value type is turned into the enum's default value before the
                    // comparison.
                    return letExpressionSymbol.PolicyValueType.GetValueOrDefault() == PolicyValueType.Structured;
                }
            }

            return false;
        }

        /// <summary>
        /// Ambiguity is judged over all matching symbols, so two matches give false even if only
        /// one of them is a T.
        /// </summary>
        public bool TryFindSymbolOfType<T>(string identifier, out T symbol) where T : Symbol
        {
            this.VerifyCanFindSymbols();
            symbol = null;
            var symbols = GetMatchingSymbolsInScope(identifier);

            if (symbols.Length > 1)
            {
                // Too ambiguous to deal with at this point...
                return false;
            }

            var sym = symbols.SingleOrDefault();

            if (sym == null)
            {
                return false;
            }

            if (sym is T typedSymbol)
            {
                symbol = typedSymbol;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method does no guard check of its own; it relies on the one inside
        /// TryFindSymbolOfType. If several compiled structured attributes share the type, the first
        /// met in dictionary enumeration order is returned.
        /// </summary>
        public bool TryFindAnyStructuredAttributeOfType(string typeName, out AlfaPolicyStructuredAttribute structuredAttribute)
        {
            structuredAttribute = null;
            if (!this.TryFindSymbolOfType(typeName, out StructuredTypeSymbol typeSymbol))
            {
                return false;
            }

            structuredAttribute = this.compiledAttributes.Values.OfType<AlfaPolicyStructuredAttribute>().FirstOrDefault(sa => sa.TypeSymbol != null && sa.TypeSymbol.Equals(typeSymbol));

            return structuredAttribute != null;
        }

        /// <summary>
        /// The namespace is read from the context on every call, so a later SetScopeContext takes
        /// effect immediately.
        /// </summary>
        private Symbol[] GetMatchingSymbolsInScope(string identifier)
        {
            var namespaceInfo = this.compilationContext.NamespaceInfo();
            return this.intermediateSymbols.Find(identifier, namespaceInfo).ToArray();
        }

        public IEnumerable<string> ReferencedAttributes => this.referencedAttributes;

        private void VerifyCanFindSymbols()
        {
            if (this.compilationContext == null)
            {
                throw new AlfaCompilerException("Cannot lookup symbols, scope context is not set");
            }

            if (this.intermediateSymbols == null)
            {
                throw new AlfaCompilerException("Cannot lookup symbols, intermediate symbols are not set");
            }

            if (this.compiledAttributes == null)
            {
                throw new AlfaCompilerException("Cannot lookup symbols, compiled attributes are not available");
            }
        }
    }
}
