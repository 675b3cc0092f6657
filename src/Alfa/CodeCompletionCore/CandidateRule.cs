namespace Cydetra.Enforcer.Alfa.CodeCompletionCore;

/// <summary>
/// A grammar rule offered as a completion candidate, keyed by its rule index in
/// <see cref="CandidatesCollection.Rules"/>.
/// </summary>
internal class CandidateRule
{
}
