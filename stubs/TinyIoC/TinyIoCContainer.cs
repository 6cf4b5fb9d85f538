// STAND-IN de TinyIoC (contenedor de dependencias de un solo archivo), que no está en el espejo de NuGet. Sólo lo
// que usa la app: el contenedor de la app (Current), registrar una instancia, un tipo o la implementación de una
// interfaz (una por objeto pedido, o una sola con AsSingleton) y Resolve<T>, que arma el objeto por su
// constructor resolviendo cada parámetro. Un tipo concreto sin registrar también se arma. Los tres enumerados de
// TinyIoC ya están en 007 y no se repiten aquí.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TinyIoC
{
    public sealed class TinyIoCContainer
    {
        private readonly Dictionary<Type, RegisterOptions> registros = new Dictionary<Type, RegisterOptions>();

        public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

        public RegisterOptions Register<RegisterType>(RegisterType instance) where RegisterType : class
            => Registra(typeof(RegisterType), new RegisterOptions(this, instance.GetType(), instance));

        public RegisterOptions Register<RegisterType>() where RegisterType : class
            => Registra(typeof(RegisterType), new RegisterOptions(this, typeof(RegisterType), null));

        public RegisterOptions Register<RegisterType, RegisterImplementation>()
            where RegisterType : class where RegisterImplementation : class, RegisterType
            => Registra(typeof(RegisterType), new RegisterOptions(this, typeof(RegisterImplementation), null));

        public ResolveType Resolve<ResolveType>() where ResolveType : class => (ResolveType)Resolve(typeof(ResolveType));

        private RegisterOptions Registra(Type tipo, RegisterOptions opciones)
        {
            lock (registros) registros[tipo] = opciones;
            return opciones;
        }

        private object Resolve(Type tipo)
        {
            RegisterOptions opciones;
            lock (registros) registros.TryGetValue(tipo, out opciones);
            if (opciones != null) return opciones.Objeto();
            if (tipo.IsAbstract || tipo.IsInterface)
                throw new InvalidOperationException($"TinyIoC: no hay nada registrado para {tipo.FullName}.");
            return Construye(tipo);
        }

        internal object Construye(Type tipo)
        {
            var constructor = tipo.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new InvalidOperationException($"TinyIoC: {tipo.FullName} no tiene constructor público.");
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }

    public sealed class RegisterOptions
    {
        private readonly TinyIoCContainer contenedor;
        private readonly Type implementacion;
        private object instancia;
        private bool unica;

        internal RegisterOptions(TinyIoCContainer contenedor, Type implementacion, object instancia)
        {
            this.contenedor = contenedor;
            this.implementacion = implementacion;
            this.instancia = instancia;
            unica = instancia != null;
        }

        public RegisterOptions AsSingleton()
        {
            unica = true;
            return this;
        }

        internal object Objeto()
        {
            if (!unica) return contenedor.Construye(implementacion);
            lock (this) return instancia ??= contenedor.Construye(implementacion);
        }
    }
}
