/*
 * Wraps an Autofac lifetime scope and keeps at most one live child wrapper, created by AddChild
 * from a nested scope. Disposing a wrapper disposes its child first and then its own scope.
 */
using Autofac;
using System;

namespace CAPATAZ.Infraestructura
{
    class ScopeWrapper : ClaseDisposable
    {
        bool disposed = false;
        public Guid Guid { get; } = Guid.NewGuid();

        public ScopeWrapper(ILifetimeScope scope)
        {
            Scope = scope;
            Scope.ChildLifetimeScopeBeginning += Scope_ChildLifetimeScopeBeginning;
        }

        private void Scope_ChildLifetimeScopeBeginning(object sender, Autofac.Core.Lifetime.LifetimeScopeBeginningEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes every Dispose call after the first do nothing.
            if (disposed)
                return;

            if (disposing)
            {
                Child?.Dispose();
                Child = null;

                Scope?.Dispose();
                Scope = null;

            }

            disposed = true;

            base.Dispose(disposing);
        }

        internal ScopeWrapper Child { get; private set; }

        public ScopeWrapper AddChild(object tagChildScope)
        {
            // A new child is allowed only when none exists or the previous one was disposed;
            // otherwise InvalidOperationException is thrown.
            if (Child == null || Child.IsDisposed)
                Child = new ScopeWrapper(Scope.BeginLifetimeScope(tagChildScope));
            else
                throw new InvalidOperationException("Ya hay ChildScope en ScopeWrapper");
            return Child;
        }

        public bool IsDisposed { get => disposed; }

        public ILifetimeScope Scope { get; private set; }
    }
}
