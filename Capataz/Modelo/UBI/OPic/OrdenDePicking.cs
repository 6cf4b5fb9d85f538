/*
 * Holds a picking order as an Entity Framework entity. Each order belongs to a Talonario, has a
 * Numero, a Fecha, a Deposito, a free-text Observacion and a set of RenglonDeOrdenDePicking lines.
 * The workflow state kept by BaseEntityWf is exposed through IWorkFleable<OrdenDePicking> by
 * explicit properties that cast between the base state type and the typed one. Two orders count as
 * equal when they share talonario id and number.
 */
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.WF;
using CAPATAZ.Modelo.STK;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Attributes;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Asignacion;

namespace CAPATAZ.Modelo.UBI.OPic
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OrdenDePicking : BaseEntityWf, IEquatable<OrdenDePicking>, IWorkFleable<OrdenDePicking>, IAsignable<OrdenDePicking>
    {
        [Browsable(false), ForeignKey("Talonario")] 
        public int IdTalonario { get; set; } 

        [RotuloId(1), Required] 
        public virtual TalonarioDeOrdenesDePicking Talonario { get; set; }

        [Required]
        [RotuloId(2)]
        public int Numero { get; set; }

        [Required] public DateTime Fecha { get; set; }

        [Column("Deposito_Codigo"), ForeignKey("Deposito"), Browsable(false)] 
        public string CodigoDeposito { get; set; }

        [Required] 
        public virtual Deposito Deposito { get; set; }
        
        [MaxLength(4000), Required(AllowEmptyStrings = true)] 
        public string Observacion { get; set; }

        /// <summary>
        /// The getter casts the inherited Estado to the typed state. The setter goes through
        /// EstadoWf&lt;EntidadWf&gt; and then EstadoWfEf, so the value is stored in the base
        /// class's Estado.
        /// </summary>
        EstadoWf<OrdenDePicking> IWorkFleable<OrdenDePicking>.Estado
        {
            get
            {
                return (EstadoWf<OrdenDePicking>)Estado;
            }
            set
            {
                Estado = (EstadoWfEf)(EstadoWf<EntidadWf>)value;
            }
        }

        /// <summary>
        /// Works the same way as Estado, applied to the inherited EstadoPrevio.
        /// </summary>
        EstadoWf<OrdenDePicking> IWorkFleable<OrdenDePicking>.EstadoPrevio
        {
            get
            {
                return (EstadoWf<OrdenDePicking>)EstadoPrevio;
            }
            set
            {
                EstadoPrevio = (EstadoWfEf)(EstadoWf<EntidadWf>)value;
            }
        }

        /// <summary>
        /// Only IdTalonario and Numero are compared, so two orders with the same talonario and
        /// number are equal even if their date or deposit differ.
        /// </summary>
        public bool Equals(OrdenDePicking other) => CompararCon(other, o => IdTalonario == o.IdTalonario &&
                                                                           Numero == o.Numero);
        /// <summary>
        /// InverseProperty pairs this collection with the OrdenDePicking navigation on each line.
        /// JsonIgnore keeps the lines out of Newtonsoft output, and the HashSet initializer means a
        /// new order starts with an empty set, not null.
        /// </summary>
        [JsonIgnore, InverseProperty("OrdenDePicking")]
        public virtual ICollection<RenglonDeOrdenDePicking> RenglonesBase { get; set; } = new HashSet<RenglonDeOrdenDePicking>();
    }
}
