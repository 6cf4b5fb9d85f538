/*
 * Maps a sales price list with validity dates, tax-inclusion flags and its collection of
 * PrecioDeVenta rows, and equality rests on the short Codigo.
 */
using System;
using System.Collections.Generic;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ListaDePrecios : BaseEntityTg, System.IEquatable<ListaDePrecios>
    {
        #region Propiedades
        /// <summary>
        /// The "nro_de_lis" column name is the same one PerfilNCV.GetDicMapper uses for its
        /// ListaDePrecios property.
        /// </summary>
        [Identificador(1)][ColumnaDb(@"nro_de_lis")]
        public short    Codigo           { get; set; }
        [MaxLength(20)]
        public string   Descripcion      { get; set; }
        public bool     Habilitada       { get; set; }
        public bool     MonedaCorriente  { get; set; }
        public bool     IncluyeIVA       { get; set; }
        public bool     IncluyeImpuestos { get; set; }
        public short    CantDecimales    { get; set; }
        /// <summary>
        /// Both dates are nullable, so a list may lack a start date, an end date, or both.
        /// </summary>
        public DateTime? VigenteDesde    { get; set; }
        public DateTime? VigenteHasta    { get; set; }
        [Column(TypeName = @"VARCHAR(MAX)")]
        public string Observacion        { get; set; }
        /// <summary>
        /// Not initialized, so it is null on a new instance until it is set or loaded.
        /// </summary>
        public List<PrecioDeVenta> Precios { get; set; }
        #endregion

        #region IEquatable
        public bool Equals(ListaDePrecios other) => CompararCon(other, o => Codigo == o.Codigo);

        #endregion
    }
}
