/*
 * Holds a maintenance-plan row for the attachments view: id, start and end dates, note, frequency
 * in days, mode, adj flag and a list of DocAdjPM documents. The row constructor, reached by ref,
 * chains to the id constructor and converts each column with Convert. The document constructor
 * then appends one DocAdjPM per row.
 */
using System; using System.Collections.Generic; using System.Data;
namespace CAPATAZ.Modelo.Adjuntos
{
public class PlanDeMantenimientoParaDocAdj
  {
    //MIEMBROS
    private int _idPlan = 0;
    private DateTime _fechaIni = default(DateTime);
    private DateTime _fechaFin = default(DateTime);
    private string _nota = "";
    private int _diasFrec = 0;
    private string _modo = "";
    private bool _adj;
    private List<DocAdjPM> _colDocPlan = new List<DocAdjPM>();

    public PlanDeMantenimientoParaDocAdj(int idPlan) { _idPlan = idPlan; }

    /// <summary>
    /// Convert throws on DBNull, so id_plan, fecha_ini, fecha_fin, dias_frec and adj must be
    /// present and non-null. nota_plan and modo may be null and become empty strings.
    /// </summary>
    public PlanDeMantenimientoParaDocAdj(ref DataRow drPlan):this(Convert.ToInt32(drPlan["id_plan"]))
    {
      _fechaIni = Convert.ToDateTime(drPlan["fecha_ini"]);
      _fechaFin = Convert.ToDateTime(drPlan["fecha_fin"]);
      _nota     = drPlan["nota_plan"].ToString();
      _diasFrec = Convert.ToInt32(drPlan["dias_frec"]);
      _modo     = drPlan["modo"].ToString();
      _adj      = Convert.ToBoolean(drPlan["adj"]);
    }

    public PlanDeMantenimientoParaDocAdj(ref DataRow drPlan, ref DataRow[] drDocumentos):this(ref drPlan)
    {
      // Each DocAdjPM comes from the single-row constructor, so its own plan list stays empty.
      foreach (DataRow dr in drDocumentos) { _colDocPlan.Add(new DocAdjPM(dr)); }
    }

    //LAS PROPIEDADES
    public int idPlan { get { return _idPlan; } }
    public DateTime fechaIni { get { return _fechaIni; } }
    public DateTime fechaFin { get { return _fechaFin; } }
    public string nota { get { return _nota; } }
    public int diasFrec { get { return _diasFrec; } }
    public string modo { get { return _modo; } }
    public bool adj { get { return _adj; } }

    public List<DocAdjPM> Adjuntos
    { get { return _colDocPlan; } }

  }//clase PlanDeMantenimientoParaDocAdj
}
