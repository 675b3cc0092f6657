/*
 * Wraps a rule that may not be compiled yet. CompiledRule is assigned later; before that Name is
 * null, HasName is false and Evaluate throws an AlfaCompilerException. Afterwards all three
 * forward to the compiled rule.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Oasis.PolicyModel;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    internal class OasisUndefinedPolicyRule : IPolicyRule
    {
        public OasisUndefinedPolicyRule(IPolicyBuilder builder)
        {
            this.Builder = builder ?? throw new ArgumentNullException(nameof(builder));
        }

        public IPolicyBuilder Builder { get; }

        private bool IsUndefined => CompiledRule == null;

        public IPolicyRule CompiledRule { get; set; }

        public string Name => CompiledRule?.Name;

        public bool HasName => CompiledRule?.HasName ?? false;

        /// <summary>
        /// Once a rule is assigned, evaluation goes straight to it, with no extra handling of its
        /// results or exceptions.
        /// </summary>
        public Task<OasisPolicyEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
        {
            if (this.IsUndefined)
            {
                throw new AlfaCompilerException("This policy rule has not been compiled");
            }

            return this.CompiledRule.Evaluate(context, ct);
        }
    }
}
