/*
 * Picking voucher header tagged Recolectar; its typed equality repeats the base rule of Tipo plus
 * Numero.
 */
using CAPATAZ.Modelo.STK;
using System;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.UBI
{
    public class Picking : ComprobanteDeUbi, IEquatable<Picking>
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Recolectar;

        public bool Equals(Picking other) => CompararCon(other,
            o => Tipo == o.Tipo && Numero == o.Numero);
    }
}
