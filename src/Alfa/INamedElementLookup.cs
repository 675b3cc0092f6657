/*
 * Resolves names met during compilation: attributes, functions, let expressions, symbols of a
 * requested type and structured attributes. Each lookup is a Try method that returns a found flag
 * and an out result. Three setters supply the scope context, the intermediate symbol table and the
 * compiled attributes.
 */
using System.Collections.Generic;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.Alfa;

internal interface INamedElementLookup
{
    IEnumerable<string> ReferencedAttributes { get; }

    void SetScopeContext(AlfaCompilerSecondPassListener.CompilationContext currentCompilationContext);
    void SetIntermediateSymbols(ISymbolTable symbols);
    void SetCompiledAttributes(Dictionary<string, AlfaPolicyAttribute> attributes);

    bool TryFindAttribute(string identifier, out AlfaPolicyAttribute attribute);
    bool TryFindFunction(string identifier, out IFunctionSymbol function);
    bool TryFindLetExpression(string identifierText, out LetExpressionSymbol letExpressionSymbol);
    /// <summary>
    /// T is constrained to Symbol, so only symbol kinds can be requested.
    /// </summary>
    bool TryFindSymbolOfType<T>(string identifier, out T symbol) where T : Symbol;
    bool TryFindAnyStructuredAttributeOfType(string typeName, out AlfaPolicyStructuredAttribute structuredAttribute);
}
