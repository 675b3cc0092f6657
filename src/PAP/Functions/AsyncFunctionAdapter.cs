using System;
using System.Reflection.Emit;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

/// <summary>
/// This class plus the <see cref="AsyncFunctionAdapterBuilder"/> are responsible for adapting a synchronous
/// function under the expectation that all of its arguments are acting as futures.  An end user supplies a synchronous
/// function which is then adapted by this class into a more appropriate asynchronous function.
/// </summary>
public abstract class AsyncFunctionAdapter<T>
{
    /// <summary>
    /// One task per argument of the wrapped function, in parameter order.
    /// </summary>
    public readonly Task[] tasks;

    protected AsyncFunctionAdapter(Task[] tasks)
    {
        this.tasks = tasks ?? throw new ArgumentNullException(nameof(tasks));
    }

    /// <summary>
    /// Awaits every argument first, so ExecuteTarget can read each Result without blocking; a
    /// faulted argument makes this task fault before the target runs.
    /// </summary>
    public async Task<T> Execute()
    {
        // Wait for all arguments to evaluate
        await Task.WhenAll(tasks).ConfigureAwait(false);
            
        // Invoke the original sync function with the result of the argument.
        return ExecuteTarget();
    }

    protected abstract T ExecuteTarget();
}
