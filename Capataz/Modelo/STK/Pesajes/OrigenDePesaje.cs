using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.UBI;
using CAPATAZ.Modelo.VYC.Compras;
using CAPATAZ.Modelo.VYC.Ventas;
using System;

namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// Equality is decided by IdPesaje alone. Tipo and the linked order, request and picking lines
    /// are ignored.
    /// </summary>
    public class OrigenDePesaje : EntidadPOCO, IEquatable<OrigenDePesaje>
    {
        #region Constructores
        public OrigenDePesaje()
        {
            NomTablaVista = "CZPESAJES_ORIGEN";
        } 
        #endregion Constructores

        /// <summary>
        /// Identificador del origen de pesaje
        /// </summary>
        [ColumnaDb("id_pesaje"), Identificador(0), RotuloId(0)]
        public int IdPesaje { get; set; }

        /// <summary>
        /// Enum que indica el tipo de origen
        /// </summary>
        [ColumnaDb("tipo"), RotuloId(1)]
        public TiposDeOrigenesDePesaje Tipo { get; set; }

        /// <summary>
        /// Unlike RenglonDePicking, this property and RenglonDePedido carry no ColumnaDb attribute,
        /// so no column is named for them.
        /// </summary>
        public RenglonDeOrdenDeCompra RenglonDeOrdenDeCompra { get; set; }

        public RenglonDePedido RenglonDePedido { get; set; }

        /// <summary>
        /// The picking line is referenced through the id_as92 column.
        /// </summary>
        [ColumnaDb("id_as92")]
        public PickingRenglonDest RenglonDePicking { get; set; }

        /// <summary>
        /// Compara un origen de pesaje con otro y devuelve si son iguales.
        /// </summary>
        /// <param name="other">Origen de pesaje a comparar</param>
        /// <returns>Devuelve True o False si son iguales</returns>
        public bool Equals(OrigenDePesaje other) { return CompararCon(other, o => IdPesaje == o.IdPesaje); }
    }
}
