/*
 * Describes an ANTLR code completion engine. Callers set flags for result and debug output, sets
 * of integer token and rule identifiers, and a top-down translation switch, then call
 * CollectCandidates with a caret token index and, optionally, a starting ParserRuleContext.
 */
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.CodeCompletionCore;

internal interface ICodeCompletionCore
{
    bool ShowResult { get; set; }
    bool ShowDebugOutput { get; set; }
    bool DebugOutputWithTransitions { get; set; }

    bool ShowRuleStack { get; set; }
    HashSet<int> IgnoredTokens { get; set; }
    HashSet<int> PreferredRules { get; set; }
    bool TranslateRulesTopDown { get; set; }

    CandidatesCollection CollectCandidates(int caretTokenIndex);
    CandidatesCollection CollectCandidates(int caretTokenIndex, ParserRuleContext context);
}
