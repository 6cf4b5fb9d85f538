/*
 * Represents a document attached to maintenance orders. It shares table CZDOCADJ_OT and the two
 * string keys T_COMP, N_OF with the other order document types, so GetTipoEnti is what tells them
 * apart. The one-row constructor reads id_doc and the optional es_carpeta. The two-argument
 * constructor also wraps each order row in an OMParaDocAdj, listed by ots.
 */
using System.Collections.Generic; using System.Data; using CAPATAZ.Modelo;
namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjOm:DocAdj
  {
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.OrdenDeMantenimiento; }
    public override string GetNombreTabla() { return "CZDOCADJ_OT"; }//tabla excluyente para docs de Ordenes!
    public override string GetCSVCamposClave() { return "T_COMP, N_OF"; }
    public override string GetCSVTiposDeClave() { return "string, string"; }
    private List<OMParaDocAdj> _colOms = new List<OMParaDocAdj>();

    public DocAdjOm() { }

    public DocAdjOm(DataRow drDocumento):base(drDocumento["nombre_doc"].ToString()) 
      { 
        _idDoc = drDocumento["id_doc"].ToString();
        if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
      }

    public DocAdjOm(DataRow drDocumento, DataRow[] drOts):base(drDocumento["nombre_doc"].ToString())
    {
      // The nested OMParaDocAdj objects get no documents of their own here, because their
      // single-row constructor is used.
      foreach (DataRow dr in drOts) { _colOms.Add(new OMParaDocAdj(dr)); }
      _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public List<OMParaDocAdj> ots
    { get { return _colOms; } }
    
  }//class DocAdjOm
}
