using Autofac;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Utils;
using Autofac.Core;
using Newtonsoft.Json;

namespace CAPATAZ.Infraestructura
{
    public partial class Main
    {
        static Main()
        {
            // The static constructor attaches the handler once per AppDomain, before Setup body
            // runs.
            AFac.OnRegisteringComponents += AFac_OnRegisteringComponents;
        }

        /// <summary>
        /// Se asegura de que esten registraods los componentes de Autofac
        /// </summary>
        public static void Setup()
        {
            // fuerza a que se ejecutaen los OnRegisteringComponents
            AFac.RegistrarComponentes();
        }
    }
}
