using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa.CodeCompletionCore;

/// <summary>
/// A list used as a stack: pushed at the end, read from the top.
/// </summary>
internal class ListStack<T> : List<T>
{
    public ListStack()
    {
    }

    public ListStack(IEnumerable<T> toCopy) : base(toCopy)
    {
    }
}
