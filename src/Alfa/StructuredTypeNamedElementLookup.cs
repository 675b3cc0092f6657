/*
 * Lets code compiled inside a structured attribute refer to that type's fields by bare name. Only
 * TryFindAttribute adds behaviour. Every other member forwards to the wrapped lookup, including
 * the scope, symbol and attribute setters, so any state set through this wrapper is stored in the
 * inner lookup.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using static Cydetra.Enforcer.Alfa.AlfaCompilerSecondPassListener;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Wrapper around <see cref="INamedElementLookup"/> that first searches in the structured type referred to by the given
    /// structured attribute.
    /// </summary>
    internal class StructuredTypeNamedElementLookup : INamedElementLookup
    {
        private readonly AlfaPolicyStructuredAttribute root;
        private readonly INamedElementLookup lookup;

        /// <summary>
        /// Neither argument is checked for null here.
        /// </summary>
        public StructuredTypeNamedElementLookup(AlfaPolicyStructuredAttribute root, INamedElementLookup lookup)
        {
            this.root = root;
            this.lookup = lookup;
        }

        public IEnumerable<string> ReferencedAttributes => lookup.ReferencedAttributes;

        public void SetScopeContext(CompilationContext currentCompilationContext) => lookup.SetScopeContext(currentCompilationContext);

        public void SetIntermediateSymbols(ISymbolTable symbols) => lookup.SetIntermediateSymbols(symbols);

        public void SetCompiledAttributes(Dictionary<string, AlfaPolicyAttribute> attributes) => lookup.SetCompiledAttributes(attributes);

        public bool TryFindAttribute(string identifier, [NotNullWhen(true)] out AlfaPolicyAttribute? attribute)
        {
            attribute = null;
            // Field names are matched with ordinal, case-sensitive equality; SingleOrDefault
            // throws InvalidOperationException if two fields share the name.
            var field = root.Fields.SingleOrDefault(f => f.Name == identifier); 
            if (field is null)
            {
                // No field matched, so the wrapped lookup decides; a field therefore hides any
                // ordinary attribute with the same name.
                return lookup.TryFindAttribute(identifier, out attribute);
            }

            // Each successful lookup creates a new AlfaPolicyFieldAttribute that pairs the root
            // with the matched field.
            attribute = new AlfaPolicyFieldAttribute(root, field);
            return true;
        }

        public bool TryFindFunction(string identifier, [NotNullWhen(true)] out IFunctionSymbol? function)
        {
            return lookup.TryFindFunction(identifier, out function);
        }

        public bool TryFindLetExpression(string identifierText, [NotNullWhen(true)] out LetExpressionSymbol? letExpressionSymbol)
        {
            return lookup.TryFindLetExpression(identifierText, out letExpressionSymbol);
        }

        public bool TryFindSymbolOfType<T>(string identifier, [NotNullWhen(true)] out T? symbol) where T : Symbol
        {
            return lookup.TryFindSymbolOfType(identifier, out symbol);
        }

        public bool TryFindAnyStructuredAttributeOfType(string typeName, out AlfaPolicyStructuredAttribute? structuredAttribute)
        {
            // This search goes to the wrapped lookup alone, not the root's fields.
            return lookup.TryFindAnyStructuredAttributeOfType(typeName, out structuredAttribute);
        }
    }
}
