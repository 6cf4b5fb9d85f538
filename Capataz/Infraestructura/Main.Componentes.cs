using AstorCli;
using Autofac;
using Autofac.Core;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Datos;
using CAPATAZ.Infraestructura.Seguridad;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Infraestructura.Seguridad.Autorizacion;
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
            // Parámetros del equipo (HKLM), del usuario de Windows (HKCU), del sistema (CAPATAZ.INI del servidor) y de la empresa (CZPARAMETROS)
            builder.RegisterType<GestorDeRegistryLocalMachine>().SingleInstance();
            builder.RegisterType<GestorDeRegistryCurrentUser>().SingleInstance();
            builder.RegisterType<GestorParametrosEquipo>().SingleInstance();
            builder.RegisterType<GestorParametrosWinUser>().SingleInstance();
            builder.Register(c => new GestorParametrosSistema(new GestorDeINIs(Config.PathCapatazIniServer))).SingleInstance();
            // Resolved in a CompanySession scope. GetUltimaEmpresa must already have a company, or
            // this resolve throws.
            builder.Register(c => new ReaderWriterStringFromDb(Motor(c, c.Resolve<IGestorDeEmpresas>().GetUltimaEmpresa())))
                .As<IReaderWriterStringFromDb>().InstancePerMatchingLifetimeScope("CompanySession");
            builder.RegisterType<GestorParametrosEmpresa>().InstancePerMatchingLifetimeScope("CompanySession");

            // Motor SQL Server y Diccionario de Tango
            builder.RegisterType<MotorMsSql>();
            // Every ICrudReadDicc<T> gets its IMotorDb parameter from a motor on
            // Config.Diccionario.
            builder.RegisterGeneric(typeof(CrudReadDicc<>)).As(typeof(ICrudReadDicc<>))
                .WithParameter((p, c) => p.ParameterType == typeof(IMotorDb), (p, c) => Motor(c, Config.Diccionario))
                .InstancePerMatchingLifetimeScope("CapatazSession");

            // Usuarios, empresas, autenticación y autorización
            builder.Register(c => new LogOn()).As<ILogOn>().InstancePerMatchingLifetimeScope("CapatazSession");
            builder.RegisterType<GestorDeUsuarios>().InstancePerMatchingLifetimeScope("CapatazSession");
            builder.RegisterType<GestorDeAutenticacion>().As<IGestorDeAutenticacion>().InstancePerMatchingLifetimeScope("CapatazSession");
            // InstancePerMatchingLifetimeScope makes Autofac throw if no enclosing scope carries
            // that tag.
            builder.RegisterType<GestorDeEmpresas>().As<IGestorDeEmpresas>().InstancePerMatchingLifetimeScope("UserSession");
            builder.RegisterType<GestorDePermisos>().As<IGestorDePermisos>().InstancePerMatchingLifetimeScope("UserSession");
            builder.RegisterType<GestorDeAccesosEmp>().As<IGestorDeAccesosEmp>().InstancePerMatchingLifetimeScope("UserSession");
            builder.RegisterType<GestorDeAutorizacion>().InstancePerMatchingLifetimeScope("UserSession");

            // Licencia y procesos
            builder.RegisterType<GestorDeCertificadosDeLicencia>().SingleInstance();
            builder.RegisterType<GestorDeProcesos>().SingleInstance();
        }

        // El motor de la base de datos con el usuario SQL de CAPATAZ.
        private static IMotorDb Motor(IComponentContext c, IBaseDeDatos baseDeDatos) =>
            c.Resolve<MotorMsSql>(new TypedParameter(typeof(IBaseDeDatos), baseDeDatos),
                new NamedParameter("user", Config.UsuarioSql),
                new NamedParameter("pass", Config.GetPasswordZenvefenSql()));
    }
}
