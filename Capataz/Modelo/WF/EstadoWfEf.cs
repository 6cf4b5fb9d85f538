using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using CAPATAZ.Modelo.UBI.OPic;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.WF
{
   /// <summary>
   /// Estado de un WorkFlow para utilizar con EF y EF6
   /// </summary>
   /// <remarks>
   /// No es estrictamente necesario pasarle el EntityFramework porque la relación EF no es bidireccional. 
   /// </remarks>
   [ComVisible(false)]
   [Table("dbo.CZWF_ESTADOS")]
   public class EstadoWfEf : EstadoWf<EntidadWf>, IBaseEntityCz
   {
      /// <summary>
      /// Backing field for EventosPermitidos. Its setter also refreshes the base EventosPosibles.
      /// </summary>
      private ICollection<EventosAplicablesAEstados> eventosPermitidos;

      /// <summary>
      /// Este es el código que te indica a qué entidad del modelo real pertenece
      /// </summary>
      /// <remarks>
      /// Cada entidad específica se va a inicializar con su estado real, y sus eventos que vienen a continuación.
      /// </remarks>
      [Column("tipo_enti")]
      [MaxLength(5)]
      [Required]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public string CodEntidad { get; set; }

      /// <summary>
      /// la description del tipo de estado
      /// </summary>
      [Column("tipo_est")]
      [MaxLength(3)]
      public string DescriptionTipo { get; set; }

      /// <summary>
      /// Dataannotation NotMappedAttribute
      /// </summary>
      [NotMapped]
      public override TiposDeEstadosDeWf Tipo { get => DescriptionTipo.GetEnumValue<TiposDeEstadosDeWf>(); set => DescriptionTipo = value.GetDescription(); }

      /// <summary>
      /// Dataannotation NotMappedAttribute
      /// </summary>
      [NotMapped]
      public virtual IReadOnlyCollection<EventoWfEf> EventosPosibles
      {
         get => this.EventosPermitidos == null ? null : (from eae in this.EventosPermitidos where eae.EventoPosible != null select (new Func<EventoWfEf>(() => { var evento = eae.EventoPosible;
             evento.IdEventosAplicablesAEstados = eae.Id; return evento; }).Invoke())).ToList();         
      }

      /// <summary>
      /// Dataannotation JsonIgnoreAttribute         
      /// </summary>
      /// <value>
      /// The eventos permitidos.
      /// </value>
      [JsonIgnore]
      public virtual ICollection<EventosAplicablesAEstados> EventosPermitidos
      {
         get
         {
            return this.eventosPermitidos;
         }
         // Setting the links also replaces base.EventosPosibles with their events, which keeps
         // both views in step. The value must not be null, because the query over it throws
         // ArgumentNullException.
         set
         {
            this.eventosPermitidos = value;
            base.EventosPosibles = (from eae in this.eventosPermitidos select (EventoWf<EntidadWf>)eae.EventoPosible).ToList();
         }
      }

      /// <summary>
      /// Construye una instancia
      /// </summary>
      public EstadoWfEf() : base() {
         // The field is always null when the constructor runs, so every new instance starts with
         // an empty set and an empty base event list. Object initializers run after this point.
         if (this.EventosPermitidos == null)
         {
            this.EventosPermitidos = new HashSet<EventosAplicablesAEstados>();
         }
      }

      /// <summary>
      /// Builds a stored state from the state of one specific entity type. WorkFlow is shared by
      /// reference, not copied. Tipo is set after DescriptionTipo and rewrites it with the same
      /// text.
      /// </summary>
      public static explicit operator EstadoWfEf(EstadoWf<OrdenDePickingDesdePedidos> v)
      {//ver nota de abajo sobre las funciones lambda
         if (v == null)
            return null;
         else
         {
            var nuevo = new EstadoWfEf()
            {
               Id = v.Id,
               Orden = v.Orden,
               IdWorkFlow = v.IdWorkFlow,
               WorkFlow = v.WorkFlow, // le pego el mismo object!
               Codigo = v.Codigo,
               Nombre = v.Nombre,
               DescriptionTipo = v.Tipo.GetDescription(),
               Activo = v.Activo,
               Personalizado = v.Personalizado,
               Reservado = v.Reservado,
               Tipo = v.Tipo,
               NombreUsuarioModif = v.NombreUsuarioModif,
               FechaModif = v.FechaModif,
            };

            // The links are created after the initializer because each one needs nuevo, which does
            // not exist inside it yet. Assigning them through the setter also fills
            // base.EventosPosibles.
            nuevo.EventosPermitidos = (from ep in v.EventosPosibles
                                       select new EventosAplicablesAEstados(nuevo, (EventoWfEf)ep)).ToList();            
            return nuevo;
         }
      }

      /// <summary>
      /// The same conversion as above, for another entity type. A change to one of these copies has
      /// to be repeated in the other two and in FromEstadoWfEntidadEf.
      /// </summary>
      public static explicit operator EstadoWfEf(EstadoWf<OrdenDePickingDesdeOTs> v)
      {
         if (v == null)
            return null;
         else
         {
            var nuevo = new EstadoWfEf()
            {
               Id = v.Id,
               Orden = v.Orden,
               IdWorkFlow = v.IdWorkFlow,
               WorkFlow = v.WorkFlow, // le pego el mismo object!
               Codigo = v.Codigo,
               Nombre = v.Nombre,
               DescriptionTipo = v.Tipo.GetDescription(),
               Activo = v.Activo,
               Personalizado = v.Personalizado,
               Reservado = v.Reservado,
               Tipo = v.Tipo,
               NombreUsuarioModif = v.NombreUsuarioModif,
               FechaModif = v.FechaModif,
            };

            nuevo.EventosPermitidos = (from ep in v.EventosPosibles
                                       select new EventosAplicablesAEstados(nuevo, (EventoWfEf)ep)).ToList();
            return nuevo;
         }
      }



      public static explicit operator EstadoWfEf(EstadoWf<IYD.Proyectos.VersionDeProyecto> v)
      {
         if (v == null)
            return null;
         else
         {
            var nuevo = new EstadoWfEf()
            {
               Id = v.Id,
               Orden = v.Orden,
               IdWorkFlow = v.IdWorkFlow,
               WorkFlow = v.WorkFlow, // le pego el mismo object!
               Codigo = v.Codigo,
               Nombre = v.Nombre,
               DescriptionTipo = v.Tipo.GetDescription(),
               Activo = v.Activo,
               Personalizado = v.Personalizado,
               Reservado = v.Reservado,
               Tipo = v.Tipo,
               NombreUsuarioModif = v.NombreUsuarioModif,
               FechaModif = v.FechaModif,
            };

            nuevo.EventosPermitidos = (from ep in v.EventosPosibles
                                       select new EventosAplicablesAEstados(nuevo, (EventoWfEf)ep)).ToList();
            return nuevo;
         }
      }


      /// <summary>
      /// hace cast a una EntidadWf a una entidad específica. Acá las funciones lambdas me las saca de encima el compilador
      /// perdiendo así la referencia de this, por lo que hay que tener cuidado. Asi engancha en el primer constructor que se le 
      /// pueda aplicar
      /// </summary>
      /// <param name="v"></param>
      /// <returns></returns>
      public static EstadoWfEf FromEstadoWfEntidadEf(EstadoWf<EntidadWf> v)
      {
         // Null in, null out. An input that is already an EstadoWfEf is returned as the same
         // instance, not a copy, so changes to the result also change the input.
         if (v == null)
            return null;
         else if (v is EstadoWfEf)
            return v as EstadoWfEf;
         else
         {            
            var nuevo = new EstadoWfEf
            {
               Id = v.Id,
               Orden = v.Orden,
               IdWorkFlow = v.IdWorkFlow,
               WorkFlow = v.WorkFlow, // le pego el mismo object!
               Codigo = v.Codigo,
               Nombre = v.Nombre,
               DescriptionTipo = v.Tipo.GetDescription(),
               Activo = v.Activo,
               Personalizado = v.Personalizado,
               Reservado = v.Reservado,
               Tipo = v.Tipo,
               NombreUsuarioModif = v.NombreUsuarioModif,
               FechaModif = v.FechaModif,
            };

            // v is typed as EstadoWf<EntidadWf>, so this reads the base EventosPosibles. Each
            // event goes through FromEventoWfEntidadEf rather than a direct cast.
            nuevo.EventosPermitidos = (from ep in v.EventosPosibles
                                       select new EventosAplicablesAEstados(nuevo, EventoWfEf.FromEventoWfEntidadEf(ep))).ToList();
                        
            return nuevo;
         }      
      }

      /// <summary>
      /// Dataannotation manda Insertado al field Fyh_ins - DatabaseGeneratedOption Computed
      /// </summary>
      [Column("fyh_ins")]
      [Required]
      [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Computed)]
      [Browsable(false)]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public DateTime Insertado { get; set; }

      /// <summary>
      /// Dataannotation manda UsuarioInserto al field usu_ins
      /// </summary>
      [Column("usu_ins")]
      [Required]
      [MaxLength(40)]
      [Browsable(false)]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public string UsuarioInserto { get; set; }

      /// <summary>
      /// Dataannotation  manda FillerDecimal al field filler2
      /// </summary>
      [Column("filler2")]
      [Browsable(false)]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public decimal FillerDecimal { get; set; }

      /// <summary>
      /// Dataannotation manda FillerString al field filler1
      /// </summary>
      [Column("filler1")]
      [MaxLength(20)]
      [Browsable(false)]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public string FillerString { get; set; }


      /// <summary>
      /// Hides the inherited TimeStamp with this class's own row-version property.
      /// </summary>
      [Timestamp]
      [Browsable(false)]
      [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
      public byte[] TimeStamp { get; set; }      

      
   }
}
