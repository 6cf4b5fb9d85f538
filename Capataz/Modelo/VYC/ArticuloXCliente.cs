namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class ArticuloxCliente : EntidadPOCO, IEquatable< ArticuloxCliente >
    {
        public string CodigoArticulo { get; set; }
        public string CodigoCliente { get; set; }
        public decimal PorcentajeBonificacion { get; set; }

        /// <summary>
        /// Keys are property names and values are column names. A new dictionary is built on every
        /// call, so callers can change their copy without affecting others.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper()
        {
            Dictionary<string, string> resp = new Dictionary<string, string>();
            resp.Add("CodigoArticulo", "cod_articu");
            resp.Add("CodigoCliente", "cod_client");
            resp.Add("PorcentajeBonificacion", "bonif");

            return resp;
        }

        /// <summary>
        /// Implementación de la interface IEquatable. Compara si <paramref name="other"/> <b>es igual</b>
        /// que <c>this</c>
        /// </summary>
        /// <param name="other">Es el otro <see cref="ArticuloxCliente"/> con el cual se comparara</param>
        /// <returns><b>true</b> si ambos son iguales; de lo contrario, retorna un
        /// valor de <b>false</b>.</returns>
        public bool Equals(ArticuloxCliente other)
        {
            // Equality rests only on the article and client codes. Two entries for the same pair
            // with different bonus percentages count as equal.
            return CodigoArticulo == other.CodigoArticulo && CodigoCliente == other.CodigoCliente;
        }
    }
}
