using CAPATAZ.Exceptions;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Infraestructura.Seguridad;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.Infraestructura;
using ZalteRex.Torbevan.Modelo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
    public class GestorDeProcesos
    {
        public GestorDeProcesos(
            GestorDeCertificadosDeLicencia gestorDeCertificadosDeLicencia
        )
        {
            GestorDeCertificadosDeLicencia = gestorDeCertificadosDeLicencia;
        }

        internal static IReadOnlyCollection<ProcesoCz> GetProcesosCzByProducto(Producto producto)
        {
            // procesos por productos
            List<ProcesoPorProducto> procesosPxP = ProcesoPorProductosReader.Todos;
            
            // A row passes if any clause holds: a product with only Comercios set keeps rows whose
            // Comercial is true, while an EsFlex product also keeps every Archivos, Informe,
            // Consulta or Ayuda process. Each flex tier uses its own DefaultFlex flag, Flex30Renov
            // reuses DefaultFlex30, and Framework or FrameworkSinMda both select rows marked
            // Framework. The result has one entry per matching row, in row order, with repeats
            // kept.
            var procesosCzQueSonCompatiblesConElProducto = procesosPxP
                .Where(p =>
                    (producto.Empresarial && p.Empresarial) ||
                    (producto.Industrias && p.Industrial) ||
                    (producto.EsFlex && (
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Archivos ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Informe ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Consulta ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Ayuda ||
                            (producto.Flex10 && p.Proceso.DefaultFlex10) ||
                            (producto.Flex20 && p.Proceso.DefaultFlex20) ||
                            (producto.Flex30 && p.Proceso.DefaultFlex30) ||
                            (producto.Flex30Renov && p.Proceso.DefaultFlex30)
                        )) ||
                    (producto.Comercios && p.Comercial) ||
                    ((producto.Framework || producto.FrameworkSinMda) && p.Framework) ||
                    (producto.Mantenimiento && p.Mantenimiento) ||
                    (producto.Calidad && p.Calidad) ||
                    (producto.Ubicaciones && p.Ubicaciones) ||
                    (producto.Servicio && p.Servicio) ||
                    (producto.Bpm && p.Bpm)
                )
                .Select(p => /* procesosPorProducto */ p.Proceso)
                .ToList()
                .AsReadOnly();

            return procesosCzQueSonCompatiblesConElProducto;
        }

        /// <summary>
        /// Same filter as the overload above, except that for flex products the DefaultFlex tier
        /// flags are replaced by membership in procesosFlex, tested with Contains on that
        /// collection.
        /// </summary>
        internal static IReadOnlyCollection<ProcesoCz> GetProcesosCzByProducto(
            Producto producto, 
            IReadOnlyCollection<ProcesoCz> procesosFlex)
        {
            // procesos por productos
            List<ProcesoPorProducto> procesosPxP = ProcesoPorProductosReader.Todos;

            var procesosCzQueSonCompatiblesConElProducto = procesosPxP
                .Where(p =>
                    (producto.Empresarial && p.Empresarial) ||
                    (producto.Industrias && p.Industrial) ||
                    (producto.EsFlex && (
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Archivos ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Informe ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Consulta ||
                            p.Proceso.SeccionDelMenu == SeccionesDelMenu.Ayuda ||
                            procesosFlex.Contains(p.Proceso)
                        )) ||
                    (producto.Comercios && p.Comercial) ||
                    ((producto.Framework || producto.FrameworkSinMda) && p.Framework) ||
                    (producto.Mantenimiento && p.Mantenimiento) ||
                    (producto.Calidad && p.Calidad) ||
                    (producto.Ubicaciones && p.Ubicaciones) ||
                    (producto.Servicio && p.Servicio) ||
                    (producto.Bpm && p.Bpm)
                )
                .Select(p => /* procesosPorProducto */ p.Proceso)
                .ToList()
                .AsReadOnly();

            return procesosCzQueSonCompatiblesConElProducto;
        }

		/// <summary>
		/// Returns nothing on success and throws PrestacionNoDisponibleEnlaLicenciaException when
		/// the licence product lists no process with the same Codigo; since matching is by code, a
		/// different ProcesoCz instance carrying that code still counts as available.
		/// </summary>
		public void EstaDisponible(ProcesoCz procesoCz)
		{
            // El proceso debe ser compatible con el producto
            var producto = GestorDeCertificadosDeLicencia.GetCertificado().Producto;

            var procDisponibles = producto.ProcesosDisponibles;
            
            //   Ver https://stackoverflow.com/questions/17041604/c-sharp-read-only-list
            //   PorqueProcDisponible es una 'ReadOnlyCollection<ProcesoCz>'
            var procesoDisponible = procDisponibles.Any(
                    p => p.Codigo == procesoCz.Codigo);

            if (!procesoDisponible)
                throw new PrestacionNoDisponibleEnlaLicenciaException(
                    "Proceso NO disponible en esta Edición." +
                    "\r\nCAPATAZ " + producto.Descripcion + "." +
                    "\r\nCódigo del proceso: " + procesoCz.Codigo +
                    "\r\nNombre del proceso: " + procesoCz.Nombre
                );
        }
        
        /// <summary>
        /// Scans all rows in order and returns the first process whose Codigo equals codigoProceso
        /// by ordinal, case-sensitive string comparison, or null when none matches.
        /// </summary>
        public static ProcesoCz GetFromCodigo(string codigoProceso)
        {
                return ProcesoPorProductosReader.Todos
                    .Select(pxp => /* procesoPorProducto */ pxp.Proceso)
                    .FirstOrDefault(p => p.Codigo == codigoProceso);
        }

        public GestorDeCertificadosDeLicencia GestorDeCertificadosDeLicencia { get; }
    }
}
