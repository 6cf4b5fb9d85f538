/*
 * Software version made of major and minor bytes, printed as major.minor with a two-digit minor
 * and ordered by a decimal built from both parts.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using Margarita.Modelo.Base;

namespace Margarita.Modelo
{
    public class VersionSoft : BaseEF, IComparable<VersionSoft>
    {
        public VersionSoft(byte principal, byte secundaria)
        {
            Principal = principal;
            Secundaria = secundaria;
        }

        [Range(2, 99)]
        public byte Principal { get; set; }

        [Range(1, 4)]
        public byte Secundaria { get; set; }

        /// <summary>
        /// The minor part is zero-padded: Principal 5 with Secundaria 2 prints "5.02".
        /// </summary>
        public override string ToString() => $"{Principal}.{Secundaria:00}";


        /// <summary>
        /// The minor part counts as hundredths, so 3.02 becomes 3.02m and 4.01 becomes 4.01m;
        /// ordering is by major, then minor.
        /// </summary>
        private decimal Numero => Principal + ((decimal)Secundaria / 100);

        /// <summary>
        /// Returns -1 when other is higher, 0 when equal and 1 otherwise; comparing 4.01 with 4.03
        /// gives -1.
        /// </summary>
        public int CompareTo(VersionSoft other)
        {
            return other.Numero > Numero
                ? -1
                : other.Numero == Numero
                    ? 0
                    : 1;
        }
    }
}
