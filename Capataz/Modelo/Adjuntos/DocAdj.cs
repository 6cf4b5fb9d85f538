using System.Data;

namespace CAPATAZ.Modelo.Adjuntos
{
  /// <summary>Documento adjunto a una entidad de CAPATAZ, guardado en su tabla de documentos.</summary>
  public abstract class DocAdj : DocumentoAdjunto
  {
    /// <summary>
    /// Stays "" when the row has no id_doc column.
    /// </summary>
    protected string _idDoc = "";
    protected bool _esCarpeta;

    public DocAdj() { }

    public DocAdj(string nombreDoc) : base(nombreDoc) { }

    /// <summary>Documento leído de su renglón: nombre_doc, id_doc y es_carpeta.</summary>
    protected DocAdj(DataRow drDocumento) : this(drDocumento["nombre_doc"].ToString())
    {
      // Both columns are optional, and a missing one keeps the defaults "" and false. The
      // es_carpeta cast needs a real bool, so DBNull throws InvalidCastException.
      if (drDocumento.Table.Columns.Contains("id_doc")) _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public override string GetCampoFechaIns() { return "FYH_INS"; }
    public override string GetCSVCamposHerencia() { return ""; }

    public string idDoc { get { return _idDoc; } }
    public bool esCarpeta { get { return _esCarpeta; } }
  }
}
