/*
 * Runs a given action when disposed and then drops it, so a second call to Dispose does nothing.
 */
using System;

namespace Cydetra.Enforcer.Services
{
    internal class ActionDisposable : IDisposable
    {
        private Action onDispose;

        public ActionDisposable(Action onDispose)
        {
            this.onDispose = onDispose ?? throw new ArgumentNullException(nameof(onDispose));
        }

        public void Dispose()
        {
            this.onDispose?.Invoke();
            this.onDispose = null;
        }
    }
}
