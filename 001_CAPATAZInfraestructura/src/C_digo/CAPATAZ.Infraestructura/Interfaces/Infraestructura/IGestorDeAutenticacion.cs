using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Infraestructura
{
    public interface IGestorDeAutenticacion
    {
        IUserToken GetUserToken();

        IUserToken NewUserToken(LoginUser loginUser);
    }
}
