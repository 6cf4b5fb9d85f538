/*
 * Checks that workflow states assigned through IWorkFleable<T> survive the conversion into each
 * entity's stored form and come back intact. A shared builder creates a Pendiente state with one
 * Preparar event leading to a final Preparada state and one allowed user, and EsPendiente asserts
 * those fields after reading back. The picking-from-orders entity stores its own shape with codes
 * such as INI and R, the generic picking order stores an EstadoWfEf, and the project version keeps
 * a separate previous state. A last part checks cost participation percentages and table names.
 */
using System;
using System.Linq;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.IYD.Proyectos;
using CAPATAZ.Modelo.IYD.Proyectos.Responses;
using CAPATAZ.Modelo.UBI.OPic;
using CAPATAZ.Modelo.WF;
using CAPATAZ.Modelo.Infraestructura;
using Xunit;

namespace Capataz.Tests
{
	public class WorkflowTests
	{
		/// <summary>
		/// Sets SubTotalCosto and Gastos through its constructor to feed the participation
		/// percentages.
		/// </summary>
		class VersionConCostos : VersionDeProyecto
		{
			public VersionConCostos(decimal subTotal, decimal gastos) { SubTotalCosto = subTotal; Gastos = gastos; }
		}

		/// <summary>
		/// Workflow 7 is shared by every state and event built here, so IdWorkFlow and WorkFlow
		/// always agree.
		/// </summary>
		static readonly WorkFlowCz Picking = new WorkFlowCz { Id = 7, Nombre = "Picking", Entidad = new EntidadCz { Codigo = "OPPED" } };

		// Un estado "Pendiente" con el evento "Preparar" que lleva a "Preparada", que puede aplicar el usuario juan.
		static EstadoWf<T> Pendiente<T>() where T : CAPATAZ.Modelo.Base.EntidadPOCO, IWorkFleable<T>
		{
			var preparada = new EstadoWf<T> { Id = 2, Codigo = "PREP", Nombre = "Preparada", IdWorkFlow = 7, WorkFlow = Picking, Tipo = TiposDeEstadosDeWf.Final };
			var preparar = new EventoWf<T>
			{
				Id = 11, Id_eve_wf = 110, Orden = 1, IdWorkFlow = 7, WorkFlow = Picking, Nombre = "Preparar", Descripcion = "Preparar la orden",
				EstadoResultante = preparada, Activo = true, EdicionUsuario = ModosDeEdicion.EditaObligatorio, EdicionFecha = ModosDeEdicion.Muestra,
				EdicionNota = ModosDeEdicion.Oculta, Separador = TipoDeSeparadorBotonToolBar.Ninguno, Tipo = TiposDeEventosDeWf.Asignacion
			};
			// The constructors already create Usuarios and EventosPosibles, so items are added
			// rather than assigned.
			preparar.Usuarios.Add(new UsuarioEventoWf<T> { Id = 5, EventoWf = preparar, Usuario = new Usuario("juan") });
			var pendiente = new EstadoWf<T> { Id = 1, Codigo = "PEND", Nombre = "Pendiente", IdWorkFlow = 7, WorkFlow = Picking, Tipo = TiposDeEstadosDeWf.Inicial, Activo = true };
			pendiente.EventosPosibles.Add(preparar);
			return pendiente;
		}

		static void EsPendiente<T>(EstadoWf<T> estado) where T : CAPATAZ.Modelo.Base.EntidadPOCO, IWorkFleable<T>
		{
			// EdicionFecha, Orden and Separador are not compared, so the round trip is not
			// required to keep them.
			Assert.Equal(new object[] { 1, "PEND", "Pendiente", 7, TiposDeEstadosDeWf.Inicial, true },
				new object[] { estado.Id, estado.Codigo, estado.Nombre, estado.IdWorkFlow, estado.Tipo, estado.Activo });
			var evento = estado.EventosPosibles.Single();
			Assert.Equal(new object[] { 11, 110, "Preparar", "Preparar la orden", ModosDeEdicion.EditaObligatorio, ModosDeEdicion.Oculta, TiposDeEventosDeWf.Asignacion },
				new object[] { evento.Id, evento.Id_eve_wf, evento.Nombre, evento.Descripcion, evento.EdicionUsuario, evento.EdicionNota, evento.Tipo });
			Assert.Equal("PREP", evento.EstadoResultante.Codigo);
			Assert.Equal(TiposDeEstadosDeWf.Final, evento.EstadoResultante.Tipo);
			Assert.Equal("juan", evento.Usuarios.Single().Usuario.Nombre);
		}

