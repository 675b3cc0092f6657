using Cydetra.Enforcer.PAP.Functions;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Oasis.Functions
{
    public static partial class SetFunctions
    {
        /// <summary>
        /// True when every element of the first bag is in the second; duplicates are ignored and an
        /// empty first bag is a subset of any bag.
        /// </summary>
        [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-subset")]
        public static bool IsSubset<T>(IReadOnlyCollection<T> first, IReadOnlyCollection<T> second)
        {
            return !first.Except(second).Any();
        }
    }
}
