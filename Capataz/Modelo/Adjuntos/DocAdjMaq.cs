/*
 * Represents a document attached to machines, stored in table CZDOCADJ_MAQ under the integer key
 * N_MAQUINA. A document row passes nombre_doc to the base constructor, then supplies id_doc and,
 * when that column exists, es_carpeta. The second constructor also turns each machine row into a
 * MaquinaParaDocAdj, exposed through maquinas.
 */
using System.Collections.Generic; using System.Data; using CAPATAZ.Modelo;
namespace CAPATAZ.Modelo.Adjuntos
{
public class DocAdjMaq:DocAdj
  {
    public override TiposDeEntidad GetTipoEnti() { return TiposDeEntidad.Maquina; }
    public override string GetNombreTabla() { return "CZDOCADJ_MAQ"; }//tabla excluyente para docs de maquinas
    public override string GetCSVCamposClave() { return "N_MAQUINA"; }
    public override string GetCSVTiposDeClave() { return "integer"; }
    private List<MaquinaParaDocAdj> _colMaquinas = new List<MaquinaParaDocAdj>();

    public DocAdjMaq() { }

    public DocAdjMaq(DataRow drDocumento):
      base(drDocumento["nombre_doc"].ToString())
    { 
      _idDoc = drDocumento["id_doc"].ToString();
      // es_carpeta is optional, but when the column is present its value must be a boolean,
      // because a DBNull makes the cast throw.
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public DocAdjMaq(DataRow drDocumento, DataRow[] drMaquinas):
      base(drDocumento["nombre_doc"].ToString())
    {
      foreach (DataRow dr in drMaquinas)
      {
        // A foreach iteration variable is read-only and cannot be passed by ref, so each row is
        // first copied to a local.
        DataRow drMaq = dr;
        _colMaquinas.Add(new MaquinaParaDocAdj(ref drMaq));
      }
      _idDoc = drDocumento["id_doc"].ToString();
      if (drDocumento.Table.Columns.Contains("es_carpeta")) _esCarpeta = (bool)drDocumento["es_carpeta"];
    }

    public List<MaquinaParaDocAdj> maquinas
    { get { return _colMaquinas; } }

  }//class DocAdjMaq
}
