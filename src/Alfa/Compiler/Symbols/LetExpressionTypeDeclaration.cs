using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    /// <summary>
    /// Return type information for a symbol.
    /// </summary>
    /// <remarks>
    /// It allows declaring a symbol without a strongly typed representation. This is paramount
    /// as a symbol e.g. a <see cref="LetExpressionSymbol"/> might not have a type annotation e.g.
    ///     `let myNumberLetExpression = 10;`
    /// Notice that we guess from the assigned value that the symbol is of type int.
    /// </remarks>
    class LetExpressionTypeDeclaration
    {
        /// <summary>
        /// The text and positions are stored as given; no parsing or validation happens here.
        /// </summary>
        public LetExpressionTypeDeclaration(string text, SourcePosition start, SourcePosition end)
        {
            Text = text;
            Start = start;
            End = end;
        }

        public SourcePosition Start { get; }

        public SourcePosition End { get; }

        public string Text { get; }
    }
}
