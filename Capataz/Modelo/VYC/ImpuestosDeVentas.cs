namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using System;
    using System.Collections.Generic;

    public class AlicuotaImpuestosDeVentas : EntidadPOCO, IEquatable<AlicuotaImpuestosDeVentas>
    {
        [Identificador]
        public int Codigo { get; set; }
        public string Descripcion { get; set; } = "";
        public decimal Importe { get; set; }
        public decimal Porcentaje { get; set; }

        /// <summary>
        /// Keys are property names and values are column names. A new dictionary is returned on
        /// every call.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Codigo", "cod_alicuo");
            dic.Add("Descripcion", "descripcio");
            dic.Add("Importe", "importe");
            dic.Add("Porcentaje", "porcentaje");

            return dic;
        }

        /// <summary>
        /// Implementación de la interface IEquatable. Compara si <paramref name="other"/> <b>es igual</b>
        /// que <c>this</c>
        /// </summary>
        /// <param name="other">Es el otro <see cref="AlicuotaImpuestosDeVentas"/> con el cual se comparara</param>
        /// <returns><b>true</b> si ambos son iguales; de lo contrario, retorna un
        /// valor de <b>false</b>.</returns>
        public bool Equals(AlicuotaImpuestosDeVentas other)
        {
            // Only Codigo is compared. Description, amount and percentage may differ between equal
            // rates.
            return Codigo == other.Codigo;
        }
    }
}
