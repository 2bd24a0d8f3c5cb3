/*
 * Keeps a process-wide stack of event handlers and runs every one of them when the application
 * domain unloads or the process exits. The static constructor creates the lock before the single
 * instance, whose constructor subscribes to both events. AddHandler pushes under that lock, and
 * the unload handler walks the stack under the same lock, so registration and execution never
 * overlap.
 */
using System;

namespace ModuleSupport
{
    internal class ModuleUninitializer : System.Collections.Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;
        private static object @lock;

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler ahead of time so that calling it during unload needs no
                // further preparation.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                // lockTaken is true only if Enter acquired the lock, so Exit never runs on a lock
                // this thread does not hold.
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(this.SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [System.Security.SecurityCritical]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                System.Collections.IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    // A Stack enumerates from the top, so the handler added last runs first.
                    while (enumerator.MoveNext())
                    {
                        ((System.EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }
    }
}
