using System.Collections.Generic;

using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;

namespace ZalteRex.Torbevan.Datos
{
    public class CrudAccesorios : CrudBaseKeyCodigo<Accesorio>
    {
        public CrudAccesorios() { }

        private static IReadOnlyCollection<Accesorio> GetAccesorios()
        {
            List<Accesorio> lst =
                new List<Accesorio>

                    {
                        new Accesorio("CZAA1", TiposDeAccesorios.CincoZ, Plazos.Uno),
                        new Accesorio("CZAA2", TiposDeAccesorios.CincoZ, Plazos.Dos),
                        new Accesorio("CZAA3", TiposDeAccesorios.CincoZ, Plazos.Tres),
                        new Accesorio("CZAA4", TiposDeAccesorios.CincoZ, Plazos.Cuatro),
                        new Accesorio("CZAA5", TiposDeAccesorios.CincoZ, Plazos.Cinco),

                        new Accesorio("CEA1A", TiposDeAccesorios.CuatroS, Plazos.Uno),
                        new Accesorio("CEA2A", TiposDeAccesorios.CuatroS, Plazos.Dos),
                        new Accesorio("CEA3A", TiposDeAccesorios.CuatroS, Plazos.Tres),
                        new Accesorio("CEA4A", TiposDeAccesorios.CuatroS, Plazos.Cuatro),
                        new Accesorio("CEA5A", TiposDeAccesorios.CuatroS, Plazos.Cinco),

                        new Accesorio("CAVAD", TiposDeAccesorios.AcorazadosVeinte, Plazos.Uno),
                        new Accesorio("CAV2D", TiposDeAccesorios.AcorazadosVeinte, Plazos.Dos),
                        new Accesorio("CAV3D", TiposDeAccesorios.AcorazadosVeinte, Plazos.Tres),
                        new Accesorio("CAV4D", TiposDeAccesorios.AcorazadosVeinte, Plazos.Cuatro),
                        new Accesorio("CAV5D", TiposDeAccesorios.AcorazadosVeinte, Plazos.Cinco),

                        new Accesorio("CAVAE", TiposDeAccesorios.AcorazadosCuarenta, Plazos.Uno),
                        new Accesorio("CAV2E", TiposDeAccesorios.AcorazadosCuarenta, Plazos.Dos),
                        new Accesorio("CAV3E", TiposDeAccesorios.AcorazadosCuarenta, Plazos.Tres),
                        new Accesorio("CAV4E", TiposDeAccesorios.AcorazadosCuarenta, Plazos.Cuatro),
                        new Accesorio("CAV5E", TiposDeAccesorios.AcorazadosCuarenta, Plazos.Cinco),

                        new Accesorio("CEAAD", TiposDeAccesorios.ManosLibres, Plazos.Uno),
                        new Accesorio("CEABD", TiposDeAccesorios.ManosLibres, Plazos.Dos),
                        new Accesorio("CEACD", TiposDeAccesorios.ManosLibres, Plazos.Tres),
                        new Accesorio("CEADD", TiposDeAccesorios.ManosLibres, Plazos.Cuatro),
                        new Accesorio("CEAED", TiposDeAccesorios.ManosLibres, Plazos.Cinco),

                        new Accesorio("CZSOP", TiposDeAccesorios.SopCincoZ, Plazos.Uno),

                        new Accesorio("CVVAD", TiposDeAccesorios.VentsVibPetroleroAdi, Plazos.Cero),
                        new Accesorio("CCRAD", TiposDeAccesorios.CableRemolqueAdi, Plazos.Uno)
                    };

            return lst.AsReadOnly();
        }

        public override IReadOnlyCollection<Accesorio> List { get; } = GetAccesorios();
    }
}
