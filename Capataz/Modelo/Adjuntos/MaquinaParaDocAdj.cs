/*
 * Holds a machine row for the attachments view: number, name, usage unit, sector, the adj flag and
 * an optional list of DocAdjMaq documents. The constructors chain from the number-only one,
 * through the data-row one, to the one that also adds a document for each row in drDocumentos.
 */
using System.Collections.Generic; using System.Data;
namespace CAPATAZ.Modelo.Adjuntos
{
public class MaquinaParaDocAdj
  {
    //MIEMBROS
    private int _n_maquina = 0;
    private string _nom_maq = "";
    private string _unidad_uso = "";
    private string _sector = "";
    private bool c_adj;
    private List<DocAdjMaq> _colDocMaq = new List<DocAdjMaq>();
    public MaquinaParaDocAdj(int n_maquina) { _n_maquina = n_maquina; }

    /// <summary>
    /// n_maquina goes through ToString before Convert.ToInt32, so a DBNull or empty value throws
    /// FormatException; a stored 42 becomes 42.
    /// </summary>
    public MaquinaParaDocAdj(ref DataRow drMaquina):this(System.Convert.ToInt32(drMaquina["n_maquina"].ToString()))
    {
      _nom_maq    = drMaquina["nom_maq"].ToString();
      _unidad_uso = drMaquina["unidad_uso"].ToString();
      _sector     = drMaquina["sector"].ToString();
      // Convert.ToBoolean treats a numeric column as true when it is non-zero, and it throws on
      // DBNull.
      c_adj = System.Convert.ToBoolean(drMaquina["adj"]);
    }

    public MaquinaParaDocAdj(ref DataRow drMaquina, ref DataRow[] drDocumentos):this(ref drMaquina)
    {
      foreach (DataRow dr in drDocumentos) { _colDocMaq.Add(new DocAdjMaq(dr)); }
    }

    public int n_maquina
    {get { return _n_maquina; } }

    public string nom_maq
    { get { return _nom_maq; } }

    public string unidad_uso
    { get { return _unidad_uso; } }

    public string sector
    { get { return _sector; } }

    public bool adj { get { return c_adj; } } 

    public List<DocAdjMaq> Adjuntos
    { get { return _colDocMaq; } }

  }
}
