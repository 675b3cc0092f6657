// ReSharper disable All

using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa.CodeCompletionCore
{
    /// <summary>
    /// Holds distinct int values and adds no members to HashSet&lt;int&gt;.
    /// </summary>
    internal class RuleEndStatus : HashSet<int>
    {
    }
}
