/*
 * Holds a maintenance-order row for the attachments view, identified by the string pair t_comp and
 * n_of. The row constructor chains to the key constructor and then copies the machine number,
 * description, state, generation date, type, notes and adj flag. The third constructor also builds
 * one DocAdjOm per document row. The scalar properties have getters only.
 */
using System.Collections.Generic; using System.Data;  using System;
namespace CAPATAZ.Modelo.Adjuntos
{
public class OMParaDocAdj
  {
    //MIEMBROS
    private string _t_comp = "";
    /// <summary>
    /// Holds the n_of column of the source row.
    /// </summary>
    private string _n_ot = "";
    private string _n_maquina = "";
    private string _descripcio = "";
    private DateTime _fecha_gen;
    private string _est = "";
    private string _tipo_om = "";
    private string _observaciones = "";
    private bool _adj;

    private List<DocAdjOm> _col_DocOm = new List<DocAdjOm>();
    //LAS PROPIEDADES
    public string t_comp { get { return _t_comp; } }
    public string n_ot { get { return _n_ot; } }
    public string n_maquina { get { return _n_maquina; } }
    public string descripcio { get { return _descripcio; } }
    public DateTime Fecha_gen { get { return _fecha_gen; } }
    public string est { get { return _est; } }
    public string tipo_om { get { return _tipo_om; } }
    public string observaciones { get { return _observaciones; } }
    public bool adj { get { return _adj; } }

    public List<DocAdjOm> Adjuntos
    { get { return _col_DocOm; } }

    //El constructor
    public OMParaDocAdj (string t_comp, string n_ot)
    {
      _t_comp = t_comp; _n_ot = n_ot;
    }

    public OMParaDocAdj(DataRow drOm):this(drOm["t_comp"].ToString(), drOm["n_of"].ToString())
    {
      _n_maquina = drOm["n_maquina"].ToString();
      _descripcio = drOm["descripcio"].ToString();
      _est        = drOm["estado"].ToString();
      // This is a direct unbox, so fecha_gen must be a non-null DateTime; otherwise an
      // InvalidCastException is thrown.
      _fecha_gen       = (DateTime)drOm["fecha_gen"];
      _tipo_om = drOm["tipo"].ToString();
      _observaciones = drOm["observaciones"].ToString();
      // adj is required, because Convert.ToBoolean throws on DBNull.
      _adj = System.Convert.ToBoolean(drOm["adj"]);
    }

    public OMParaDocAdj(DataRow drOm, DataRow[] drDocumentos):this(drOm)
    {
      foreach (DataRow dr in drDocumentos) { _col_DocOm.Add(new DocAdjOm(dr)); }
    }

  }
}
