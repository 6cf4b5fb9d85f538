/*
 * Maps a vehicle used on load guides to table CZGUIAC_VEHICULOS through ColumnaDb attributes, with
 * the table name set in the constructor. It is identified by an auto-numbered Id and displayed by
 * plate and description. Equality uses the plate instead of Id.
 */
namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using CAPATAZ.Modelo.PCP;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Modelo para representar la misma estructura en la tabla CZGUIAC_VEHICULOS
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Vehiculo : EntidadImportable<Vehiculo>, IEquatable<Vehiculo>
    {
        public Vehiculo()
        {
            NomTablaVista = "CZGUIAC_VEHICULOS";
        }

        /// <summary>
        /// Sole identifier, marked as auto-numbered.
        /// </summary>
        [ColumnaDb("id_vehic")]
        [Identificador(0)]
        [AutoNumérico]
        public int Id { get; set; }
        [ColumnaDb("pat_vehic")]
        [RotuloId(0)]
        public string Patente { get; set; }
        [ColumnaDb("desc_vehic")]
        [RotuloId(1)]
        public string Descripcion { get; set; } = "";
        /// <summary>
        /// A Transporte object mapped to the carrier code column cod_transp.
        /// </summary>
        [ColumnaDb("cod_transp")]
        public Transporte Transporte { get; set; }
        [ColumnaDb("pat_adic")]
        public string PatenteAdicional { get; set; } = "";
        [ColumnaDb("kgs_tara")]
        public decimal KgsTara { get; set; }
        [ColumnaDb("kgs_max")]
        public decimal KgsMaximo { get; set; }
        [ColumnaDb("tipo_vehic")]
        public TiposDeVehiculo Tipo { get; set; }
        [ColumnaDb("observacio")]
        public string Observacion { get; set; } = "";
        /// <summary>
        /// Has no ColumnaDb attribute, unlike the neighbouring properties.
        /// </summary>
        public PolizaAutomotor PolizaAutomotor { get; set; }
        [ColumnaDb("venc_itv")]
        public DateTime VencimientoItv { get; set; }
        [ColumnaDb("fyh_ins")]
        public DateTime FyHIns { get; set; }
        [ColumnaDb("usu_ins")]
        public string NombreUsuarioIns { get; set; }

        /// <summary>
        /// Two vehicles with different Id but the same Patente are equal. The comparison is an
        /// ordinal string comparison.
        /// </summary>
        public bool Equals(Vehiculo other)
        {
            return CompararCon(other, o => this.Patente == o.Patente);
        }

    }
}
