/*
 * Keeps the token of the user logged in to CAPATAZ. NewUserToken clears the old token and user
 * scope, then looks the user up by name and builds a Working token with a Tango licence
 * certificate and the configured Diccionario. GetUserToken returns that token, or throws if no
 * login has succeeded.
 */
using System;
using AstorCli;
using CAPATAZ.Exceptions;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Seguridad.Autenticacion
{
    /// <summary>
    /// El usuario logueado en CAPATAZ: lo valida contra el Diccionario de Tango y guarda su token.
    /// </summary>
    public class GestorDeAutenticacion : IGestorDeAutenticacion
    {
        /// <summary>
        /// Null until NewUserToken succeeds, and reset at the start of every login.
        /// </summary>
        private IUserToken userToken;

        public GestorDeAutenticacion(GestorDeUsuarios gestorDeUsuarios, ILogOn logOnTango)
        {
            GestorDeUsuarios = gestorDeUsuarios;
            LogOnTango = logOnTango;
        }

        private GestorDeUsuarios GestorDeUsuarios { get; }

        private ILogOn LogOnTango { get; }

        public IUserToken GetUserToken() =>
            userToken ?? throw new InvalidOperationException("No hay ningún Usuario logueado en CAPATAZ!");

        public IUserToken NewUserToken(Login loginUser)
        {
            // The token is cleared before the lookup, so a user that is not found leaves no stale
            // token behind and GetUserToken throws.
            userToken = null;
            AFac.KillUserScope();
            var nombre = loginUser.Usuario.Nombre;
            var usuario = GestorDeUsuarios.GetUsuario(nombre) ?? throw new EntidadInexistenteException<Usuario>($"Con Nombre: {nombre}.");
            userToken = new UserToken(usuario, new CertificadoDeLicenciaTg(LogOnTango), TipoToken.Working, Config.Diccionario);
            return userToken;
        }
    }
}
