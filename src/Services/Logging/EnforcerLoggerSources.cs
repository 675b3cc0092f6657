/*
 * Source names for loggers. The first three are their own identifiers via nameof, and the rest are
 * dotted names.
 */
namespace Cydetra.Enforcer.Services.Logging;

public static class EnforcerLoggerSources
{
    public const string PEP = nameof(PEP);
    public const string PDP = nameof(PDP);
    public const string PAP = nameof(PAP);
    public const string PAPStore = "PAP.Store";
    public const string PAPCompilationReporting = "PAP.Compiler";
    public const string PolicyEvaluation = "Policy.Evaluation";
}
