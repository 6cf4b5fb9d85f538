using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura
{
    public interface IGestorDeAccesosEmp
    {
        CompanyToken GetCompanyToken();
        /// <summary>
        /// Unlike GetCompanyToken, this takes the company id explicitly.
        /// </summary>
        CompanyToken NewCompanyToken(int idEmpresa);
    }
}
