using System;
using System.Collections.Generic;

using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;

namespace ZalteRex.Torbevan.Datos
{
    public class CrudPorcentajes : CrudBaseKeyFecha<PorcentajesAccesorios>
    {
        public override IReadOnlyCollection<PorcentajesAccesorios> List { get; } = GetProcentajes();

        public CrudPorcentajes(DateTime fecha) : base(fecha)
        { }

        private static Dictionary<Plazos, decimal> GetDicPorceCero()
        {
            return new Dictionary<Plazos, decimal>
                       {
                           {Plazos.Uno, 0m},
                           {Plazos.Dos, 0m},
                           {Plazos.Tres, 0m},
                           {Plazos.Cuatro, 0m},
                           {Plazos.Cinco, 0m}
                       };
        }

        private static IReadOnlyCollection<PorcentajesAccesorios> GetProcentajes()
        {
            var lst =
                new List<PorcentajesAccesorios>
                    {
                        GetProcentajes201704(new DateTime(2017, 04, 01)),
                        GetProcentajes201712()
                    };

            return lst.AsReadOnly();
        }

        private static PorcentajesAccesorios GetProcentajes201704(DateTime fecha)
        {
            PorcentajesAccesorios pa = GetProcentajesCero(fecha);

            pa.PorTipoPlazo[TiposDeAccesorios.CincoZ][Plazos.Dos] = 017;
            pa.PorTipoPlazo[TiposDeAccesorios.CincoZ][Plazos.Tres] = 032;
            pa.PorTipoPlazo[TiposDeAccesorios.CincoZ][Plazos.Cuatro] = 045;
            pa.PorTipoPlazo[TiposDeAccesorios.CincoZ][Plazos.Cinco] = 056;

            pa.PorTipoPlazo[TiposDeAccesorios.CuatroS][Plazos.Uno] = 020;
            pa.PorTipoPlazo[TiposDeAccesorios.CuatroS][Plazos.Dos] = 035;
            pa.PorTipoPlazo[TiposDeAccesorios.CuatroS][Plazos.Tres] = 050;
            pa.PorTipoPlazo[TiposDeAccesorios.CuatroS][Plazos.Cuatro] = 065;
            pa.PorTipoPlazo[TiposDeAccesorios.CuatroS][Plazos.Cinco] = 080;

            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Uno] = 040;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Dos] = 055;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Tres] = 070;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Cuatro] = 080;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Cinco] = 090;

            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosCuarenta][Plazos.Uno] = 065;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosCuarenta][Plazos.Dos] = 080;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosCuarenta][Plazos.Tres] = 090;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosCuarenta][Plazos.Cuatro] = 095;
            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosCuarenta][Plazos.Cinco] = 100;

            pa.PorTipoPlazo[TiposDeAccesorios.ManosLibres][Plazos.Uno] = 013;
            pa.PorTipoPlazo[TiposDeAccesorios.ManosLibres][Plazos.Dos] = 025;
            pa.PorTipoPlazo[TiposDeAccesorios.ManosLibres][Plazos.Tres] = 035;
            pa.PorTipoPlazo[TiposDeAccesorios.ManosLibres][Plazos.Cuatro] = 045;
            pa.PorTipoPlazo[TiposDeAccesorios.ManosLibres][Plazos.Cinco] = 055;

            pa.PorTipoPlazo[TiposDeAccesorios.SopCincoZ][Plazos.Uno] = 025m;

            pa.PorTipoPlazo[TiposDeAccesorios.VentsVibPetroleroAdi][Plazos.Cero] = 030m;

            pa.PorTipoPlazo[TiposDeAccesorios.CableRemolqueAdi][Plazos.Uno] = 010m;

            return pa;
        }

        private static PorcentajesAccesorios GetProcentajes201712()
        {
            PorcentajesAccesorios pa = GetProcentajes201704(new DateTime(2017, 12, 01));

            pa.PorTipoPlazo[TiposDeAccesorios.AcorazadosVeinte][Plazos.Dos] = 60;

            pa.PorTipoPlazo[TiposDeAccesorios.SopCincoZ][Plazos.Uno] = 030;

            pa.PorTipoPlazo[TiposDeAccesorios.VentsVibPetroleroAdi][Plazos.Cero] = 025;

            return pa;
        }

        private static PorcentajesAccesorios GetProcentajesCero(DateTime fecha)
        {
            var pa = new PorcentajesAccesorios(fecha);

            pa.PorTipoPlazo.Add(TiposDeAccesorios.CincoZ, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.CuatroS, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.AcorazadosVeinte, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.AcorazadosCuarenta, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.ManosLibres, GetDicPorceCero());

            pa.PorTipoPlazo.Add(TiposDeAccesorios.SopCincoZ, new Dictionary<Plazos, decimal> {{Plazos.Uno, 0m}});
            pa.PorTipoPlazo.Add(TiposDeAccesorios.VentsVibPetroleroAdi, new Dictionary<Plazos, decimal> {{Plazos.Cero, 0m}});
            pa.PorTipoPlazo.Add(TiposDeAccesorios.CableRemolqueAdi, new Dictionary<Plazos, decimal> {{Plazos.Uno, 0m}});

            return pa;
        }
    }
}
