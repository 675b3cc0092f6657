/*
 * Symbol table preloaded with four category symbols, subjectCat, resourceCat, actionCat and
 * environmentCat, each bound to its standard XACML category URN. A fixed label is passed to the
 * base table in place of a file name, so any duplicate error raised by Add is reported against
 * that label.
 */
using System;
using Antlr4.Runtime;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa
{
    internal sealed class StandardCategorySymbolTable : SymbolTable
    {
        public StandardCategorySymbolTable(IAuthorizationPolicyCompilerServices compilerServices)
            : base(compilerServices, "Oasis Standard Categories")
        {
            AddStandardCategory("subjectCat", "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");
            AddStandardCategory("resourceCat", "urn:oasis:names:tc:xacml:3.0:attribute-category:resource");
            AddStandardCategory("actionCat", "urn:oasis:names:tc:xacml:3.0:attribute-category:action");
            AddStandardCategory("environmentCat", "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");
        }

        private void AddStandardCategory(string categoryName, string uri)
        {
            // Built-in symbols have no source text, so a NullToken serves as their token, and the
            // namespace name is empty.
            var symbol = new CategorySymbol(categoryName, false, new NamespaceInfo(string.Empty, null), new NullToken(), uri, "Oasis Standard Categories", false);
            Add(symbol);
        }

        /// <summary>
        /// Reports zero for every position and index, -1 as its type and empty text.
        /// </summary>
        internal class NullToken : IToken
        {
            public string Text => "";

            public int Type => -1;

            public int Line => 0;

            public int Column => 0;

            public int Channel => 0;

            public int TokenIndex => 0;

            public int StartIndex => 0;

            public int StopIndex => 0;

            /// <summary>
            /// Both TokenSource and InputStream return null.
            /// </summary>
            public ITokenSource TokenSource => default!;

            public ICharStream InputStream => default!;
        }
    }
}
