// Espacio de nombres que importan los fuentes del modelo; no se usa ningún tipo de él.
namespace ZalteRex.Torbevan.Modelo.Interfaces { }
