/*
 * Represents a work-order document, stored in CZDOCADJ_OT under the string keys T_COMP and N_OF
 * and told apart from the other order documents by GetTipoEnti. The two-argument constructor
 * chains to the one-row constructor, so the base name, id_doc and es_carpeta are set before each
 * row in drOts becomes an OTParaDocAdj in OTs.
 */
using System.Collections.Generic; using System.Data; namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjOt:DocAdj
  {
      public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.OrdenDeTrabajo; }
      public override string GetNombreTabla() { return "CZDOCADJ_OT"; }//tabla excluyente para docs de Ordenes!
      public override string GetCSVCamposClave() { return "T_COMP, N_OF"; }
      public override string GetCSVTiposDeClave() { return "string, string"; }
      private List<OTParaDocAdj> _OTs = new List<OTParaDocAdj>();
      public DocAdjOt():base() { }

      public DocAdjOt(DataRow drDocumento):base(drDocumento["nombre_doc"].ToString()) 
      { 
        // id_doc must exist as a column. A DBNull value becomes an empty string through ToString.
        _idDoc = drDocumento["id_doc"].ToString();
        if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta =  (bool)drDocumento["es_carpeta"];
      }

      public DocAdjOt(DataRow drDocumento, DataRow[] drOts):this(drDocumento)
      {
        foreach (DataRow dr in drOts) _OTs.Add(new OTParaDocAdj(dr));
        _idDoc = drDocumento["id_doc"].ToString();
        if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
      }
      
      public List<OTParaDocAdj> OTs { get { return _OTs; } }
  }
}
