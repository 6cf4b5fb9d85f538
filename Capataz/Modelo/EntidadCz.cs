using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.WF;
using JetBrains.Annotations;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo
{
    /// <summary>
    /// Cada instancia de esta entidad, definirá un comportamiento (vertical) de CapatazTabletSln.Forms.
    /// <br/>
    /// CsCzId <br/>
    /// AutoNum ventana  <br/>
    /// CsCzCodigo -Descripción-, Comparar c/ modulo vertical, Key del diccionario.<br/>
    /// CsCzNombre -Nombre C/ modulo vertical   <br/>
    /// CsCzModulo -Codigo del Módulo vertical al que refiere.<br/>
    /// CsCzVariables -Definición de las variables de la Entidad, separadas por comas.<br/>
    /// CsCzClase -Clase, Sin espacios a los lados. <br/>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZENTIDADES")]
    public class EntidadCz : BaseEntityCz, IEquatable<EntidadCz> {

        #region Métodos virtuales...

        /// <summary>
        /// Obtiene el nomTabla con el method SP.
        /// </summary>
        /// <returns>
        /// Retorna el nombre de la tabla de la BD, donde se persistirán los datos de esta entidad.
        /// </returns>
        public string GetNomTablaVista() => "CZENTIDADES"; 
        #endregion Métodos virtuales...

        #region Propiedades...
        [Identificador(0)]
        [ColumnaDb("id"), 
            AutoNumérico]
        public override int Id { get; set;}

        [RotuloId(1)]
        [Column("cod_enti"), 
            Required, MaxLength(5)]
        [ColumnaDb("cod_enti")]
        public string Codigo {get;set;}

        /// <summary>
        /// Recomputed from Codigo on every read; not persisted.
        /// </summary>
        public TiposDeEntidad Tipo => Codigo.GetEnumValue<TiposDeEntidad>();

        [RotuloId(2)]
        [Column("nom_enti"), 
            Required,
            MaxLength(60)]
        [ColumnaDb("nom_enti")]
        public string Nombre {get;set;}

        [Column("cod_modulo"),
            Required,
            MaxLength(3)]
        [ColumnaDb("cod_modulo")]
        public string DescriptionModuloCz {get;set;}

        /// <summary>
        /// A null module code yields default(ModulosCz) instead of failing.
        /// </summary>
        public ModulosCz ModuloCz =>
            DescriptionModuloCz?.GetEnumValue<ModulosCz>() ?? default(ModulosCz); 

        /// <summary>
        /// An entity whose NombreClase is "Ticket" counts as vertical whatever its module.
        /// </summary>
        public bool EsDeModuloVertical =>
            this.NombreClase == nameof(TiposDeEntidad.Ticket) ||
            this.ModuloCz == ModulosCz.Ingenieria 	||
            this.ModuloCz == ModulosCz.Stock 	||
            this.ModuloCz == ModulosCz.Ubicaciones ||
            this.ModuloCz == ModulosCz.VentasCompras;

        [Column("var_enti"), 
            Required, 
            MaxLength(100)]
        [ColumnaDb("var_enti")]
        public string VariablesAndDefinicion {get;set;}
        
        /// <summary>
        /// VariablesAndDefinicion has the form "names;definitions", and names come from the first
        /// ';' segment. "a,b;int,string" gives [a,b]. Without ';', names and definitions are the
        /// same list. "a,,b" gives [a,b], and null gives an empty array.
        /// </summary>
        public ICollection<string> NombresVariables =>
            (
                from o in VariablesAndDefinicion?.Split(';').FirstOrDefault()
                    ?.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>()
                select o
            ).ToArray();

        /// <summary>
        /// Definitions come from the last ';' segment. Unlike NombresVariables this is lazy, so the
        /// string is split again on every enumeration.
        /// </summary>
        public IEnumerable<string> DefinicionesDeVariables => 
            from o in VariablesAndDefinicion?.Split(';').LastOrDefault()
                ?.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>()
            select o;

        [Column("clase"), 
            MaxLength(100)]
        [ColumnaDb("clase")]
        public string NombreClase {get;set;}

        /// <summary>
        /// True only when the collection is non-null and has at least one workflow.
        /// </summary>
        public bool WorkFleable => 
            this.WorkFlows?.Any() == true;

        [Column("rel_wf")]
        [ColumnaDb("rel_wf")]
        public bool RelacionableAWorkflow {get;set;}

        [Column("vista_wf", TypeName = "VARCHAR(MAX)")]
        [ColumnaDb("vista_wf")]
        public string CodigoTSqlVista {get; set;}

        /// <summary>
        /// Pairs with WorkFlowCz.Entidad; starts as an empty set, not null.
        /// </summary>
        [InversePropertyAttribute("Entidad")]
        public virtual ICollection<WorkFlowCz> WorkFlows {set;get;} = new HashSet<WorkFlowCz>();

        #endregion Propiedades...

        #region Metodos IEquatable...
        /// <summary>
        /// Null and "" codes compare equal.
        /// </summary>
        public bool Equals(EntidadCz other) =>
            CompararCon(other, o => (this.Codigo ?? "") == (o.Codigo ?? ""));
        #endregion Metodos IEquatable...
    } //class
} //nameSpace CAPATAZ.Modelo
