namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Each Create call returns a new compiler instance; nothing is shared between callers.
/// </summary>
internal class AlfaLanguageServerCompilerFactory : IAlfaLanguageServerCompilerFactory
{
    /// <summary>
    /// Creates a new instance of the <see cref="AlfaLanguageServerCompiler"/>
    /// </summary>
    /// <returns>An <see cref="AlfaLanguageServerCompiler"/> instance.</returns>
    public PAP.IAuthorizationPolicyCompiler Create() => new AlfaLanguageServerCompiler();
}
