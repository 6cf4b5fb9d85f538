/*
 * Lists the kinds of record that users can be assigned to, each tagged with a short text code
 * through a Description attribute. The numeric values are implicit and consecutive from Ninguna =
 * 0, so they follow declaration order. For example, OrdenDeTrabajo is 1, OrdenDeMantenimiento is
 * 2, OrdenDeMantenimiento1 to 9 are 3 to 11, and Pesaje closes the list at 107. No code is longer
 * than five characters.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Asignacion
{

    /// <summary>
    /// Adding a member anywhere but at the end shifts the integer value of every member after it.
    /// For example, inserting one before GuiaDeCarga would move GuiaDeCarga from 23 to 24, so code
    /// that stores or compares the numbers would then see a different member.
    /// </summary>
    public enum EntidadesAsignables
    {
        /// <summary>
        /// Ninguna carries an empty code and, being 0, is also the default value of the enum.
        /// </summary>
        [Description("")]
        Ninguna = 0,
        [Description("OT")]
        OrdenDeTrabajo,
        /// <summary>
        /// The base member of each numbered family has its own code (here OMAQU), while the
        /// numbered members use a four-letter stem plus the digit; for example,
        /// OrdenDeMantenimiento3 is OMAQ3 with value 5.
        /// </summary>
        [Description("OMAQU")]
        OrdenDeMantenimiento,
        [Description("OMAQ1")]
        OrdenDeMantenimiento1,
        [Description("OMAQ2")]
        OrdenDeMantenimiento2,
        [Description("OMAQ3")]
        OrdenDeMantenimiento3,
        [Description("OMAQ4")]
        OrdenDeMantenimiento4,
        [Description("OMAQ5")]
        OrdenDeMantenimiento5,
        [Description("OMAQ6")]
        OrdenDeMantenimiento6,
        [Description("OMAQ7")]
        OrdenDeMantenimiento7,
        [Description("OMAQ8")]
        OrdenDeMantenimiento8,
        [Description("OMAQ9")]
        OrdenDeMantenimiento9,
        [Description("OD")]
        OrdenDeDerivados,
        [Description("OSERV")]
        OrdenDeServicio,
        [Description("OSRV1")]
        OrdenDeServicio1,
        [Description("OSRV2")]
        OrdenDeServicio2,
        [Description("OSRV3")]
        OrdenDeServicio3,
        [Description("OSRV4")]
        OrdenDeServicio4,
        [Description("OSRV5")]
        OrdenDeServicio5,
        [Description("OSRV6")]
        OrdenDeServicio6,
        [Description("OSRV7")]
        OrdenDeServicio7,
        [Description("OSRV8")]
        OrdenDeServicio8,
        [Description("OSRV9")]
        OrdenDeServicio9,
        [Description("GC")]
        GuiaDeCarga,
        [Description("MUEST")]
        Muestra,
        /// <summary>
        /// VersionDeProyecto takes 25 and its numbered variants VersionDeProyecto1 to 9 take 26 to
        /// 34.
        /// </summary>
        [Description("VPROY")]
        VersionDeProyecto,
        [Description("VPRY1")]
        VersionDeProyecto1,
        [Description("VPRY2")]
        VersionDeProyecto2,
        [Description("VPRY3")]
        VersionDeProyecto3,
        [Description("VPRY4")]
        VersionDeProyecto4,
        [Description("VPRY5")]
        VersionDeProyecto5,
        [Description("VPRY6")]
        VersionDeProyecto6,
        [Description("VPRY7")]
        VersionDeProyecto7,
        [Description("VPRY8")]
        VersionDeProyecto8,
        [Description("VPRY9")]
        VersionDeProyecto9,
        /// <summary>
        /// From here on, each Description attribute sits at the end of a member's line but applies
        /// to the member on the next line: TIYD2 labels TicketIYD2, not TicketIYD1, and PESAJ
        /// labels Pesaje. The ticket families run in blocks of nine: IYD is 35–43, PCP 44–52, STK
        /// 53–61, VYC 62–70, MAN 71–79, CAL 80–88, UBI 89–97 and SER 98–106.
        /// </summary>
        [Description("TIYD1")]
        TicketIYD1, [Description("TIYD2")]
        TicketIYD2, [Description("TIYD3")]
        TicketIYD3, [Description("TIYD4")]
        TicketIYD4, [Description("TIYD5")]
        TicketIYD5, [Description("TIYD6")]
        TicketIYD6, [Description("TIYD7")]
        TicketIYD7, [Description("TIYD8")]
        TicketIYD8, [Description("TIYD9")]
        TicketIYD9, [Description("TPCP1")]
        TicketPCP1, [Description("TPCP2")]
        TicketPCP2, [Description("TPCP3")]
        TicketPCP3, [Description("TPCP4")]
        TicketPCP4, [Description("TPCP5")]
        TicketPCP5, [Description("TPCP6")]
        TicketPCP6, [Description("TPCP7")]
        TicketPCP7, [Description("TPCP8")]
        TicketPCP8, [Description("TPCP9")]
        TicketPCP9, [Description("TSTK1")]
        TicketSTK1, [Description("TSTK2")]
        TicketSTK2, [Description("TSTK3")]
        TicketSTK3, [Description("TSTK4")]
        TicketSTK4, [Description("TSTK5")]
        TicketSTK5, [Description("TSTK6")]
        TicketSTK6, [Description("TSTK7")]
        TicketSTK7, [Description("TSTK8")]
        TicketSTK8, [Description("TSTK9")]
        TicketSTK9, [Description("TVYC1")]
        TicketVYC1, [Description("TVYC2")]
        TicketVYC2, [Description("TVYC3")]
        TicketVYC3, [Description("TVYC4")]
        TicketVYC4, [Description("TVYC5")]
        TicketVYC5, [Description("TVYC6")]
        TicketVYC6, [Description("TVYC7")]
        TicketVYC7, [Description("TVYC8")]
        TicketVYC8, [Description("TVYC9")]
        TicketVYC9, [Description("TMAN1")]
        TicketMAN1, [Description("TMAN2")]
        TicketMAN2, [Description("TMAN3")]
        TicketMAN3, [Description("TMAN4")]
        TicketMAN4, [Description("TMAN5")]
        TicketMAN5, [Description("TMAN6")]
        TicketMAN6, [Description("TMAN7")]
        TicketMAN7, [Description("TMAN8")]
        TicketMAN8, [Description("TMAN9")]
        TicketMAN9, [Description("TCAL1")]
        TicketCAL1, [Description("TCAL2")]
        TicketCAL2, [Description("TCAL3")]
        TicketCAL3, [Description("TCAL4")]
        TicketCAL4, [Description("TCAL5")]
        TicketCAL5, [Description("TCAL6")]
        TicketCAL6, [Description("TCAL7")]
        TicketCAL7, [Description("TCAL8")]
        TicketCAL8, [Description("TCAL9")]
        TicketCAL9, [Description("TUBI1")]
        TicketUBI1, [Description("TUBI2")]
        TicketUBI2, [Description("TUBI3")]
        TicketUBI3, [Description("TUBI4")]
        TicketUBI4, [Description("TUBI5")]
        TicketUBI5, [Description("TUBI6")]
        TicketUBI6, [Description("TUBI7")]
        TicketUBI7, [Description("TUBI8")]
        TicketUBI8, [Description("TUBI9")]
        TicketUBI9, [Description("TSER1")]
        TicketSER1, [Description("TSER2")]
        TicketSER2, [Description("TSER3")]
        TicketSER3, [Description("TSER4")]
        TicketSER4, [Description("TSER5")]
        TicketSER5, [Description("TSER6")]
        TicketSER6, [Description("TSER7")]
        TicketSER7, [Description("TSER8")]
        TicketSER8, [Description("TSER9")]
        TicketSER9, [Description("PESAJ")]
        Pesaje
    }
}
