/*
 * Models one reading step of a stock-transaction capture: what content it reads, its place in the
 * capture's order, how it is entered, and its display name and color. The name and the default
 * color both come from the Contenido flags. The code walks the enum values that Enum.GetValues
 * returns, leaving out the lowest one. Descripcion falls back to that name, and NroColor caches
 * the color once it has been derived. EsPrimera and EsUltima compare Orden against the sibling
 * readings reached through CapturaTStk.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.DAQ;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK.Transaccion
{
    [ClassInterface(ClassInterfaceType.None)]
    public class LecturaDeTStk : BaseEntityCz, ILectura, IEquatable<LecturaDeTStk>, IHasData
    {
        [Required]
        public virtual PlantillaDeLectura PlantillaDeLectura { get; set; }
        [MaxLength(80)]
        public string Descripcion
        {
            get
            {
                // An empty or whitespace description is overwritten with the name derived from
                // Contenido. Later reads return that stored text even if Contenido changes
                // afterwards.
                if (String.IsNullOrWhiteSpace(descripcion))
                    descripcion = this.Nombre;
                return descripcion;
            }
            set { descripcion = value; }
        }
        public Contenido Contenido { get; set; }
        [Required]
        [Browsable(false)]
        [ForeignKey("CapturaTStk")]
        public int IdCaptura { get; set; }
        [Required]
        public virtual CapturaDeTStk CapturaTStk { get; set; }
        public virtual ICollection<MapeoDeLectura> Mapeos { get; set; } = new HashSet<MapeoDeLectura>();
        //---------------- i m p l e m e n t a c i ó n   I c a p t u r a --------------
        public ICaptura Captura => this.CapturaTStk;
        //----------------- i m p l e m e n t a c i ó n    I D i s e ñ a b l e ---------------
        public string Nombre => GetNombreFromContenido(this.Contenido);
        public int Orden { get; set; }
        //no mapea en SQL
        public System.Drawing.Color Color => System.Drawing.Color.FromArgb(this.NroColor);
        //no mapea
        public bool EsUltima => !this.CapturaTStk?.LecturasTStk?.Any(l => l.Orden > this.Orden) ?? false;
        //no mapea
        public bool EsPrimera => !this.CapturaTStk?.LecturasTStk?.Any(l => l.Orden < this.Orden) ?? false;

        private string descripcion;

        private static string GetNombreFromContenido(Contenido tipoContenido)
        {
            var result = "";
            var values = Enum.GetValues(typeof(Contenido)) as Contenido[];
            // Skip(1) drops the lowest value returned by Enum.GetValues, so a Contenido holding
            // only that value yields an empty name. Each other set flag appends its words followed
            // by " - ".
            foreach (var e in values.Skip(1))
            {
                if (tipoContenido.HasFlag(e))
                    result += $"{ e.ToString().PascalToWords(true) } - ";
            }
            // TrimEnd works on a set of characters, not a suffix, so it strips all trailing spaces
            // and hyphens. For example, "A - B - " becomes "A - B".
            return result.TrimEnd(" - ".ToCharArray());
        }

        public int NroColor 
        {
            get
            {
                // Zero means the color has not been computed yet. The first read derives it from
                // Contenido and caches its ARGB value. If the derived color is itself ARGB 0
                // because no flag matched, it is derived again on every read.
                if (nroColor == 0)
                    this.nroColor = GetColorFromContenido(this.Contenido).ToArgb();
                return this.nroColor;
            }
            set => this.nroColor = value; 
        }

        private int nroColor;

        private static System.Drawing.Color GetColorFromContenido(Contenido tipoContenido)
        {
            var result = System.Drawing.Color.FromArgb(0);
            var values = Enum.GetValues(typeof(Contenido)) as Contenido[];
            // Only the first matching flag decides the color: its description text is parsed as a
            // KnownColor name. With no match the result stays ARGB 0.
            foreach (var e in values.Skip(1))
            {
                if (tipoContenido.HasFlag(e))
                {
                    KnownColor knownColor = e.GetDescription().GetEnumValueFromName<KnownColor>();
                    result = knownColor.GetColor();
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Two readings are equal when they share IdCaptura and Orden. Contenido, Descripcion and
        /// ModoDeInput play no part.
        /// </summary>
        public bool Equals(LecturaDeTStk other) => CompararCon(other, o => IdCaptura == o.IdCaptura && Orden == o.Orden);
        public ModoDeInput ModoDeInput { get; set; }
        public bool LecturaUnica { get; set; }
    }
}
