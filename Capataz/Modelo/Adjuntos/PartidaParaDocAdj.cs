/*
 * Holds a lot row for the attachments view: lot number, dispatch number, dates, voucher type and
 * number, production and sales states, comment, adj flag and a DocAdjPart list. The key
 * constructor sets only n_partida. The row constructor fills the rest, and the third constructor
 * adds one DocAdjPart per document row. fecha_vto is the only value with null handling.
 */
using System; using System.Collections.Generic; using System.Data;

namespace CAPATAZ.Modelo.Adjuntos
{
  public class PartidaParaDocAdj
    {
      //MIEMBROS
      private string _n_partida = "";
      /// <summary>
      /// When the object is built from the key alone, these strings stay null and the dates stay
      /// DateTime.MinValue.
      /// </summary>
      private string _n_despacho; private DateTime _fecha; 
      private DateTime _fecha_vto; private string _t_comp; 
      private string _n_comp; private string _comentario;
      private string _estad_ela; private string _estad_vta;
      private bool _adj;
      private List<DocAdjPart> _colDocPart = new List<DocAdjPart>();
      //LAS PROPIEDADES
      public string n_partida { get { return _n_partida; } }
      public string n_despacho 
      { 
        get { return _n_despacho; } 
      }
      public DateTime fecha { get { return _fecha; } }
      public DateTime fecha_vto { get { return _fecha_vto; } }
      public string t_comp { get { return _t_comp; } }
      public string n_comp { get { return _n_comp; } }
      public string estad_ela { get { return _estad_ela; } }
      public string estad_vta { get { return _estad_vta; } }
      public string comentario { get { return _comentario; } }
      public bool adj { get { return _adj; } }

      public List<DocAdjPart> Adjuntos
      { get { return _colDocPart; } }
 
      public PartidaParaDocAdj(string n_partida) { _n_partida = n_partida; }

      /// <summary>
      /// For example, a row whose fecha_vto is DBNull gets fecha_vto 1800-01-01 rather than
      /// DateTime.MinValue, while a non-null value is converted as stored.
      /// </summary>
      public PartidaParaDocAdj(DataRow drPartida):this(drPartida["n_partida"].ToString())
      {
        //Chequeo si la fecha de vto no es null en la BD sino la seteo con una fecha 1-1-1800
        if (!(drPartida["fecha_vto"] == DBNull.Value)) _fecha_vto = Convert.ToDateTime(drPartida["fecha_vto"]);
        else _fecha_vto = Convert.ToDateTime("1800-01-01");
          // fecha is unboxed directly, so it must be a non-null DateTime. The text columns become
          // empty strings when they are DBNull.
          _fecha = (DateTime)drPartida["fecha"]; _n_despacho = drPartida["n_despacho"].ToString();
          _t_comp = drPartida["t_comp"].ToString(); _n_comp = drPartida["n_comp"].ToString();
          _estad_ela = drPartida["estad_ela"].ToString(); _estad_vta = drPartida["estad_vta"].ToString();
          _comentario = drPartida["comentario"].ToString(); _adj = Convert.ToBoolean(drPartida["adj"]);
      }

      public PartidaParaDocAdj(DataRow drPartida, DataRow[] drDocumentos):this(drPartida)
      {
        // Each document row uses the single-row DocAdjPart constructor, so the nested documents
        // carry no lot list.
        foreach (DataRow dr in drDocumentos) { _colDocPart.Add(new DocAdjPart(dr)); }
      }
    }
}
