/*
 * Holds the user of one logon and, depending on the constructor, the COM logon object or user
 * token; Empresa and CompanyToken are set later from inside the assembly.
 */
using System;
using caplogon;
using CAPATAZ.Infraestructura;
using Newtonsoft.Json;

namespace CAPATAZ.Modelo.Infraestructura
{
	public sealed class Login
	{
        /// <summary>
        /// Passes an empty name, which Usuario accepts because only null is rejected.
        /// </summary>
        public Login() : this("") { }
        /// <summary>
        /// Taken in UTC when the object is built and never updated afterwards.
        /// </summary>
        public DateTime LastTime { get; } = DateTime.UtcNow;

        public Login(string userName) => Usuario = new Usuario(userName);
		internal Login(Iul_logon zenvefenLogon)
		{
            this.ZenvefenLogon = zenvefenLogon ?? throw new ArgumentNullException("zenvefenLogon");
            this.Usuario = new Usuario(zenvefenLogon.get_usu());
		}
        /// <summary>
        /// Reuses the token's Usuario instead of building one, and creates a fresh ul_logon for
        /// ZenvefenLogon.
        /// </summary>
        internal Login(IUserToken userToken)
        {
            this.UserToken = userToken ?? throw new ArgumentNullException("userToken");
            this.Usuario = this.UserToken.Usuario;
            ZenvefenLogon = new ul_logon();
        }

		public Usuario Usuario { get; }
		public override string ToString() => Usuario.Nombre;

		// Para retener la empresa -> se re-abre/ se re-cierra con/si el Login se sale/vuelve
		public Empresa Empresa { get; internal set; }

        /// <summary>
        /// Newtonsoft skips these members, so serialized JSON carries only the user, time and
        /// company.
        /// </summary>
        [JsonIgnore]
        public Iul_logon ZenvefenLogon { get; }

        [JsonIgnore]
        public IUserToken UserToken { get; }

        [JsonIgnore]
        public CompanyToken CompanyToken
        {
            get;
            internal set; 
        }
    }
}
