/*
 * Represents a document attached to lots, kept in CZDOCADJ_PART under the string key N_PARTIDA,
 * with the inheritance column here_en_cp. Both constructors check for each optional column,
 * including id_doc, so a row lacking one leaves the matching value unset instead of throwing. Only
 * nombre_doc is read unchecked. Passing lot rows also builds one PartidaParaDocAdj per row, listed
 * by partidas.
 */
using System.Collections.Generic; using System.Data; using CAPATAZ.Modelo;
namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjPart:DocAdj
  {
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.Partida; }//para obtenerlo de facil en sistema!
    public override string GetNombreTabla() { return "CZDOCADJ_PART"; }//tabla excluyente para docs de Partidas!
    public override string GetCSVCamposClave() { return "N_PARTIDA"; }
    public override string GetCSVCamposHerencia() { return "here_en_cp"; }
    public override string GetCSVTiposDeClave() { return "string"; }
    private List<PartidaParaDocAdj> c_colPartidas = new List<PartidaParaDocAdj>();
    /// <summary>
    /// Empty by default; it holds the raw here_en_cp text when that column is present.
    /// </summary>
    private string c_heredaCP = "";
    public DocAdjPart() { }

    public DocAdjPart(DataRow drDocumento):base(drDocumento["nombre_doc"].ToString()) 
    {
      if (drDocumento.Table.Columns.Contains("id_doc")) _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("here_en_cp")) c_heredaCP = drDocumento["here_en_cp"].ToString(); 
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }
    
    public DocAdjPart(DataRow drDocumento, DataRow[] drPartidas):base(drDocumento["nombre_doc"].ToString())
    {
      // Each lot row goes through the single-row PartidaParaDocAdj constructor, so the nested lots
      // carry no documents.
      foreach (DataRow dr in drPartidas) c_colPartidas.Add(new PartidaParaDocAdj(dr));
      if (drDocumento.Table.Columns.Contains("id_doc")) _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("here_en_cp")) c_heredaCP = drDocumento["here_en_cp"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public List<PartidaParaDocAdj> partidas
    { get { return c_colPartidas; } }

    public string here_en_cp
    { get { return c_heredaCP; } }
    
  }//class DocAdjPart
}
