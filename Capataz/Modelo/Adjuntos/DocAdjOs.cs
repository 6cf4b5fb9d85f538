/*
 * Represents a document attached to service orders. It uses table CZDOCADJ_OT with keys T_COMP and
 * N_OF as strings, and GetTipoEnti returns OrdenDeServicio to separate it from the other order
 * documents in that table. Passing order rows builds one OSParaDocAdj per row, exposed through
 * ots, before id_doc and the optional es_carpeta are read.
 */
using System.Collections.Generic; using System.Data; using CAPATAZ.Modelo;
namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjOs:DocAdj
  {
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.OrdenDeServicio; }
    public override string GetNombreTabla() { return "CZDOCADJ_OT"; }//tabla excluyente para docs de Ordenes!
    public override string GetCSVCamposClave() { return "T_COMP, N_OF"; }
    public override string GetCSVTiposDeClave() { return "string, string"; }
    private List<OSParaDocAdj> _colOss = new List<OSParaDocAdj>();

    public DocAdjOs() { }

    public DocAdjOs(DataRow drDocumento):base(drDocumento["nombre_doc"].ToString()) 
      { 
        _idDoc = drDocumento["id_doc"].ToString();
        // A missing es_carpeta column leaves the inherited flag untouched. A column that is
        // present but DBNull makes the bool cast throw.
        if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta =  (bool)drDocumento["es_carpeta"];
      }

    public DocAdjOs(DataRow drDocumento, DataRow[] drOts):base(drDocumento["nombre_doc"].ToString())
    {
      foreach (DataRow dr in drOts) { _colOss.Add(new OSParaDocAdj(dr)); }
      _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public List<OSParaDocAdj> ots
    { get { return _colOss; } }
    
  }//class DocAdjOs
}
