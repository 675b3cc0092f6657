/*
 * Record provider that gets its record from a function supplied at construction. The function
 * receives the attribute resolver but not the cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PIP;

public class DelegatingRecordAttributeValueProvider<TRecord> : RecordAttributeValueProvider<TRecord>
{
    private readonly Func<IAttributeResolver, Task<TRecord>> recordProvider;

    public DelegatingRecordAttributeValueProvider(Func<IAttributeResolver, Task<TRecord>> recordProvider)
    {
        this.recordProvider = recordProvider ?? throw new ArgumentNullException(nameof(recordProvider));
    }

    protected override Task<TRecord> GetRecordValue(IAttributeResolver attributeResolver, CancellationToken ct)
    {
        return this.recordProvider(attributeResolver);
    }
}
