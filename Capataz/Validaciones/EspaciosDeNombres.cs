// Espacios de nombres que los fuentes importan y de los que no se usa ningún tipo.

namespace CAPATAZ.Validaciones { }
namespace MiscExtensionMethods { }
namespace CAPATAZ.Managers.LogErrores { }
namespace CAPATAZ.Modelo.Negocio { }
namespace CAPATAZ.Modelo.Base.StoreProcedure { }
namespace CAPATAZ.Modelo.Graficos { }
namespace CAPATAZ.Modelo.STK.Precios { }
namespace CAPATAZ.Modelo.IYD.STK { }
