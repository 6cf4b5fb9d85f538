using System.Collections.Generic;
using System.Data; using System;
namespace CAPATAZ.Modelo.Adjuntos
{
public class OSParaDocAdj
{
  //MIEMBROS
    private string _t_comp = "";
    private string _n_ot = "";
    private string _cod_articu = "";
    private string _descripcio = "";
    private DateTime _fecha_gen;
    private string _est = "";
    private string _observaciones = "";
    private bool _adj;
    private List<DocAdjOs> _col_DocOs = new List<DocAdjOs>();
    /// <summary>Para el comprobante de la OS</summary>
    public string tComp { get; set; }
    /// <summary>Para el número de la OS</summary>
    public string nComp { get; set; }
    /// <summary>Para el cod articulo de OS</summary>
    public string cod_articu { get { return _cod_articu; } }
    /// <summary>Para la descripción de la OS</summary>
    public string descripcio { get { return _descripcio; } }
    /// <summary>Para la fecha general de la OS</summary>
    public DateTime Fecha_gen { get { return _fecha_gen; } }
    /// <summary>Para el estado general de laOS</summary>
    public string est { get { return _est; } }
    /// <summary>Para las observaciones de la OS</summary>
    public string observaciones { get { return _observaciones; } }
    /// <summary>Indica cuando la OS tiene documentos adjuntos.</summary>
    public bool adj { get { return _adj; } }
    /// <summary>Devuelve los documentos adjuntos de la OS</summary>
    public List<DocAdjOs> Adjuntos
    { get { return _col_DocOs; } }

    /// <summary>Constructor con parametros de comprobante y numero de OS</summary>
    public OSParaDocAdj (string tCompOS, string nOS)
    {
      // tComp and nComp are public settable copies. _t_comp and _n_ot take only these constructor
      // values and do not follow later changes to tComp or nComp.
      tComp = tCompOS; nComp = nOS;
      _t_comp = tComp; _n_ot = nOS;
    }

    /// <summary>
    /// The OS number is read from column n_of. fecha_gen is a direct cast and adj goes through
    /// Convert.ToBoolean, so a DBNull in either throws.
    /// </summary>
    public OSParaDocAdj(DataRow drOs):this(drOs["t_comp"].ToString(), drOs["n_of"].ToString())
    {
      _cod_articu = drOs["cod_articu"].ToString();
      _descripcio = drOs["descripcio"].ToString();
      _est        = drOs["estado"].ToString();
      _fecha_gen  = (DateTime)drOs["fecha_gen"];
      _observaciones = drOs["observaciones"].ToString();
      _adj = System.Convert.ToBoolean(drOs["adj"]);
    }

    public OSParaDocAdj(DataRow drOs, DataRow[] drDocumentos):this(drOs)
    {
      // Document rows become DocAdjOs items in array order. An empty array leaves the list empty.
      foreach (DataRow dr in drDocumentos) { _col_DocOs.Add(new DocAdjOs(dr)); }
    }

}
}
