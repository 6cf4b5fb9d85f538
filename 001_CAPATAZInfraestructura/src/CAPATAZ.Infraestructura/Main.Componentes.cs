using Autofac;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Infraestructura.Utils;

namespace CAPATAZ.Infraestructura
{
    public partial class Main
    {
        /// <summary>
        /// Registra los componentes de CAPATAZ en el contenedor de Autofac, cada uno con la vida del Scope del que se resuelve.
        /// </summary>
        private static void AFac_OnRegisteringComponents(object sender, ContainerBuilder builder)
        {
            // Parámetros del equipo (HKLM), del usuario de Windows (HKCU) y del sistema (CAPATAZ.INI del servidor)
            builder.RegisterType<GestorDeRegistryLocalMachine>().SingleInstance();
            builder.RegisterType<GestorDeRegistryCurrentUser>().SingleInstance();
            builder.RegisterType<GestorParametrosEquipo>().SingleInstance();
            builder.RegisterType<GestorParametrosWinUser>().SingleInstance();
            builder.Register(c => new GestorParametrosSistema(new GestorDeINIs(Config.PathCapatazIniServer))).SingleInstance();

            // Licencia y procesos
            builder.RegisterType<GestorDeCertificadosDeLicencia>().SingleInstance();
            builder.RegisterType<GestorDeProcesos>().SingleInstance();
        }
    }
}
