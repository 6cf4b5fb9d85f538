/*
 * Entity Framework model of a driver row in dbo.CZCHOFERES. Each mapped property carries both an
 * EF Column name and a ColumnaDb name, so a column rename must change both. Equality is decided by
 * Codigo through the inherited CompararCon.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.PCP;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace CAPATAZ.Modelo {
    /// <summary>
    /// <code>
    /// ChoId AutoNum ventana 
    /// ChoCodigo -Descripción- Comparar c/ SipChofer
    /// ChoNombre Nombre C/ SipChofer
    /// </code>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZCHOFERES")]
    public class Chofer : BaseEntityCz, IEquatable<Chofer>{
        
        /// <summary>
        /// Stores the same table name as the Table attribute, without the dbo schema.
        /// </summary>
        public Chofer() {
            this.NomTablaVista = "CZCHOFERES";
        }

        [Key(),
            Column("id_chofer"),
            ColumnaDb("id_chofer"),
            AutoNumérico,
            Identificador]
        public override int Id {get;set;}

        [Column("cod_chofer")]
        [ColumnaDb("cod_chofer")]
        [RotuloId(1)]
        [MaxLength(6), Required]
        public string Codigo {get;set;}

        [Required]
        [Column("nom_chofer"),
            ColumnaDb("nom_chofer")]
        [MaxLength(50)]
        public string NombreApellido {get;set; } = "";

        /// <summary>
        /// These strings start as "" and allow empty values, so they pass validation while unset.
        /// NombreApellido also starts as "" but lacks AllowEmptyStrings, so it fails Required until
        /// a name is set.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [Column("doc_chofer"),
            ColumnaDb("doc_chofer")]
        [MaxLength(10)]
        public string NroDocumento {get;set; } = "";

        [Required(AllowEmptyStrings = true)]
        [Column("nro_carnet"),
            ColumnaDb("nro_carnet")]
        [MaxLength(10)]
        public string NumeroCarnet {get;set; } = "";

        /// <summary>
        /// AllowEmptyStrings does nothing on a DateTime. The value is never null, so Required
        /// always passes, and an unset date is DateTime.MinValue.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [Column("vto_carnet"),
            ColumnaDb("vto_carnet")]
        public DateTime VencimientoCarnet {get;set; }

        [Required(AllowEmptyStrings = true)]
        [Column("emi_carnet"),
            ColumnaDb("emi_carnet")]
        [MaxLength(30)]
        public string CarnetEmitidoPor {get;set; } = "";

        [Required(AllowEmptyStrings = true)]
        [Column("tel_chofer"),
            ColumnaDb("tel_chofer")]
        [MaxLength(30)]
        public string Telefono {get;set; } = "";

        /// <summary>
        /// NotMapped, so EF neither loads nor saves the policy.
        /// </summary>
        [NotMapped]
        public PolizaArt PolizaArt {get;set; }

        [Column("habilitado"),
            ColumnaDb("habilitado")]
        public bool Habilitado {get;set;}

        /// <summary>
        /// There is no initializer, so Observaciones starts as null, which Required rejects even
        /// with AllowEmptyStrings.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [Column("obs_chofer", TypeName = "varchar(MAX)"), 
            ColumnaDb("obs_chofer")]
        public string Observaciones {get;set; }

        #region Metodos IEquatable...
        public bool Equals(Chofer other) =>
            CompararCon(other, o => this.Codigo == o.Codigo);
        #endregion Metodos IEquatable...

    } //class
} //nameSpace CAPATAZ.Modelo
