/*
 * Maps table dbo.CZAP14 to a planned operation of an OT, holding its sequence, start and end,
 * preparation and work times, and a note. Besides the Entity Framework attributes, it supplies a
 * property-to-column dictionary for the import base class. Equality goes through the base
 * CompararCon helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.IYD;

namespace CAPATAZ.Modelo.PCP
{
    [Table("dbo.CZAP14"), ClassInterface(ClassInterfaceType.None)]
    public class OperacionPlaneadaOT : EntidadImportable<OperacionPlaneadaOT>, IEquatable<OperacionPlaneadaOT>
    {
        public OperacionPlaneadaOT()
        {
            // Matches the table named in the Table attribute, without the dbo schema.
            NomTablaVista = "CZAP14";
        }

        public virtual int Id { get; set; }

        [Column("id_ap10"), ForeignKey("OT"), Browsable(false)]
        public int OTId { get; set; }

        [Required]
        public virtual OT OT { get; set; }

        public virtual short Orden { get; set; }

        public virtual Operacion Operacion { get; set; }

        public virtual Maquina Maquina { get; set; }

        public virtual DateTime Inicio { get; set; }

        public virtual DateTime Fin { get; set; }

        public virtual int SegPrepMaq { get; set; }

        public virtual int SegTrabMaq { get; set; }

        public virtual int SegPrepMO { get; set; }

        public virtual int SegTrabMO { get; set; }

        public virtual string Observacion { get; set; }


        /// <summary>
        /// Each call builds a new dictionary; null values mark properties with no direct column,
        /// and both Id and Orden read reng_ope.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper() =>
            new Dictionary<string, string>
            {
                {nameof(Id), "reng_ope"},
                {"Ot", null},
                {nameof(Orden), "reng_ope"},
                {nameof(Operacion), null},
                {nameof(Maquina), null},
                {nameof(Inicio), "fecha_ini"},
                {nameof(Fin), "fecha_fin"},
                {nameof(SegPrepMaq), "t_prepmaq"},
                {nameof(SegTrabMaq), "t_maquin"},
                {nameof(SegPrepMO), "t_prepmo"},
                {nameof(SegTrabMO), "t_standa"},
                {nameof(Observacion), "observacio"},
            };

        #region Métodos

        /// <summary>
        /// Instances match when their OTs share Comp and Numero and their Ids are equal; if both
        /// OTs are null, both sides give null, so only Id decides.
        /// </summary>
        public bool Equals(OperacionPlaneadaOT other) => CompararCon(other, o => OT?.Comp == o.OT?.Comp &&
                                                         OT?.Numero == o.OT?.Numero &&
                                                         Id == o.Id);

        #endregion
    }
}
