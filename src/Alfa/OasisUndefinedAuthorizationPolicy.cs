/*
 * Wraps a policy that may not be compiled yet. CompiledPolicy is assigned later; until then Name
 * is null, HasName is false and Evaluate throws an AlfaCompilerException. Once it is assigned, all
 * three forward to the compiled policy.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Oasis.PolicyModel;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    internal class OasisUndefinedAuthorizationPolicy : IOasisAuthorizationPolicy
    {
        public OasisUndefinedAuthorizationPolicy(IPolicyBuilder builder)
        {
            this.Builder = builder ?? throw new ArgumentNullException(nameof(builder));
        }

        public IPolicyBuilder Builder { get; }

        /// <summary>
        /// Undefined means only that no compiled policy is assigned; assigning null afterwards
        /// makes it undefined again.
        /// </summary>
        private bool IsUndefined => CompiledPolicy == null;

        public IOasisAuthorizationPolicy CompiledPolicy { get; set; }

        public string Name => CompiledPolicy?.Name;

        public bool HasName => CompiledPolicy?.HasName ?? false;

        /// <summary>
        /// Returns the compiled policy's task directly, so its results and exceptions pass through
        /// unchanged.
        /// </summary>
        public Task<OasisPolicyEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
        {
            if (this.IsUndefined)
            {
                throw new AlfaCompilerException("This policy has not been compiled");
            }

            return this.CompiledPolicy.Evaluate(context, ct);
        }
    }
}
