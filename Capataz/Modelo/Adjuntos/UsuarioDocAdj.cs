using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.Adjuntos
{
  [NotMapped]
  public class UsuarioDocAdj : EntidadPOCO, IUsuario, IEquatable<UsuarioDocAdj>, IEquatable<Usuario>
  {
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="UsuarioDocAdj"/>.
    /// </summary>
    public UsuarioDocAdj() : this("") { }


    [RotuloId(1)]
    public string Nombre { get; set; } = "";
    public string NombreCompleto { get; set; } = "";
    public ICollection<Permiso> Permisos { get; set; } =  new HashSet<Permiso>();


    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="UsuarioDocAdj"/>.
    /// </summary>
    /// <param name="nombre">El nombre de usuario.</param>
    /// <exception cref="ArgumentNullException"><paramref name="nombre"/> es null.</exception>
    public UsuarioDocAdj(string nombre)
    {
      // Only null is rejected. A blank or whitespace-only name trims to "" and is accepted, which
      // is what the parameterless constructor passes.
      var nom = nombre?.Trim();
      if (nom == null) throw new ArgumentNullException("nombre");
      Nombre = nom;
    }


    public UsuarioDocAdj(string NombreUsuario, string nombreCompleto, string email) : this(NombreUsuario)
    {
      NombreCompleto = nombreCompleto;
      Email = email;
    }

    /// <summary>
    /// extensión para traer usuario de docs adjuntos de maquinas
    /// </summary>
    public UsuarioDocAdj(string nombreUsuario, string nombreCompleto, string nroDerechoDocAdj, string nomDerechoDocAdj) : this(nombreUsuario)
    {
      // This overload does not set Email. It stays null.
      NombreCompleto = nombreCompleto; _nroDerechoDocAdj = nroDerechoDocAdj; _nomDerechoDocAdj = nomDerechoDocAdj;
    }
    public string NombreUsuario { get { return Nombre; } }

    public string nroDerechoDocAdj { get { return _nroDerechoDocAdj; } set { _nroDerechoDocAdj = value; } }
    public string nomDerechoDocAdj { get { return _nomDerechoDocAdj; } set { _nomDerechoDocAdj = value; } }

    [RotuloId(0)]
    public int Id { get; set; }



    public string NombreDominio { get; set; }

    /// <summary>
    /// Obtiene o establece el correo electrónico del usuario.
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// The raw flag can only be written from outside. Read it through DeRed.
    /// </summary>
    public string UsuarioDeRed { private get; set; }
    /// <summary>
    /// Indica si el usuario es de red.
    /// </summary>
    public bool DeRed
    {
      // True only for "S" or "s". Null, "" or any other value gives false.
      get { return (UsuarioDeRed?.ToUpper() ?? "") == "S"; }
      // Writes "S" or "N", so a round trip through DeRed keeps its value.
      internal set { UsuarioDeRed = value ? "S" : "N"; }
    }
    public int? IdEmpresaPredeterminada { get; set; }

    private string _nroDerechoDocAdj;
    private string _nomDerechoDocAdj;


    /// <summary>
    /// Equality compares only Nombre, case-sensitive and ordinal. The constructor trims Nombre, but
    /// the public setter does not, so " ana" and "ana" differ.
    /// </summary>
    public bool Equals(UsuarioDocAdj other) => CompararCon(other, o => Nombre == o.Nombre);

    /// <exclude/>
    public bool Equals(Usuario other) => CompararCon(other, o => Nombre == o.Nombre);

  } // class UsuarioDocAdj
}
