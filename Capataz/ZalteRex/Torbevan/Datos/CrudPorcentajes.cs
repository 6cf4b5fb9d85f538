/*
 * Supplies, per date, a table of values for each accessory type and term, chosen through
 * CrudBaseKeyFecha from two dated versions. GetProcentajesCero first gives every type a dictionary
 * with all its terms set to zero. The versioned builders then overwrite entries by index, so a
 * combination never assigned stays zero, as VencimientoInicial with Plazos.Anual does. The later
 * version is the earlier one rebuilt with a new date plus three changed entries.
 */
using System;
using System.Collections.Generic;

using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;

namespace ZalteRex.Torbevan.Datos
{
    public class CrudPorcentajes : CrudBaseKeyFecha<PorcentajesAccesorios>
    {
        /// <summary>
        /// This is an instance initializer, so it runs before the base constructor reads List to
        /// fix Fecha. Moving this assignment into the constructor body would make that read see
        /// null.
        /// </summary>
        public override IReadOnlyCollection<PorcentajesAccesorios> List { get; } = GetProcentajes();

        public CrudPorcentajes(DateTime fecha) : base(fecha)
        { }

        /// <summary>
        /// Returns a new dictionary on each call, so the five multi-term types never share one, and
        /// an overwrite for one type leaves the others at zero.
        /// </summary>
        private static Dictionary<Plazos, decimal> GetDicPorceCero()
        {
            return new Dictionary<Plazos, decimal>
                       {
                           {Plazos.Anual, 0m},
                           {Plazos.Bianual, 0m},
                           {Plazos.Trianual, 0m},
                           {Plazos.Cuatrianual, 0m},
                           {Plazos.Quinquenal, 0m}
                       };
        }

        /// <summary>
        /// Versions are listed oldest first, as the Last-based lookups in CrudBaseKeyFecha require.
        /// </summary>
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

            // Leading zeros do not make octal in C#: 017 is seventeen, converted implicitly from
            // int to decimal. Values are kept as whole numbers such as 17 rather than 0.17.
            pa.PorTipoPlazo[TiposDeAccesorios.VencimientoInicial][Plazos.Bianual] = 017;
            pa.PorTipoPlazo[TiposDeAccesorios.VencimientoInicial][Plazos.Trianual] = 032;
            pa.PorTipoPlazo[TiposDeAccesorios.VencimientoInicial][Plazos.Cuatrianual] = 045;
            pa.PorTipoPlazo[TiposDeAccesorios.VencimientoInicial][Plazos.Quinquenal] = 056;

            pa.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Anual] = 020;
            pa.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Bianual] = 035;
            pa.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Trianual] = 050;
            pa.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Cuatrianual] = 065;
            pa.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Quinquenal] = 080;

            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Anual] = 040;
            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Bianual] = 055;
            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Trianual] = 070;
            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Cuatrianual] = 080;
            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Quinquenal] = 090;

            pa.PorTipoPlazo[TiposDeAccesorios.ActualizaciónCaída][Plazos.Anual] = 065;
            pa.PorTipoPlazo[TiposDeAccesorios.ActualizaciónCaída][Plazos.Bianual] = 080;
            pa.PorTipoPlazo[TiposDeAccesorios.ActualizaciónCaída][Plazos.Trianual] = 090;
            pa.PorTipoPlazo[TiposDeAccesorios.ActualizaciónCaída][Plazos.Cuatrianual] = 095;
            pa.PorTipoPlazo[TiposDeAccesorios.ActualizaciónCaída][Plazos.Quinquenal] = 100;

            pa.PorTipoPlazo[TiposDeAccesorios.SoporteSinVersiones][Plazos.Anual] = 013;
            pa.PorTipoPlazo[TiposDeAccesorios.SoporteSinVersiones][Plazos.Bianual] = 025;
            pa.PorTipoPlazo[TiposDeAccesorios.SoporteSinVersiones][Plazos.Trianual] = 035;
            pa.PorTipoPlazo[TiposDeAccesorios.SoporteSinVersiones][Plazos.Cuatrianual] = 045;
            pa.PorTipoPlazo[TiposDeAccesorios.SoporteSinVersiones][Plazos.Quinquenal] = 055;

            pa.PorTipoPlazo[TiposDeAccesorios.VersionActualConInstalacion][Plazos.Anual] = 025m;

            // This is the only entry keyed by Plazos.Ninguno, matching the single term that
            // CrudAccesorios gives ConvenioDeReposicion.
            pa.PorTipoPlazo[TiposDeAccesorios.ConvenioDeReposicion][Plazos.Ninguno] = 030m;

            pa.PorTipoPlazo[TiposDeAccesorios.ExtensiónPerpetua][Plazos.Anual] = 010m;

            return pa;
        }

        private static PorcentajesAccesorios GetProcentajes201712()
        {
            // Takes no date parameter, so its version date is fixed here. The call rebuilds the
            // earlier table from scratch, then changes Actualización Bianual from 55 to 60,
            // VersionActualConInstalacion from 25 to 30 and ConvenioDeReposicion from 30 to 25.
            PorcentajesAccesorios pa = GetProcentajes201704(new DateTime(2017, 12, 01));

            pa.PorTipoPlazo[TiposDeAccesorios.Actualización][Plazos.Bianual] = 60;

            pa.PorTipoPlazo[TiposDeAccesorios.VersionActualConInstalacion][Plazos.Anual] = 030;

            pa.PorTipoPlazo[TiposDeAccesorios.ConvenioDeReposicion][Plazos.Ninguno] = 025;

            return pa;
        }

        private static PorcentajesAccesorios GetProcentajesCero(DateTime fecha)
        {
            var pa = new PorcentajesAccesorios(fecha);

            pa.PorTipoPlazo.Add(TiposDeAccesorios.VencimientoInicial, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.Extensión, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.Actualización, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.ActualizaciónCaída, GetDicPorceCero());
            pa.PorTipoPlazo.Add(TiposDeAccesorios.SoporteSinVersiones, GetDicPorceCero());

            // The three single-term types are seeded with only the one term each uses, so their
            // dictionaries hold no entries for the other terms.
            pa.PorTipoPlazo.Add(TiposDeAccesorios.VersionActualConInstalacion, new Dictionary<Plazos, decimal> {{Plazos.Anual, 0m}});
            pa.PorTipoPlazo.Add(TiposDeAccesorios.ConvenioDeReposicion, new Dictionary<Plazos, decimal> {{Plazos.Ninguno, 0m}});
            pa.PorTipoPlazo.Add(TiposDeAccesorios.ExtensiónPerpetua, new Dictionary<Plazos, decimal> {{Plazos.Anual, 0m}});

            return pa;
        }
    }
}
