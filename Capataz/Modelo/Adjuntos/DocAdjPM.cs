/*
 * Represents a document attached to maintenance plans, kept in CZDOCADJ_PM under the integer key
 * Id_plan. Besides the key, it names the insert-date column fyh_ins and the inheritance column
 * here_en_om, whose text is copied from the document row when that column is present. The
 * two-argument constructor builds one PlanDeMantenimientoParaDocAdj per plan row through its ref
 * constructor and exposes them through planes.
 */
using System.Collections.Generic; using System.Data; namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjPM:DocAdj
  {
    //MIEMBROS
    private List<PlanDeMantenimientoParaDocAdj> _colPlanes = new List<PlanDeMantenimientoParaDocAdj>();
    /// <summary>
    /// Stays empty when the row has no here_en_om column. A DBNull value also ends up empty, since
    /// DBNull.ToString returns an empty string.
    /// </summary>
    private string _heredaOM = "";
    
    //Sobre rides (propiedad abstracta)
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.PlanDeMantenimiento; }
    public override string GetNombreTabla() { return "CZDOCADJ_PM"; }//tabla excluyente para docs de MANTENIMIENTOS!
    public override string GetCSVCamposClave() { return "Id_plan"; }
    public override string GetCampoFechaIns() { return "fyh_ins"; }
    public override string GetCSVCamposHerencia() { return "here_en_om"; }
    public override string GetCSVTiposDeClave() { return "integer"; }

    //EL Constructor... 
    public DocAdjPM() { }

    public DocAdjPM(DataRow drDocumento):base(drDocumento["nombre_doc"].ToString()) 
    { 
      _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("here_en_om")) _heredaOM = drDocumento["here_en_om"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }
    
    public DocAdjPM(DataRow drDocumento, DataRow[] drPlanes):base(drDocumento["nombre_doc"].ToString())
    {
      // The row is copied to a local because the ref constructor cannot take the read-only foreach
      // variable.
      foreach (DataRow dr in drPlanes) { DataRow drPlan = dr; _colPlanes.Add(new PlanDeMantenimientoParaDocAdj(ref drPlan)); }
      _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("here_en_om")) _heredaOM = drDocumento["here_en_om"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    //LAS PROPIEDADE ESPECIFICAS
    public List<PlanDeMantenimientoParaDocAdj> planes 
    { get { return _colPlanes; } }

    /// <summary>
    /// Returned as the raw column text; nothing here parses it into a flag.
    /// </summary>
    public string here_en_om
    { get { return _heredaOM; } }

  }//class DocAdjPM
}
