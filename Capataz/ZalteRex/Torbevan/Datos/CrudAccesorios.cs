/*
 * Holds a fixed catalog of accessories, each pairing a code with an accessory type and a term, and
 * answers code lookups through the Get inherited from CrudBaseKeyCodigo. GetAccesorios rebuilds
 * the catalog whenever an instance is created, so every instance sees the same 28 entries and none
 * can be added or removed afterwards.
 */
using System.Collections.Generic;

using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;

namespace ZalteRex.Torbevan.Datos
{
    /// <summary>
    /// The class keeps no state beyond List. Get does a linear first-match search over it, so a new
    /// entry that reused an existing code would never be returned.
    /// </summary>
    public class CrudAccesorios : CrudBaseKeyCodigo<Accesorio>
    {
        public CrudAccesorios() { }

        /// <summary>
        /// The first five types come in five terms each, Anual through Quinquenal, followed by
        /// three single-entry types. ConvenioDeReposicion is the only entry with Plazos.Ninguno,
        /// and each type and term pair matches a key that CrudPorcentajes seeds for that type.
        /// </summary>
        private static IReadOnlyCollection<Accesorio> GetAccesorios()
        {
            List<Accesorio> lst =
                new List<Accesorio>

                    {
                        new Accesorio("CZAA1", TiposDeAccesorios.VencimientoInicial, Plazos.Anual),
                        new Accesorio("CZAA2", TiposDeAccesorios.VencimientoInicial, Plazos.Bianual),
                        new Accesorio("CZAA3", TiposDeAccesorios.VencimientoInicial, Plazos.Trianual),
                        new Accesorio("CZAA4", TiposDeAccesorios.VencimientoInicial, Plazos.Cuatrianual),
                        new Accesorio("CZAA5", TiposDeAccesorios.VencimientoInicial, Plazos.Quinquenal),

                        new Accesorio("CEA1A", TiposDeAccesorios.Extensión, Plazos.Anual),
                        new Accesorio("CEA2A", TiposDeAccesorios.Extensión, Plazos.Bianual),
                        new Accesorio("CEA3A", TiposDeAccesorios.Extensión, Plazos.Trianual),
                        new Accesorio("CEA4A", TiposDeAccesorios.Extensión, Plazos.Cuatrianual),
                        new Accesorio("CEA5A", TiposDeAccesorios.Extensión, Plazos.Quinquenal),

                        new Accesorio("CAVAD", TiposDeAccesorios.Actualización, Plazos.Anual),
                        new Accesorio("CAV2D", TiposDeAccesorios.Actualización, Plazos.Bianual),
                        new Accesorio("CAV3D", TiposDeAccesorios.Actualización, Plazos.Trianual),
                        new Accesorio("CAV4D", TiposDeAccesorios.Actualización, Plazos.Cuatrianual),
                        new Accesorio("CAV5D", TiposDeAccesorios.Actualización, Plazos.Quinquenal),

                        new Accesorio("CAVAE", TiposDeAccesorios.ActualizaciónCaída, Plazos.Anual),
                        new Accesorio("CAV2E", TiposDeAccesorios.ActualizaciónCaída, Plazos.Bianual),
                        new Accesorio("CAV3E", TiposDeAccesorios.ActualizaciónCaída, Plazos.Trianual),
                        new Accesorio("CAV4E", TiposDeAccesorios.ActualizaciónCaída, Plazos.Cuatrianual),
                        new Accesorio("CAV5E", TiposDeAccesorios.ActualizaciónCaída, Plazos.Quinquenal),

                        new Accesorio("CEAAD", TiposDeAccesorios.SoporteSinVersiones, Plazos.Anual),
                        new Accesorio("CEABD", TiposDeAccesorios.SoporteSinVersiones, Plazos.Bianual),
                        new Accesorio("CEACD", TiposDeAccesorios.SoporteSinVersiones, Plazos.Trianual),
                        new Accesorio("CEADD", TiposDeAccesorios.SoporteSinVersiones, Plazos.Cuatrianual),
                        new Accesorio("CEAED", TiposDeAccesorios.SoporteSinVersiones, Plazos.Quinquenal),

                        new Accesorio("CZSOP", TiposDeAccesorios.VersionActualConInstalacion, Plazos.Anual),

                        new Accesorio("CVVAD", TiposDeAccesorios.ConvenioDeReposicion, Plazos.Ninguno),
                        new Accesorio("CCRAD", TiposDeAccesorios.ExtensiónPerpetua, Plazos.Anual)
                    };

            // The list is wrapped with AsReadOnly, so callers holding the collection cannot cast
            // it back to a List and change the catalog.
            return lst.AsReadOnly();
        }

        public override IReadOnlyCollection<Accesorio> List { get; } = GetAccesorios();
    }
}
