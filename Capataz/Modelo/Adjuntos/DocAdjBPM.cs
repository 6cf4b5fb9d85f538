using System.Data;

namespace CAPATAZ.Modelo.Adjuntos
{
  /// <summary>Documento adjunto a un ticket de BPM.</summary>
  public class DocAdjBPM : DocAdj
  {
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.Ticket; }
    /// <summary>
    /// Ticket documents use their own table and a single integer key.
    /// </summary>
    public override string GetNombreTabla() { return "CZDOCADJ_TK"; }//tabla excluyente para docs de tickets!
    public override string GetCSVCamposClave() { return "ID"; }
    public override string GetCSVTiposDeClave() { return "integer"; }

    /// <summary>
    /// Uses the base row constructor, so id_doc and es_carpeta are optional here.
    /// </summary>
    public DocAdjBPM(DataRow drDocumento) : base(drDocumento) { }
  }
}
