using System;
using System.Collections.Generic;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo {

  #region Class ContenidoRedSocialDeProcesoCz
  /// <remarks>
  /// <code>
  /// Attr(T/C) -Descripcion- SqlType(Largo)
  /// Id(C) -- Calculados
  /// </code>
  /// </remarks>
  public class ContenidoRedSocialDeProcesoCz : EntidadPOCO, IEquatable<ContenidoRedSocialDeProcesoCz> {

    #region Propiedades...
    /// <summary>
    /// Identificador orders the identifying parts: Id first, then CodigoProceso, then
    /// ContenidoRedSocial.
    /// </summary>
    [AutoNumérico()]
    [Identificador(0)]
    public int Id { get; set; }

    [Identificador(1)]
    public string CodigoProceso { get; set; }

    public string NombreContenido { get; set; }

    public int Orden { get; set; }

    /// <summary>
    /// GetDicMapper maps this property to the tipo_conte column.
    /// </summary>
    [Identificador(2)]
    public ContenidoRedSocial ContenidoRedSocial { get; set; }

    public string Url { get; set; }
    #endregion

    #region Metodos internos...
    /// <summary>
    /// El diccionario tiene como key los nombres de las Pp. a mapear,
    /// como Value el nombre de la Columnade la BD, donde se persiste, estos nombres de las Pp. deben coincidir con lo escrito en
    /// Pp. en DataListDeTransacciones. Cada Pp. aquí mapeada será utilizada para cargar:
    /// - El DataItemsFilter.
    /// - Los SqlParameters del Query.
    /// Por lo tanto cada Pp aquí referenciada debe estar en  los parametros de query, entre parentesis.
    /// Por Ejemplo: " SELECT ... WHERE (@FechaInsertSinHora IS NULL OR TH.insert_date = @FechaInsertSinHora) " +
    /// </summary>
    protected internal static Dictionary<string, string> GetDicMapper() => new Dictionary<string, string> {
            {nameof(Id), "id"},
            {nameof(CodigoProceso), "cod_proce"},
            {nameof(Orden), "orden"},
            { nameof(NombreContenido), "nom_conte" },
            { nameof(ContenidoRedSocial), "tipo_conte" },
            { nameof(Url), "url" },
        };

    #endregion


    #region Metodos Virtuales...
    
    #region Metodos IEquatable...
    /// <summary>
    /// Equality uses only Id, not the other Identificador parts. Two unsaved instances, both with
    /// Id 0, compare equal.
    /// </summary>
    public bool Equals(ContenidoRedSocialDeProcesoCz other) => CompararCon(other, o => this.Id == o.Id);
    #endregion Metodos IEquatable...

    #endregion Metodos Virtuales...
  } //class
  #endregion

}