		[Fact]
		public void El_estado_de_una_orden_de_picking_se_guarda_y_vuelve_con_sus_eventos_y_usuarios()
		{
			var orden = new OrdenDePickingDesdePedidos();
			IWorkFleable<OrdenDePickingDesdePedidos> workfleable = orden;

			// Assigning through the interface converts the generic state. Reading orden.Estado
			// directly shows the stored form: INI for an initial state, PREPARAR matching the
			// upper-cased event name, and R for EditaObligatorio.
			workfleable.Estado = Pendiente<OrdenDePickingDesdePedidos>();

			var guardado = orden.Estado;
			Assert.Equal("INI", guardado.DescriptionTipo);
			var eventoGuardado = guardado.EventosPosibles.Single();
			Assert.Equal("PREPARAR", eventoGuardado.Codigo);
			Assert.Equal("R", eventoGuardado.DescriptionEdicionUsuario);
			Assert.Equal("PREP", eventoGuardado.EstadoResultante.Codigo);
			Assert.Equal(TiposDeEntidad.OrdenDePickingDesdePedidos, eventoGuardado.TipoEntidad);
			var usuarioGuardado = eventoGuardado.Usuarios.Single();
			Assert.Equal("juan", usuarioGuardado.NombreUsuario);
			// The stored user refers to the event by Id_eve_wf (110), not by Id (11).
			Assert.Equal(110, usuarioGuardado.IdEventoWf);
			var usuarioWf = new UsuarioWf { Usuario = new Usuario("juan") };
			// UsuarioWf equality takes the workflow into account: the same user with no workflow
			// is equal, adding a workflow makes it differ, and null is never equal.
			Assert.False(usuarioWf.Equals(null));
			Assert.True(usuarioWf.Equals(new UsuarioWf { Usuario = new Usuario("juan") }));
			Assert.False(usuarioWf.Equals(new UsuarioWf { WorkFlow = Picking, Usuario = new Usuario("juan") }));

			// Reading back through the interface rebuilds the generic state, including its event
			// and user, from the stored one.
			var leido = workfleable.Estado;
			Assert.Equal("PEND", leido.Codigo);
			Assert.Equal("PREPARAR", leido.EventosPosibles.Single().Codigo);
			Assert.Equal("juan", leido.EventosPosibles.Single().Usuarios.Single().Usuario.Nombre);
		}

		[Fact]
		public void Estados_de_una_version_de_proyecto_y_de_una_orden_generica_y_su_participacion()
		{
			var version = new VersionDeProyecto();
			IWorkFleable<VersionDeProyecto> workfleable = version;
			// VersionDeProyecto keeps EstadoPrevio apart from Estado, so setting only the previous
			// state leaves the current one null.
			workfleable.EstadoPrevio = Pendiente<VersionDeProyecto>();
			EsPendiente(workfleable.EstadoPrevio);
			Assert.Null(workfleable.Estado);

			var orden = new OrdenDePicking();
			IWorkFleable<OrdenDePicking> generica = orden;
			generica.Estado = Pendiente<OrdenDePicking>();
			Assert.IsType<EstadoWfEf>(orden.Estado);
			Assert.Equal(7, orden.Estado.IdWorkFlow);
			EsPendiente(generica.Estado);

			// With no costs the share is 0, not a division by zero. With 200 and 100 over a total
			// of 300, the shares round to one decimal as 66.7 and 33.3.
			Assert.Equal(0, version.ParticipacionGastos);
			var conCostos = new VersionConCostos(200, 100) { Totales = new Totales { CostoTotal = 300 } };
			Assert.Equal(66.7m, conCostos.ParticipacionSubTotal);
			Assert.Equal(33.3m, conCostos.ParticipacionGastos);
			Assert.Equal("CZPROY_VERS", version.GetNomTablaVista());
			// The generic picking order has no assignments table, so its name is empty.
			Assert.Equal("", orden.GetNomTablaAsignaciones());
		}
	}
}
