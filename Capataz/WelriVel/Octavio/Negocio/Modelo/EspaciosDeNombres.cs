// Espacios de nombres que los fuentes importan y de los que no se usa ningún tipo.

namespace WelriVel.Octavio.Negocio.Modelo { }
namespace WelriVel.ModuloDeAutofac.Anotaciones { }
namespace Octavio.Negocio.Infraestructura { }
namespace CAPATAZ.Componentes { }
namespace CAPATAZ.Infraestructura.Helpers { }
namespace CAPATAZ.Infraestructura.Seguridad.Criptografia { }
