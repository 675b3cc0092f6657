// ReSharper disable All

using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa.CodeCompletionCore
{
    /// <summary>
    ///     Needed for collection. We cannot use a tuple instead.
    /// </summary>
    internal class RuleWithStartToken
    {
        /// <summary>
        /// Both properties are settable, so an entry can be filled in or changed after
        /// construction.
        /// </summary>
        public int RuleIndex { get; set; }

        public int StartTokenIndex { get; set; }
    }

    /// <summary>
    ///     Needed for collection. We cannot use a tuple instead.
    /// </summary>
    internal class RuleWithStartTokenList : ListStack<RuleWithStartToken>
    {
        public RuleWithStartTokenList()
        {
        }

        /// <summary>
        /// Seeds the list from an existing sequence of entries through the base constructor.
        /// </summary>
        public RuleWithStartTokenList(IEnumerable<RuleWithStartToken> toCopy) : base(toCopy)
        {
        }
    }
}
