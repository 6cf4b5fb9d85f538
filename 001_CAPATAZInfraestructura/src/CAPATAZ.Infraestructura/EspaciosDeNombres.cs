// Espacios de nombres que los fuentes importan y de los que no se usa ningún tipo.

namespace WelriVel.Octavio.Negocio.Modelo { }

// Lo importa GestorDeProcesos; su clase Config todavía no entra en el proyecto.
namespace CAPATAZ.Infraestructura.Configuracion { }
