/*
 * Abstract base for an attached file. It keeps the path it was given together with a FileInfo for
 * it, and declares the table, key, key-type, inheritance and insert-date accessors that subclasses
 * supply.
 */
using System.IO;

namespace CAPATAZ.Modelo.Adjuntos 
{
  public abstract class DocumentoAdjunto 
  {
    private FileInfo _archivo;//el legacy archivo!
    private string _nomArchivo; //full nombre del achivo xej: c:\micarpet\archivo.txt

    public abstract TiposDeEntidad GetTipoEnti(); 
    public abstract string GetNombreTabla() ;
    public abstract string GetCSVCamposClave() ;
    public abstract string GetCSVCamposHerencia();
    public abstract string GetCSVTiposDeClave() ;
    public abstract string GetCampoFechaIns();

    public DocumentoAdjunto() {}

    public DocumentoAdjunto(string fullname)
    {
      _nomArchivo = fullname; //xej: c:\micarpet\archivo.txt
      // A path that does not exist gets a FileInfo for a fixed placeholder name, while nomArchivo
      // keeps the given path. The parameterless constructor leaves both values null.
      if (File.Exists(fullname)) _archivo = new FileInfo(fullname);
      else _archivo = new FileInfo("Documento Inexistente!");
    }
    /// <summary>Devuelve el archivo vinculado</summary>
    public FileInfo archivo { get { return _archivo; } }
    public string nomArchivo { get { return _nomArchivo; } }

  }//fin clase DocumentoAdjunto
}
