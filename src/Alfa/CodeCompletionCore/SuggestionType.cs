/*
 * Kinds of completion suggestion; None is value zero, the default.
 */
namespace Cydetra.Enforcer.Alfa.CodeCompletionCore;

public enum SuggestionType
{
    None,
    Keyword,
    Property,
    Event,
    Variable,
    Function,
    Class,
    Method,
    Namespace,
}
