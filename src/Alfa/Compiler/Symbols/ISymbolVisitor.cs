/*
 * Visitor over compiler symbols. It has one Visit overload per concrete symbol kind, plus a
 * general ISymbolVisitable overload, and the static argument type picks the overload. Position and
 * FileName are settable, Trace is a settable string callback, and ResultFound is a read-only flag.
 */
using System;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

internal interface ISymbolVisitor
{
    Action<string> Trace { get; set; }
    PAP.SourcePosition Position { get; set; }
    string FileName { get; set; }
    bool ResultFound { get; }

    void Visit(ISymbolVisitable visitable);
    void Visit(AdviceSymbol visitable);
    void Visit(AttributeSymbol visitable);
    void Visit(CategorySymbol visitable);
    void Visit(FunctionSymbol visitable);
    void Visit(ObligationSymbol visitable);
    void Visit(PolicySymbol visitable);
    void Visit(PolicySetSymbol visitable);
    void Visit(RuleSymbol visitable);
    void Visit(ConditionSymbol visitable);
    void Visit(SymbolReference visitable);
    void Visit(PolicyModels.FunctionSignature visitable);
    void Visit(StructuredTypeSymbol visitable);
    void Visit(StructuredTypeField visitable);
    void Visit(StructuredAttributeSymbol visitable);
    void Visit(LetExpressionSymbol visitable);
}
