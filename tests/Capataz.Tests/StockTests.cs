/*
 * Checks model rules for stock, locations, picking, weighing, attached documents and status codes,
 * using objects built in memory with no database. Each test builds its own instances. One test
 * scans the assembly of ComprobanteDeUbi by reflection, so every concrete voucher and line type is
 * checked without listing them by hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.Adjuntos;
using CAPATAZ.Modelo.PCP;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.STK.Pesajes;
using CAPATAZ.Modelo.STK.Saldos;
using CAPATAZ.Modelo.STK.Transaccion;
using CAPATAZ.Modelo.UBI;
using CAPATAZ.Modelo.UBI.OPic;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.VYC.Ventas;
using Xunit;

namespace Capataz.Tests
{
	public class StockTests
	{
		/// <summary>
		/// Depot whose extension has the same code and the separator used to split and join
		/// location names.
		/// </summary>
		static Deposito Deposito(string codigo, string separador) =>
			new Deposito { Codigo = codigo, DepositoEx = new DepositoEx { Codigo = codigo, CharSeparador = separador } };

		[Fact]
		public void Ubicaciones_con_sus_dimensiones_segun_el_separador_del_deposito()
		{
			// With separator "-", A-01-3 splits into three dimensions; the absent fourth reads as
			// an empty string.
			var ubicacion = new Ubicacion { Deposito = Deposito("01", "-"), Numero = 5, Nombre = "A-01-3" };
			Assert.Equal(new[] { "A", "01", "3" }, ubicacion.Dimensiones);
			Assert.Equal("", ubicacion.CodigoDim4);
			Assert.Equal("A-01-3", ubicacion.Nombre);
			Assert.Equal(AreasDeUbicaciones.Ubicaciones, ubicacion.Tipo);

			// Clearing the third dimension rebuilds the name from the other two, joined by the
			// separator.
			ubicacion.CodigoDim3 = "";
			Assert.Equal("A-01", ubicacion.Nombre);
			Assert.Equal(2, ubicacion.CantidadDims);
			// Without a depot the name is kept as given.
			Assert.Equal("A01", new Ubicacion { Nombre = "A01" }.Nombre);
			// Tipo follows Numero: -2 is Despacho, -1 Recepcion, 0 Ninguna, and a positive number
			// such as 5 Ubicaciones.
			Assert.Equal(AreasDeUbicaciones.Despacho, new Ubicacion { Numero = -2 }.Tipo);
			Assert.Equal(AreasDeUbicaciones.Recepcion, new Ubicacion { Numero = -1 }.Tipo);
			Assert.Equal(AreasDeUbicaciones.Ninguna, new Ubicacion { Numero = 0 }.Tipo);

			Assert.Equal(0, new DepositoEx().CantidadDimensiones);
			// Describing dimensions 1 and 3 gives a count of 3 even though dimension 2 is empty.
			Assert.Equal(3, new DepositoEx { DescripcionDim1 = "Pasillo", DescripcionDim3 = "Nivel" }.CantidadDimensiones);
		}

		[Fact]
		public void Saldos_por_ubicacion_se_suman_si_son_de_la_misma_clave()
		{
			var deposito = Deposito("01", "-");
			var articulo = new Articulo { Codigo = "ART1" };
			var ubicacion = new Ubicacion { Id = 9, Numero = 4, Deposito = deposito };
			var mov = new MovStkNoConfirmado
			{
				DepositoEx = new DepositoEx { Codigo = "01", Deposito = deposito }, Ubicacion = ubicacion,
				ArticuloEx = new ArticuloEx { Codigo = "ART1", Articulo = articulo }, Cantidad = 10, Cantidad2 = 1
			};
			// The conversion takes its key from the movement: depot code, location id 9 (not
			// number 4), article code, and empty lot and serial.
			var saldo = (SaldoUbi)mov;
			Assert.Equal(new object[] { "01", 9, "ART1", "", "" }, new object[] { saldo.CodigoDeposito, saldo.IdUbicacion, saldo.CodigoArticulo, saldo.NumeroPartida, saldo.NumeroSerie });

			// Adding the same key gives 10 + 10 = 20 and 1 + 1 = 2; adding null changes nothing.
			saldo.Add((SaldoUbi)mov);
			saldo.Add(null);
			Assert.Equal(20, saldo.Saldo);
			Assert.Equal(2, saldo.Saldo2);
			// ToString shows location number 4, while the key uses id 9.
			Assert.Equal("Dep=01 Ubi=4 Art=ART1 Part= Ser= Sal=20 Sal2=2 Id=0", saldo.ToString());
			// Without a location the converted balance no longer matches, and Add throws.
			mov.Ubicacion = null;
			Assert.Throws<ArgumentOutOfRangeException>(() => saldo.Add((SaldoUbi)mov));
		}

		[Fact]
		public void Cada_movimiento_de_ubicaciones_tiene_su_codigo_y_cada_renglon_su_sentido()
		{
			// Every concrete type in the model assembly, built through its parameterless
			// constructor.
			var tipos = typeof(ComprobanteDeUbi).Assembly.GetTypes().Where(t => !t.IsAbstract).ToList();
			// Each concrete ComprobanteDeUbi subclass must appear here with its TipoComp; a
			// subclass missing from the map, or an extra entry, fails the comparison.
			var codigos = tipos.Where(t => t.IsSubclassOf(typeof(ComprobanteDeUbi)))
				.ToDictionary(t => t.Name, t => ((ComprobanteDeUbi)Activator.CreateInstance(t)).TipoComp);
			Assert.Equal(new Dictionary<string, string>
			{
				{ "Recepcion", "REC" }, { "RecepcionEnDespacho", "RAD" }, { "Estibacion", "EST" }, { "EstibacionDeIngreso", "RYE" },
				{ "Reubicacion", "REU" }, { "Picking", "PIC" }, { "Despacho", "DES" }, { "PickingDeEgreso", "RYD" },
				{ "DespachoDesdeRecepcion", "DDR" }, { "AjusteUbicacion", "AJU" }, { "AjusteStock", "AJS" }, { "HaciaRecepcion", "ARE" }, { "HaciaDespacho", "ADE" },
			}.OrderBy(kv => kv.Key), codigos.OrderBy(kv => kv.Key));

			// Only line types whose Sentido is Entrada are listed, sorted by name; any other line
			// type must stay out of this list.
			var entradas = tipos.Where(t => t.IsSubclassOf(typeof(RenglonDeComprobanteDeUbi)))
				.Select(t => (RenglonDeComprobanteDeUbi)Activator.CreateInstance(t))
				.Where(r => r.Sentido == TipoMovStk.Entrada).Select(r => r.GetType().Name).OrderBy(n => n);
			Assert.Equal(new[] { "AjusteStockRenglon", "AjusteUbicacionRenglon", "EstibacionDeIngresoRenglon", "EstibacionRenglonDest", "HaciaDespachoRenglonDest",
				"HaciaRecepcionRenglonDest", "PickingRenglonDest", "RecepcionEnDespachoRenglon", "RecepcionRenglon", "ReubicacionRenglonDest" }, entradas);

			var recepcion = new Recepcion { Id = 3, Numero = 15 };
			var renglon = new RecepcionRenglon { Cabecera = recepcion, IdCabecera = 3, Numero = 1, Cantidad = 5, Cantidad2 = 1 };
			// The typed Cabecera is the same object seen through the base class.
			Assert.Same(recepcion, ((RenglonDeComprobanteDeUbi)renglon).Cabecera);
			// Suma adds a line with the same IdCabecera and Numero: 5 + 2 = 7 and 1 + 1 = 2; null
			// is ignored.
			renglon.Suma(new RecepcionRenglon { IdCabecera = 3, Numero = 1, Cantidad = 2, Cantidad2 = 1 });
			renglon.Suma(null);
			Assert.Equal(7, renglon.Cantidad);
			Assert.Equal(2, renglon.Cantidad2);
			// A different line number is rejected.
			Assert.Throws<ArgumentOutOfRangeException>(() => renglon.Suma(new RecepcionRenglon { IdCabecera = 3, Numero = 2 }));
		}

		[Fact]
		public void Transacciones_de_stock()
		{
			// A new transaction defaults to Salida, an empty user and a non-null lot. It equals
			// itself, but not another new one or null.
			var nueva = TransaccionDeStk.New();
			Assert.Equal(TipoMovStk.Salida, nueva.EntSal);
			Assert.Equal("", nueva.NombreUsuario);
			Assert.NotNull(nueva.Partida);
			Assert.True(nueva.Equals(nueva));
			Assert.False(nueva.Equals(TransaccionDeStk.New()));
			Assert.False(nueva.Equals((TransaccionDeStk)null));

			var tstk = new TransaccionDeStk { Deposito = Deposito("01", ""), Ubicacion = new Ubicacion { Numero = 4 }, Articulo = new Articulo { Codigo = "ART1" }, Partida = new Partida { Numero = "P1" } };
			var mov = new MovStkNoConfirmado { CodigoDeposito = "01", NumeroUbicacion = 4, CodigoArticulo = "ART1", NumeroPartida = "P1" };
			// A transaction matches a movement on depot code, location number, article code and
			// lot number; location 5 instead of 4 breaks the match.
			Assert.True(tstk.Equals(mov));
			mov.NumeroUbicacion = 5;
			Assert.False(tstk.Equals(mov));
		}

		/// <summary>
		/// The second parameter is unused. With readings 10, 12 and 8 (the last one manual), the
		/// modes give: last 8, minimum 8, maximum 12, average (10 + 12 + 8) / 3 = 10, accumulated
		/// 30. Manual is false only for maximum, where the chosen reading is not the manual one.
		/// </summary>
		[Theory]
		[InlineData(ModosDeLectura.Unica, 0, 0, false)]
		[InlineData(ModosDeLectura.MultipleUltima, 0, 8, true)]
		[InlineData(ModosDeLectura.MultipleMinima, 0, 8, true)]
		[InlineData(ModosDeLectura.MultipleMaxima, 0, 12, false)]
		[InlineData(ModosDeLectura.MultiplePromedio, 0, 10, true)]
		[InlineData(ModosDeLectura.MultipleAcumulada, 0, 30, true)]
		public void El_peso_de_una_pesada_segun_su_modo_de_lectura(ModosDeLectura modo, int _, decimal kgs, bool manual)
		{
			var pesada = new Pesada { ModoDeLectura = modo };
			// With no readings the weight is 0 in every mode.
			Assert.Equal(0, pesada.Peso.Kgs);
			// Unica accepts one reading and throws InvalidOperationException once a second is
			// added.
			if (modo == ModosDeLectura.Unica)
			{
				pesada.Lecturas.Add(new Lectura { Peso = new Peso { Kgs = 0 } });
				Assert.Equal(kgs, pesada.Peso.Kgs);
				pesada.Lecturas.Add(new Lectura());
				Assert.Throws<InvalidOperationException>(() => pesada.Peso);
				return;
			}
			pesada.Lecturas.Add(new Lectura { Id = 1, Peso = new Peso { Kgs = 10 } });
			pesada.Lecturas.Add(new Lectura { Id = 2, Peso = new Peso { Kgs = 12 } });
			pesada.Lecturas.Add(new Lectura { Id = 3, Peso = new Peso { Kgs = 8 }, Manual = true });
			Assert.Equal(kgs, pesada.Peso.Kgs);
			Assert.Equal(manual, pesada.Manual);
		}

		[Fact]
		public void Balanza_partidas_puerto_serie_lecturas_y_perfiles()
		{
			// A pesada whose only reading has no weight throws ArgumentOutOfRangeException.
			Assert.Throws<ArgumentOutOfRangeException>(() => new Pesada { Lecturas = { new Lectura() } }.Peso);
			// The abbreviation is stored upper-cased and maps to Kilogramos.
			var balanza = new Balanza { SiglaMasa = "kgs" };
			Assert.Equal(UnidadesDeMasa.Kilogramos, balanza.UnidadDeMasa);
			Assert.Equal("KGS", balanza.SiglaMasa);

			// A lot counts as expired on its due date itself; a date in 1800 is not treated as
			// expired.
			Assert.True(new Partida { FechaVencimiento = DateTime.Today }.Vencida);
			Assert.False(new Partida { FechaVencimiento = DateTime.Today.AddDays(1) }.Vencida);
			Assert.False(new Partida { FechaVencimiento = new DateTime(1800, 1, 1) }.Vencida);
			var a1 = new Articulo { Codigo = "A1" };
			// The repeated article A1 appears once, and A0 comes first and is the lot's Articulo.
			var partida = new Partida { Saldos = { new SaldoDePartida { Id = 2, Articulo = a1 }, new SaldoDePartida { Id = 1, Articulo = new Articulo { Codigo = "A0" } }, new SaldoDePartida { Id = 3, Articulo = a1 } } };
			Assert.Equal(new[] { "A0", "A1" }, partida.Articulos.Select(a => a.Codigo));
			Assert.Equal("A0", partida.Articulo.Codigo);

			// The configuration is parsed into fields and written back in canonical casing, so
			// readto becomes ReadTo.
			var puerto = new PuertoCom { Configuracion = "19200,Even,7,Two,XOnXOff,readto" };
			Assert.Equal(19200, puerto.BaudRate);
			Assert.Equal("19200,Even,7,Two,XOnXOff,ReadTo", puerto.Configuracion);
			Assert.Equal("9600,None,8,One,None,ReadLine", new PuertoCom().Configuracion);
			// An unparseable configuration throws on assignment.
			Assert.Throws<ArgumentException>(() => new PuertoCom { Configuracion = "9600,Rara" });

			// Combined flags are named word by word and joined with " - ".
			var lectura = new LecturaDeTStk { Contenido = Contenido.UbicaciónNúmero | Contenido.ArtículoCódigoBarra };
			Assert.Equal("Ubicación número - Artículo código barra", lectura.Nombre);
			Assert.Equal(System.Drawing.Color.DarkGreen.ToArgb(), lectura.NroColor);

			var perfil = new PerfilDeEdicionDeTStk { EdicionCantidad = ModosDeEdicion.EditaObligatorio, EdicionNumeroSerie = ModosDeEdicion.Muestra };
			Assert.Equal(new[] { false, true, true, true, true }, new[] { perfil.AlgoEditable, perfil.AlgoMostrable, perfil.AlgoObligatorio, perfil.Editar, perfil.Mostrar });
			// A default profile shows nothing.
			Assert.False(new PerfilDeEdicionDeTStk().Mostrar);
		}

		[Fact]
		public void Documentos_adjuntos_y_sus_entidades_desde_renglones()
		{
			var docs = new DataTable();
			foreach (var c in new[] { "id_doc", "nombre_doc" }) docs.Columns.Add(c);
			docs.Columns.Add("es_carpeta", typeof(bool));
			// A folder entry whose path does not exist on disk.
			var doc = docs.Rows.Add("7", "/no/existe/plano.pdf", true);

			var ot = new DataTable();
			foreach (var c in new[] { "t_comp", "n_of", "cod_articu", "descripcio", "desc_adic", "estado" }) ot.Columns.Add(c);
			ot.Columns.Add("Fecha_gen", typeof(DateTime));
			ot.Columns.Add("adj", typeof(bool));
			var renglonOt = ot.Rows.Add("OT", "00000042", "ART1", "Mesa", "", "G", new DateTime(2024, 1, 31), true);

			// The file of a path that does not exist is reported as "Documento Inexistente!".
			var conAdjuntos = new OTParaDocAdj(renglonOt, new[] { doc });
			Assert.Equal("00000042", conAdjuntos.NumeroOT);
			Assert.True(conAdjuntos.ConAdjunto);
			var adjunto = conAdjuntos.Adjuntos.Single();
			Assert.Equal(new object[] { "7", true, "/no/existe/plano.pdf", "Documento Inexistente!" }, new object[] { adjunto.idDoc, adjunto.esCarpeta, adjunto.nomArchivo, adjunto.archivo.Name });
			// Order attachments use table CZDOCADJ_OT with no inherited fields, while lot
			// attachments inherit through here_en_cp.
			Assert.Equal(TiposDeEntidad.OrdenDeTrabajo, adjunto.GetTipoEnti());
			Assert.Equal("CZDOCADJ_OT", adjunto.GetNombreTabla());
			Assert.Equal("", adjunto.GetCSVCamposHerencia());

			var parte = new DocAdjPart(doc);
			Assert.Equal(TiposDeEntidad.Partida, parte.GetTipoEnti());
			Assert.Equal("here_en_cp", parte.GetCSVCamposHerencia());
			Assert.True(new DocAdjPart(doc, new DataRow[0]).esCarpeta);
			Assert.Equal(TiposDeEntidad.Maquina, new DocAdjMaq(doc).GetTipoEnti());

			var ticket = new DataTable();
			foreach (var c in new[] { "id", "nro_tk_mod", "resumen", "nom_enti", "adj" }) ticket.Columns.Add(c);
			ticket.Columns.Add("fecha_gen", typeof(DateTime));
			var renglonTk = ticket.Rows.Add("3", "12", "Falla", "Ticket", "true", DateTime.Today);
			var documentos = new[] { doc };
			// nro_tk_mod "12" is read as the int 12, and the attachment's entity is Ticket.
			var conTicket = new TicketParaDocAdj(ref renglonTk, ref documentos);
			Assert.Equal(12, conTicket.nroTicket);
			Assert.Equal(TiposDeEntidad.Ticket, conTicket.Adjuntos.Single().GetTipoEnti());
		}

		[Fact]
		public void Cantidades_de_picking_y_codigos_de_estados()
		{
			// Pending is CantAPickear minus the sum of Recolecciones: 10 - (4 + 2.5) = 3.5.
			var renglon = new RenglonDeOrdenDePickingDesdePedidos { CantAPickear = 10 };
			Assert.Equal(10, renglon.CantPendiente);
			renglon.Recolecciones.Add(new PickingRenglonOrig { Cantidad = 4 });
			renglon.Recolecciones.Add(new PickingRenglonOrig { Numero = 2, Cantidad = 2.5m });
			Assert.Equal(6.5m, renglon.CantPickeada);
			Assert.Equal(3.5m, renglon.CantPendiente);

			// Lanzada maps to code F, and the code is read regardless of case: "c" gives Cerrada.
			var ot = new OT { Estado = EstadosOT.Lanzada };
			Assert.Equal("F", ot.CodEstado);
			ot.CodEstado = "c";
			Assert.Equal(EstadosOT.Cerrada, ot.Estado);
			var guia = new GuiaDeCarga { Origen = OrigenDeGuiaDeCarga.FacturaRemito };
			Assert.Equal("FAC", guia.DescriptionOrigen);
			// TipoMoneda is derived from the description text; an unknown text such as "Pesos"
			// throws ArgumentException.
			Assert.Equal(TipoMoneda.OtraMoneda, new Moneda { DescripcionTipoMoneda = "Otra moneda" }.TipoMoneda);
			Assert.Throws<ArgumentException>(() => new Moneda { DescripcionTipoMoneda = "Pesos" }.TipoMoneda);
		}
	}
}
