/*
 * Walks up the parse tree from a permit/deny rule through its Parent links. One method classifies
 * the nearest enclosing container; the other builds a dotted name from the enclosing policies and
 * policy sets.
 */
using Alfa.Parser;
using Antlr4.Runtime;
using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa.Extensions
{
    internal static class ParserRuleContextExtensions
    {
        /// <summary>
        /// The nearest ancestor wins: a rule inside a policy that sits inside a namespace returns
        /// Policy, because the policy is reached first on the way up.
        /// </summary>
        internal static RuleParent GetRuleParentType(this AlfaParser.PermitDenyRuleContext context)
        {
            RuleContext tempCtx = context;

            while (tempCtx != null)
            {
                if (tempCtx is AlfaParser.NamespaceContext) return RuleParent.Namespace;
                if (tempCtx is AlfaParser.PolicyContext) return RuleParent.Policy;
                tempCtx = tempCtx.Parent;
            }

            return RuleParent.Unknown;
        }

        internal static string GetParentPolicyName(this AlfaParser.PermitDenyRuleContext context)
        {
            RuleContext ctx = context;

            // The innermost name is pushed first, and a Stack enumerates the last pushed first, so
            // the join lists names outermost first. Example: policy set "A" holding policy "B"
            // gives "A.B". Unnamed containers are skipped, and with none the result is an empty
            // string.
            Stack<string> names = new();
            while (ctx != null)
            {
                if (ctx is AlfaParser.PolicyContext policyContext)
                {
                    if (policyContext.policyIdentifierDeclaration()?.GetText() is { } policyIdentifierDeclaration)
                    {
                        names.Push(policyIdentifierDeclaration);
                    }
                }
                if (ctx is AlfaParser.PolicysetContext policySetContext)
                {
                    if (policySetContext.policyIdentifierDeclaration()?.GetText() is { } policySetIdentifierDeclaration)
                    {
                        names.Push(policySetIdentifierDeclaration);
                    }
                }
                ctx = ctx.Parent;
            }
            return string.Join(".", names);
        }
    }
}
