namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A sales credit note made of one header and its lines. Equality looks only at the header, so
    /// two notes with different Renglones still compare equal when their headers do.
    /// </summary>
    public class NotaDeCreditoV: IEquatable< NotaDeCreditoV >
    {
        public EncabezadoNCV Encabezado { get; set; }
        public List< RenglonNCV > Renglones { get; set; }

        /// <summary>
        /// Implementación de la interface IEquatable. Compara si <paramref name="other"/> <b>es igual</b>
        /// que <c>this</c>
        /// </summary>
        /// <param name="other">Es el otro <see cref="NotaDeCreditoV"/> con el cual se comparara</param>
        /// <returns><b>true</b> si ambos son iguales; de lo contrario, retorna un
        /// valor de <b>false</b>.</returns>
        public bool Equals(NotaDeCreditoV other)
        {
            // Only Encabezado is compared here; Renglones is never read.
            return other.CompararCon(o => Comunes.SonIguales(Encabezado, o.Encabezado));
        }
    }

    public class EncabezadoNCV: EntidadPOCO, IEquatable< EncabezadoNCV >
    {
        public int Talonario { get; set; }
        public string Tipo { get; set; }
        public string Numero { get; set; }
        public decimal Cotizacion { get; set; }
        public int CondicionVta { get; set; }
        public DateTime Fecha { get; set; }
        public string HoraComprobante { get; set; }
        public Cliente Cliente { get; set; }
        public int CodigoVendedor { get; set; }
        public string Deposito { get; set; }
        public string GeneraAsiento { get; set; }
        public string ModeloAsiento { get; set; }
        public int IdModeloAsiento { get; set; }
        public bool MonCte { get; set; }
        public string CitiTipoOperacion { get; set; }
        public string CitiOpera { get; set; }
        public string Leyenda { get; set; }
        public string Leyenda1 { get; set; }
        public string Leyenda2 { get; set; }
        public string Leyenda3 { get; set; }
        public string Leyenda4 { get; set; }
        public string Leyenda5 { get; set; }
        public bool AfectaStock { get; set; }
        /// <summary>
        /// A = Anulado
        /// E = Emitido
        /// </summary>
        public string Estado { get; set; }
        /// <summary>
        /// A = Anulado
        /// E = Emitido pendiente de asignación
        /// C = Comprometido con pedidos
        /// S = Facturado
        /// </summary>
        public string EstadoStock { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporeBonificado { get; set; }
        public decimal ImporteEx { get; set; }
        public decimal ImporteFl { get; set; }
        public decimal ImporteGravado { get; set; }
        public decimal ImporteIN { get; set; }
        public decimal ImporteIVA { get; set; }

        public decimal Unidades { get; set; }

        public string CodigoClasificacion { get; set; }

        public string TCOMP_IN_V { get; set; }
        public int NCOMP_IN_V { get; set; }
        public string TipoVendedor { get; set; }
        public string TermianlIngreso { get; set; }
        public string UsuarioIngreso { get; set; }
        public int IdMotivoNotaCredito { get; set; }
        public int IdDireccionEntrega { get; set; }

        /// <summary>
        /// Maps property names (keys) to column names (values). A new dictionary is built on every
        /// call, so a caller may add or remove entries without affecting later calls.
        /// Dictionary.Add throws ArgumentException on a repeated key, so each property can appear
        /// only once. Properties with no entry, such as the amounts, Estado, EstadoStock or
        /// Leyenda, are not part of this map.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Talonario", "TALONARIO");
            dic.Add("Tipo", "COD_COMPROBANTE");
            dic.Add("Numero", "NUM_COMPROBANTE");
            dic.Add("Cotizacion", "COTIZACION");
            dic.Add("CondicionVta", "COND_VTA");
            dic.Add("Fecha", "FECHA");
            // The whole Cliente object maps to a single column.
            dic.Add("Cliente", "COD_CLIENTE");
            dic.Add("BonificacionCliente", "BONIF_CLIENTE");
            dic.Add("CodigoVendedor", "COD_VENDEDOR");
            dic.Add("Deposito", "COD_DEPOSITO");
            dic.Add("ListaPrecio", "LISTA_PRECIOS");
            dic.Add("GeneraAsiento", "ASIENTO");
            dic.Add("ModeloAsiento", "MODELO_ASIEN");
            dic.Add("MonCte", "MON_CTE");
            dic.Add("CitiTipoOperacion", "TIPO_OPERACION_CITI");
            dic.Add("CitiOpera", "COMP_DATOS_CITI");
            dic.Add("Leyenda1", "LEYENDA_DEFECTO1");
            dic.Add("Leyenda2", "LEYENDA_DEFECTO2");
            dic.Add("Leyenda3", "LEYENDA_DEFECTO3");
            dic.Add("Leyenda4", "LEYENDA_DEFECTO4");
            dic.Add("Leyenda5", "LEYENDA_DEFECTO5");

            return dic;
        }

        /// <summary>
        /// Implementación de la interface IEquatable. Compara si <paramref name="other"/> <b>es igual</b>
        /// que <c>this</c>
        /// </summary>
        /// <param name="other">Es el otro <see cref="EncabezadoNCV"/> con el cual se comparara</param>
        /// <returns><b>true</b> si ambos son iguales; de lo contrario, retorna un
        /// valor de <b>false</b>.</returns>
        public bool Equals(EncabezadoNCV other)
        {
            // Identity is Tipo plus Numero only. Two headers with the same type and number but a
            // different Talonario, Fecha or amounts count as equal. String == is ordinal and
            // case-sensitive, and two nulls are equal.
            return CompararCon(other, o => Tipo == o.Tipo && Numero == o.Numero);
        }
    }
}
