/*
 * Holds a row keyed by the integer id column, with a separate number from nro_tk_mod, a summary,
 * an entity name, a generation date, the adj flag and a list of DocAdjBPM documents. The
 * constructors chain from the id-only one to the row one, and the last constructor adds one
 * DocAdjBPM per document row.
 */
using System; using System.Collections.Generic; using System.Data;
namespace CAPATAZ.Modelo.Adjuntos
{
public class TicketParaDocAdj
  {
    //MIEMBROS
    private int _idTicket = 0;
    private int _nroTicket = 0;
    private string _resumen = "";
    private string _entidad = "";
    private DateTime _fechaGeneracion = default(DateTime);
    /// <summary>
    /// Stays false when the object is built from the id alone.
    /// </summary>
    private bool c_adj;
    private List<DocAdjBPM> _colDocTicket = new List<DocAdjBPM>();

    public TicketParaDocAdj(int idTicket) { _idTicket = idTicket; }

    /// <summary>
    /// id, nro_tk_mod, fecha_gen and adj go through Convert and throw on DBNull. resumen and
    /// nom_enti become empty strings instead.
    /// </summary>
    public TicketParaDocAdj(ref DataRow drTicket):this(Convert.ToInt32(drTicket["id"]))
    {
      _nroTicket       = Convert.ToInt32(drTicket["nro_tk_mod"]);
      _resumen         = drTicket["resumen"].ToString();
      _fechaGeneracion = Convert.ToDateTime(drTicket["fecha_gen"]);
      _entidad         = drTicket["nom_enti"].ToString();
      c_adj = Convert.ToBoolean(drTicket["adj"]);
    }

    public TicketParaDocAdj(ref DataRow drTicket, ref DataRow[] drDocumentos):this(ref drTicket)
    {
      foreach (DataRow dr in drDocumentos) { _colDocTicket.Add(new DocAdjBPM(dr)); }
    }

    //LAS PROPIEDADES
    public int idTicket { get { return _idTicket; } }
    public int nroTicket { get { return _nroTicket; } }
    public string resumen { get { return _resumen; } }
    public string entidad { get { return _entidad; } }
    public DateTime fechaGeneracion { get { return _fechaGeneracion; } }
    public bool adj { get { return c_adj; } }

    public List<DocAdjBPM> Adjuntos
    { get { return _colDocTicket; } }

  }//clase TicketParaDocAdj
}
