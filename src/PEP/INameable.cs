namespace Cydetra.Enforcer.PEP;

/// <summary>
/// Any handler that is known by a name.
/// </summary>
internal interface INameable
{
    /// <summary>
    /// Name of the Handler.
    /// </summary>
    public string Name { get; }
}
