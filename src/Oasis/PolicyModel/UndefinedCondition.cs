/*
 * Placeholder condition whose real condition is assigned later through the Condition setter. Name
 * and HasName forward to that condition and read as null and false until it is set, and Evaluate
 * throws AlfaCompilerException until then.
 */
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.Alfa;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class UndefinedCondition : ICondition
    {
        /// <summary>
        /// Name of the condition or null if unnamed
        /// </summary>
        public string Name => this.Condition?.Name; 

        public bool HasName => this.Condition?.HasName ?? false;

        public ICondition Condition { get; set; }

        public bool IsCompiled => this.Condition != null;

        public Task<bool> Evaluate(PolicyEvaluationContext context,
            CancellationToken ct)
        {
            if (!this.IsCompiled)
            {
                throw new AlfaCompilerException($"This policy condition has not been compiled");
            }

            return this.Condition.Evaluate(context, ct);
        }
    }
}
