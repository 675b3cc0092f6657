/*
 * Base for named, cacheable policies yielding a PolicyEvaluationResult; null names raise
 * ArgumentNullException, and empty or whitespace names raise ArgumentOutOfRangeException.
 */
using System;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.PolicyModels
{
    internal abstract class AuthorizationPolicy : CacheableEvaluable<PolicyEvaluationResult>
    {
        protected AuthorizationPolicy(string name)
            : base(name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentOutOfRangeException("name can not be empty");
            }
        }
    }
}
