/*
 * Describes a serial number bound to an article, a depot and a Partida, with the table or view
 * name STA06 assigned in the constructor. The three code properties share the same ColumnaDb
 * string and carry separate EF Column names, foreign keys and Browsable(false). Numero, the
 * descriptions and the comment map to named columns with length limits.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Infraestructura;
using CAPATAZ.Modelo.CAL;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class Serie : BaseEntityTg, IEquatable<Serie>
    {
        public Serie() : base()
        {
            // Assigned in the constructor so that every instance built through it carries STA06 as
            // its NomTablaVista.
            this.NomTablaVista = "STA06";
        }

        /// <summary>
        /// La usaremos en la asociación qe no se ve. 
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Column("Partida_Numero")]
        [ForeignKey("Partida")]
        [Browsable(false)]    
        public string NumeroPartida { get; set; } = "";

        /// <summary>
        /// Numero is the required identifier at position 1, up to 30 characters. Together with
        /// CodigoArticulo and CodigoDeposito it forms the equality key.
        /// </summary>
        [ColumnaDb("n_serie")]
        [Identificador(posicionId: 1)]
        [RotuloId(posicion: 1)]
        [Required, MaxLength(30)]
        public string Numero
        {
            get;
            set;
        }

        [ColumnaDb("desc1"), MaxLength(25)]
        public string Descripcion1
        {
            get;
            set;
        }

        [ColumnaDb("desc2"), MaxLength(25)]
        public string Descripcion2
        {
            get;
            set;
        }

        [ColumnaDb("comentario"), MaxLength(25)]
        public string Comentario
        {
            get;
            set;
        }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Required]
        [Column("Deposito_Codigo")]
        [ForeignKey("Deposito")]
        [Browsable(false)]      
        public string CodigoDeposito { get; set; }

        [RotuloId(posicion: 4)]
        public virtual Deposito Deposito
        {
            get;
            set;
        }


        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Required]
        [Column("Articulo_Codigo")]
        [ForeignKey("Articulo")]
        [Browsable(false)]
        public string CodigoArticulo { get; set; }

        [RotuloId(posicion: 2)]
        public virtual Articulo Articulo
        {
            get;
            set;
        }

        [RotuloId(posicion: 3)]
        public virtual Partida Partida
        {
            get;
            set;
        }

        /// <summary>
        /// Not mapped and not initialised, so Muestras is null until something assigns it.
        /// </summary>
        [NotMapped]
        public List<Muestra> Muestras { get; set; }

        /// <summary>
        /// NumeroPartida is not compared, so the same serial number under two different partidas
        /// compares equal when the article and depot codes match. The descriptions, comment and
        /// Muestras are ignored too.
        /// </summary>
        public bool Equals(Serie other) =>
            CompararCon(other, o =>
                Numero == o.Numero && CodigoArticulo == o.CodigoArticulo && CodigoDeposito == o.CodigoDeposito);
    }

}
