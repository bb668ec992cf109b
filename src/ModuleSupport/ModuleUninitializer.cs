/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. The static constructor creates the lock before the single
 * instance. The instance's constructor hooks both events to SingletonDomainUnload. AddHandler
 * pushes handlers and SingletonDomainUnload walks the stack, both under that same lock.
 */
namespace ModuleSupport
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security;
    using System.Threading;

    internal class ModuleUninitializer : Stack
    {
        // Fields
        internal static ModuleUninitializer _ModuleUninitializer;
        private static object @lock;

        // Methods
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            // The same handler is attached to both events, so the registered callbacks run on
            // whichever of them is raised.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // The ref overload sets lockTaken only once the lock is actually held, so the
                // finally block releases it only in that case.
                Monitor.Enter(@lock, ref lockTaken);
                IEnumerator enumerator = base.GetEnumerator();
                try
                {
                    // Stack enumeration starts at the most recently pushed handler, so callbacks
                    // run in reverse of registration: handlers added A then B run B then A.
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler) enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                // Preparing the delegate now means it need not be compiled later, when it runs
                // inside the constrained region at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
