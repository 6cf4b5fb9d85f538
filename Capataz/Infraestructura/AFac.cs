/*
 * Holds one Autofac container, built lazily on first use, and a chain of six tagged child scopes
 * kept in static fields: capatazScope under the root container, then user, company, process,
 * workflow and activity, each opened from the one before. Each scope property creates its level on
 * demand under its own lock and rebuilds it once it is null or disposed, so reading the innermost
 * activity scope builds every missing ancestor first. The Kill methods dispose one level so the
 * next read opens a fresh one, and the Resolve helpers work through the activity scope.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using CAPATAZ.Infraestructura.Seguridad;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
    /// <summary>
    ///   AutoFac Container para:  <color=white>reg·is·tros</color> del CAPATAZ
    /// </summary>
    public static class AFac
    {
        #region PRIVADOS

        /// <summary>
        /// A Lazy built from a delegate uses its default thread-safe mode, so BuildContainer runs
        /// at most once even if several threads read Container together; an exception thrown while
        /// building is cached and rethrown on every later read.
        /// </summary>
        private static readonly Lazy<IContainer> container = new Lazy<IContainer>(BuildContainer);


        #region FIELDS
        /// <summary>
        /// Each cached scope has its own lock object; a getter holds its lock while reading its
        /// parent's property, which takes the parent's lock in turn, always in the direction from
        /// child to parent.
        /// </summary>
        private static ScopeWrapper activityScope;
        private static readonly Object activityScopeLockObject = new Object();

        private static ScopeWrapper capatazScope;
        private static readonly Object capatazScopeLockObject = new Object();

        private static ScopeWrapper companyScope;
        private static readonly Object companyScopeLockObject = new Object();

        private static ScopeWrapper processScope;
        private static readonly Object processScopeLockObject = new Object();

        private static ScopeWrapper userScope;
        private static readonly Object userScopeLockObject = new Object();

        private static ScopeWrapper workflowScope;
        private static readonly Object workflowScopeLockObject = new Object();
        #endregion

        #region PROPERTIES
        /// <summary>
        ///   Representa el Scope de alcance exclusivo 
        ///   de la singleton Actividad
        /// </summary>
        private static ScopeWrapper ActivityScope
        {
            // Taking the activity lock and then reading WorkflowScope may cascade up through
            // ProcessScope, CompanyScope, UserScope and CapatazScope, creating each missing level
            // from the top down.
            get
            {
                lock (activityScopeLockObject)
                {
                    // A null field means the level was never opened or was killed, and IsDisposed
                    // covers a wrapper disposed elsewhere; either way the new child is made under
                    // the parent as it is now, not under the parent the old scope had.
                    if ((activityScope == null) ||
                        activityScope.IsDisposed)
                        activityScope = GetNewScope(
                            WorkflowScope,
                            "ActivitySession");

                    return activityScope;
                }
            }
        }

        private static ScopeWrapper CapatazScope
        {
            get
            {
                lock (capatazScopeLockObject)
                {
                    // The top level is the one whose parent is the root container itself, so it
                    // goes through the GetNewScope overload that first wraps an ILifetimeScope.
                    if ((capatazScope == null) ||
                        capatazScope.IsDisposed)
                        capatazScope = GetNewScope(
                            Container,
                            "CapatazSession");

                    return capatazScope;
                }
            }
        }

        private static ScopeWrapper CompanyScope
        {
            get
            {
                lock (companyScopeLockObject)
                {
                    if ((companyScope == null) || companyScope.IsDisposed)
                        companyScope = GetNewScope(
                            UserScope,
                            "CompanySession");

                    return companyScope;
                }
            }
        }

        private static ScopeWrapper ProcessScope
        {
            get
            {
                lock (processScopeLockObject)
                {
                    if ((processScope == null) || processScope.IsDisposed)
                        processScope = GetNewScope(
                            CompanyScope,
                            "ProcessSession");

                    return processScope;
                }
            }
        }

        private static ScopeWrapper UserScope
        {
            get
            {
                lock (userScopeLockObject)
                {
                    if ((userScope == null) || userScope.IsDisposed)
                        userScope = GetNewScope(
                            CapatazScope,
                            "UserSession");

                    return userScope;
                }
            }
        }

        private static ScopeWrapper WorkflowScope
        {
            get
            {
                lock (workflowScopeLockObject)
                {
                    if ((workflowScope == null) || workflowScope.IsDisposed)
                        workflowScope = GetNewScope(
                            ProcessScope,
                            "WorkflowSession");

                    return workflowScope;
                }
            }
        }
        #endregion

        #region PRIVADOS - METODOS

        private static IContainer BuildContainer()
        {
            ContainerBuilder autofacContainerBuilder = new ContainerBuilder();

            // Handlers get a null sender and the builder itself and add their registrations here;
            // a handler subscribed after the first read of Container is never called, because the
            // container is built only once.
            if (OnRegisteringComponents != null)
                OnRegisteringComponents(
                    null,
                    autofacContainerBuilder);

            return autofacContainerBuilder.Build(ContainerBuildOptions.None);
        }

        /// <summary>
        /// An explicit static constructor, even an empty one, makes the runtime run the static
        /// field initializers at first use of the type rather than at a moment of its own choosing.
        /// </summary>
        static AFac()
        {
        }

        /// <summary>
        /// Eventos que se ejecuta antes de ejecutarse RegistrarComponentes().
        /// </summary>
        public static event EventHandler<ContainerBuilder> OnRegisteringComponents;
        #endregion
        #endregion

        #region API
        /// <summary>
        ///   El <color=white>Contenedor</color> del AutoFac
        /// </summary>
        private static ILifetimeScope Container => container.Value;

        /// <summary>
        /// Método static para forzar la inicialización de la class
        /// </summary>
        public static void RegistrarComponentes()
        {
            // Hacer una referencia al container.
            // Esto causará la construcción del container.
            var dummy = Container;
        }
        #endregion

        /// <summary>
        /// Meant to be called from a constructor: it walks the current call stack and throws
        /// InvalidOperationException unless some frame past the first three belongs to a type whose
        /// namespace starts with 'Autofac.', 'Castle.' or 'Moq.'.
        /// </summary>
        public static void CheckInstanceWay()
        {
            var stackTrace = new StackTrace();
            var stackFrames = stackTrace.GetFrames();

            var needCheck = IsCreatedByAutofac(stackFrames)
                || IsCreatedByCastle(stackFrames)
                || IsCreatedByMoq(stackFrames);

            if (!needCheck)
            {
                // The message names the first caller frame whose declaring type is not abstract;
                // when an abstract base constructor calls this method during a derived class
                // constructor, frame 1 is the abstract base and is passed over, so the derived
                // type is named.
                var className = stackFrames.Skip(1).First(f => !f.GetMethod().DeclaringType.IsAbstract).GetMethod().DeclaringType;
                throw new InvalidOperationException($"El objeto {className}\r\nsólo puede Instanciarse vía:\r\nAUTOFAC, CASTLE ó MOQ!!!\r\nConsultar a JP ó LR");
            }
        }

        private static bool IsCreatedByAutofac(IEnumerable<StackFrame> frames)
        {
            // Frames 0 to 2 are skipped, so this method, its direct caller and that caller's
            // caller never count as a match; only a container, proxy or mock frame further up the
            // stack does.
            return frames.Skip(3).Any(t => t.GetMethod().DeclaringType != null &&
                                            t.GetMethod().DeclaringType.Namespace?.StartsWith("Autofac.") == true);
        }

        private static bool IsCreatedByCastle(IEnumerable<StackFrame> frames)
        {
            return frames.Skip(3).Any(t => t.GetMethod().DeclaringType != null &&
                                            t.GetMethod().DeclaringType.Namespace?.StartsWith("Castle.") == true);
        }

        private static bool IsCreatedByMoq(IEnumerable<StackFrame> frames)
        {
            return frames.Skip(3).Any(t => t.GetMethod().DeclaringType != null &&
                                            t.GetMethod().DeclaringType.Namespace?.StartsWith("Moq.") == true);
        }

        /// <summary>
        /// Wraps the given scope in a new ScopeWrapper and asks it for a child tagged with
        /// tagChildScope; the overload below does the same for a parent that is already wrapped.
        /// </summary>
        private static ScopeWrapper GetNewScope(ILifetimeScope parentScope, string tagChildScope)
		{
			return GetNewScope(new ScopeWrapper(parentScope), tagChildScope);
		}
		private static ScopeWrapper GetNewScope(ScopeWrapper parentScope, string tagChildScope)
		{
			return parentScope.AddChild(tagChildScope);
		}

		/// <summary>
		/// Disposal and reset happen under the lock the getter uses, so the getter cannot hand out
		/// this scope between its disposal and the reset; with nothing open the call does nothing,
		/// and parent levels stay as they are.
		/// </summary>
		public static void KillActivityScope()
		{
			lock (activityScopeLockObject)
			{
				if (activityScope != null)
				{
					activityScope.Dispose();
					activityScope = null;
				}
			}
		}

		/// <summary>
		/// Only the company level is disposed here; the process, workflow and activity fields keep
		/// their wrappers and are rebuilt under the new company scope only once their own
		/// IsDisposed turns true or they are killed as well.
		/// </summary>
		public static void KillCompanyScope()
		{
			lock (companyScopeLockObject)
			{
				if (companyScope != null)
				{
					companyScope.Dispose();
					companyScope = null;
				}
			}
		}

		public static void KillProcessScope()
		{
			lock (processScopeLockObject)
			{
				if (processScope != null)
				{
					processScope.Dispose();
					processScope = null;
				}
			}
		}

		public static void KillUserScope()
		{
			lock (userScopeLockObject)
			{
				if (userScope != null)
				{
					userScope.Dispose();
					userScope = null;
				}
			}
		}

		public static void KillWfScope()
		{
			lock (workflowScopeLockObject)
			{
				if (workflowScope != null)
				{
					workflowScope.Dispose();
					workflowScope = null;
				}
			}
		}

        /// <summary>
        /// Resolution goes through R, the activity scope, so any call here first creates whatever
        /// levels of the chain are missing.
        /// </summary>
        public static T Resolve<T>() => R.Resolve<T>();
        public static T Resolve<T>(params Parameter[] parameters) => R.Resolve<T>(parameters);
        /// <summary>
        /// Each argument becomes a TypedParameter matched by the type GetTypeSinDynamicProxy
        /// reports for it, as done in AFacExtensions.
        /// </summary>
        public static T ResolveWithParameters<T>(params object[] parametros) => R.ResolveWithParameters<T>(parametros);
        /// <summary>
        /// Reading the Guid also opens the activity scope and its ancestors if they are missing.
        /// </summary>
        public static Guid ActivityGuid => ActivityScope.Guid;
        /// <summary>
        /// Each letter property returns the ILifetimeScope of one level: C capataz, U user, E
        /// company, P process, W workflow and R activity; Singleton returns the root container,
        /// which none of the Kill methods dispose.
        /// </summary>
        public static ILifetimeScope C => CapatazScope.Scope;
        public static ILifetimeScope E => CompanyScope.Scope;
        public static ILifetimeScope P => ProcessScope.Scope;
        public static ILifetimeScope R => ActivityScope.Scope;
        public static ILifetimeScope Singleton => Container;
        public static ILifetimeScope U => UserScope.Scope;
        public static ILifetimeScope W => WorkflowScope.Scope;
    }
}
