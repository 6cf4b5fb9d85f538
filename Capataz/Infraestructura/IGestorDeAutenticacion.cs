using CAPATAZ.Infraestructura.Modelo;
using LoginUser = CAPATAZ.Modelo.Infraestructura.Login;

namespace CAPATAZ.Infraestructura
{
    public interface IGestorDeAutenticacion
    {
        /// <summary>
        /// GestorDeAutenticacion throws here when nobody is logged in.
        /// </summary>
        IUserToken GetUserToken();

        /// <summary>
        /// Replaces any current token. Until this succeeds, GetUserToken has nothing to return.
        /// </summary>
        IUserToken NewUserToken(LoginUser loginUser);
    }
}
