/*
 * Holds a work-order row for the attachments view in auto-properties with private setters. The key
 * constructor stores t_comp and n_of and creates the empty Adjuntos list, so every chained
 * constructor has a list to add to. The row constructor copies the article code, adj flag,
 * descriptions, state and date, and the third constructor adds one DocAdjOt per document row.
 */
using System; using System.Collections.Generic; using System.Data;
namespace CAPATAZ.Modelo.Adjuntos
{
public class OTParaDocAdj
  {
    //MIEMBROS, todos son propiedades autoimplementadas

    //LAS PROPIEDADES
    public string TipoComp { get; private set; }
    public string NumeroOT { get; private set; }
    public string CodigoArticulo { get; private set; }
    public string Descripcion { get; private set; }
    public string Descrip_adicional { get; private set; }
    public string Estado { get; private set; }
    public DateTime Fecha_gen { get; private set; }
    public bool ConAdjunto { get; private set; }
    public List<DocAdjOt> Adjuntos { get; private set; }

    //El constructor
    public OTParaDocAdj (string t_comp, string n_ot)
    {
      TipoComp = t_comp; NumeroOT = n_ot;
      Adjuntos = new List<DocAdjOt>();
    }

    public OTParaDocAdj(DataRow drOt):this(drOt["t_comp"].ToString(), drOt["n_of"].ToString())
    {
      CodigoArticulo = drOt["cod_articu"].ToString();
      ConAdjunto     = Convert.ToBoolean(drOt["adj"]);
      Descripcion    = drOt["descripcio"].ToString();
      Descrip_adicional = drOt["desc_adic"].ToString();
      Estado         = drOt["estado"].ToString();
      // The row must hold a non-null DateTime here, since the direct cast throws on DBNull.
      Fecha_gen  = (DateTime)drOt["Fecha_gen"];
    }

    public OTParaDocAdj(DataRow drOt, DataRow[] drDocumentos):this(drOt)
    {
      foreach (DataRow dr in drDocumentos) Adjuntos.Add(new DocAdjOt(dr));
    }

  }//clase OTParaDocAdj
}
