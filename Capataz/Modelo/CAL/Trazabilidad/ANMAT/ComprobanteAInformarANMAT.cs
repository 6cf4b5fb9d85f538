/*
 * Extends Comprobante with the data a movement report to ANMAT needs: event code, date and time,
 * GLN and CUIT of informer, origin and destination, invoice and delivery-note numbers, a person's
 * identity, birth date, contact and address, health-insurance data, and the lines to report. Each
 * field is tied to a source column through ColumnaDb.
 */
using CAPATAZ.Attributes;
using System;
using System.Collections.Generic;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    public class ComprobanteAInformarANMAT : Comprobante
    {
        [ColumnaDb( "cod_evento")]
        public int EventoAnmat {get;set;}

        [ColumnaDb("f_evento")]
        public DateTime FechaEventoAnmat { get; set; }

        /// <summary>
        /// The event time is a string held apart from FechaEventoAnmat, so date and time reach the
        /// report as separate values.
        /// </summary>
        [ColumnaDb("h_evento")]
        public string HoraEventoAnmat {get;set;}

        [ColumnaDb("gln_aginf")]
        public string GlnInformador {get;set;}

        [ColumnaDb("gln_agori")]
        public string GlnOrigen {get;set;}

        [ColumnaDb("cuit_origen")]
        public string CuitOrigen {get;set;}

        [ColumnaDb("gln_agdes")]
        public string GlnDestino {get;set;}

        [ColumnaDb("cuit_destino")]
        public string CuitDestino {get;set;}

        [ColumnaDb("n_factura")]
        public string NumeroFactura {get;set;}

        [ColumnaDb("n_remito")]
        public string NumeroRemito { get; set; }

        [ColumnaDb("apellido")]
        public string Apellido { get; set; }

        [ColumnaDb("nombres")]
        public string Nombres { get; set; }

        [ColumnaDb("tipo_documento")]
        public int TipoDocumento { get; set; }

        [ColumnaDb("n_documento")]
        public string NumeroDocumento { get; set; }

        /// <summary>
        /// A plain DateTime: with no birth date given, the value is default(DateTime), not null.
        /// </summary>
        [ColumnaDb("fecha_nacimiento")]
        public DateTime FechaNacimiento { get; set; }

        [ColumnaDb("sexo")]
        public string Sexo { get; set; }

        [ColumnaDb("telefono")]
        public string Telefono { get; set; }

        [ColumnaDb("direccion")]
        public string Direccion { get; set; }

        [ColumnaDb("numero")]
        public string NumeroDireccion { get; set; }

        [ColumnaDb("depto")]
        public string Departamento { get; set; }

        [ColumnaDb("piso")]
        public string Piso { get; set; }

        [ColumnaDb("localidad")]
        public string Localidad { get; set; }

        [ColumnaDb("n_postal")]
        public string CodigoPostal { get; set; }

        [ColumnaDb("provincia")]
        public string Provincia { get; set; }

        [ColumnaDb("nro_asociado")]
        public string NumeroAsociado { get; set; }

        [ColumnaDb("id_obra_social")]
        public int IdObraSocial { get; set; }

        /// <summary>
        /// The lines carry per-product data such as GTIN, lot, expiry and serial range; see
        /// RenglonComprobanteAInformarANMAT.
        /// </summary>
        [ColumnaDb("")]
        public List<RenglonComprobanteAInformarANMAT> Renglones { get; set; }
    }
}
