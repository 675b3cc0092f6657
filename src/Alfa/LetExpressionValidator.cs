/*
 * Resolves the declared type of every let-expression symbol in a symbol table. It converts each
 * symbol's type token into a PolicyValueType and a runtime CLR type, wrapping the type in
 * AttributeBag<> when the symbol is a bag. Structured types must match exactly one
 * StructuredTypeSymbol in the symbol's namespace scope. Each failure adds a positioned compiler
 * error, skips that symbol and sets HasErrors, which stays set for the validator's lifetime.
 */
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

internal class LetExpressionValidator
{
    private readonly IAlfaCompilerServices compilerServices;

    public LetExpressionValidator(IAlfaCompilerServices compilerServices)
    {
        this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
    }

    /// <summary>
    /// Only ever set to true, so one validator reports errors from all earlier calls.
    /// </summary>
    public bool HasErrors { get; private set; }

    public void ResolveLetExpressionTypes(ISymbolTable symbols)
    {
        // The result is materialized into a list because it is scanned a second time at the end.
        List<LetExpressionSymbol> unresolvedTypes = symbols.GetAll().OfType<LetExpressionSymbol>().ToList();

        foreach (LetExpressionSymbol letSymbol in unresolvedTypes)
        {
            if (!TokenToValueTypeHelper.TryGetValue(letSymbol.TypeToken, out PolicyValueType valueType))
            {
                this.HasErrors = true;
                this.compilerServices.AddError(
                    letSymbol.File,
                    letSymbol.TypeDeclaration.Start,
                    letSymbol.TypeDeclaration.End,
                    $"Could not resolve type {letSymbol.TypeDeclaration.Text}");
                continue;
            }

            // A structured type name is looked up by text within the let symbol's namespace, and
            // both zero and multiple matches are errors.
            if (valueType == PolicyValueType.Structured)
            {
                List<StructuredTypeSymbol> symbolForType = symbols.Find(letSymbol.TypeDeclaration.Text, letSymbol.NamespaceInfo).OfType<StructuredTypeSymbol>().ToList();
                if (symbolForType.Count == 0)
                {
                    this.HasErrors = true;
                    this.compilerServices.AddError(
                        letSymbol.File,
                        letSymbol.TypeDeclaration.Start,
                        letSymbol.TypeDeclaration.End,
                        $"Could not resolve type {letSymbol.TypeDeclaration.Text}, no type declaration in scope");
                    continue;
                }

                if (symbolForType.Count > 1)
                {
                    this.HasErrors = true;
                    this.compilerServices.AddError(
                        letSymbol.File,
                        letSymbol.TypeDeclaration.Start,
                        letSymbol.TypeDeclaration.End,
                        $"Could not resolve type {letSymbol.TypeDeclaration.Text}, more than one matching type declaration in scope");
                    continue;
                }
            }

            // This point is reached only after resolution succeeds, so symbols that failed keep
            // whatever type values they had before.
            letSymbol.PolicyValueType = valueType;
            Type runtimeType = PolicyValueMapper.FromPolicyValueType(valueType);
            letSymbol.RuntimeType = letSymbol.IsBagOf ? typeof(AttributeBag<>).MakeGenericType(runtimeType) : runtimeType;
        }

        // Also raises HasErrors for any collected symbol that still reports itself as not
        // validated after the loop.
        this.HasErrors |= unresolvedTypes.Any(e => !e.IsValidated);
    }
}
