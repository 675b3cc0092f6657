/*
 * Abstract base shared by obligation and advice symbols: always namespaced, it adds one immutable
 * Value string and leaves Accept to subclasses.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    abstract class ObligationOrAdviceSymbol : Symbol
    {
        protected ObligationOrAdviceSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string value, string declaredInFile, bool isUserCode)
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
