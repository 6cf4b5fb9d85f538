/*
 * Builds the per-company session token after checking that the current user may open a company and
 * that its SQL Server database is usable. NewCompanyToken drives the flow: it drops any previous
 * token and company scope, checks permission and the enabled flag, and then, for the company and
 * for its alternative company, opens an engine, reads the CAPATAZ and Axoft versions from the
 * database and derives a state from table presence and a version comparison. It then checks the
 * SQL Server version and edition against the licence, rejects any state other than Integrada, and
 * compares the Axoft database version with the licence. The resulting token is kept in a property;
 * GetCompanyToken returns it and throws while none is set.
 */
#region using

using System;
using System.Linq;
using Autofac;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Datos;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Modelo.Infraestructura;
using ZalteRex.Torbevan.Modelo.Enums;

#endregion

namespace CAPATAZ.Infraestructura.Seguridad.Autorizacion
{
  // ReSharper disable once UnusedMember.Global
  internal class GestorDeAccesosEmp : IGestorDeAccesosEmp
  {
    public GestorDeAccesosEmp(IGestorDeAutenticacion gestorDeAutenticacion,
      IGestorDeEmpresas gestorDeEmpresas, IGestorDePermisos gestorDePermisos,
      GestorDeCertificadosDeLicencia gestorDeCertificadosDeLicencia)
    {
      GestorDeAutenticacion = gestorDeAutenticacion;
      GestorDeEmpresas = gestorDeEmpresas;
      GestorDePermisos = gestorDePermisos;
      GestorDeCertificadosDeLicencia = gestorDeCertificadosDeLicencia;
    }

    /// <summary>
    /// Resolves a MotorMsSql from the Autofac container for this company, passing the company as
    /// its IBaseDeDatos and the configured SQL user and password as the named parameters "user" and
    /// "pass".
    /// </summary>
    private static IMotorDb GetMotor(Empresa empresa)
    {
      // ReSharper disable once RedundantTypeArgumentsOfMethod
      return AFac.R.Resolve<MotorMsSql>(new TypedParameter(typeof(IBaseDeDatos), empresa),
        new NamedParameter("user", Config.UsuarioSql),
        new NamedParameter("pass", Config.GetPasswordZenvefenSql()));
    }

    /// <summary>
    /// The access check comes first, so the version queries run only against a reachable database.
    /// SeteaEstado must follow SetVersiones because it reads the VersionDbCapataz that SetVersiones
    /// stores.
    /// </summary>
    private void CheckAccesoAndSetVersionesAndEstado(Empresa empresa)
    {
      var motor = GetMotor(empresa);
      motor.CheckAccesoDeBaseDeDatos();
      SetVersiones(empresa, motor);
      SeteaEstado(empresa, motor);
    }

    private static bool EsCapatazGold(ZalteRex.Torbevan.Modelo.Producto producto)
    {
      return producto.Categoria == Categoria.Gold;
    }

    private static void CheckEdicionSql(CertificadoDeLicenciaTg certificadoDeLicenciaTg,
      Empresa empresa, CAPATAZ.Modelo.Infraestructura.CertificadoDeLicencia certificadoDeLicencia)
    {
      if (certificadoDeLicencia.Tipo != Margarita.Modelo.TipoDeLicencia.Demo)
      {
        throw new NotImplementedException("Revisar Tests Antes de Liberar.");
      }

      var motor = GetMotor(empresa);
      var sqlProperties = motor.GetMotorDbProperties();

      // Gold products return right after the SQL version check, so they skip both the Tango
      // category check and the free-engine check.
      ValidaVersionSql(sqlProperties);

      if (EsCapatazGold(certificadoDeLicencia.Producto))
        return;

      CheckTangoNotGold(certificadoDeLicenciaTg, certificadoDeLicencia.Producto);

      CheckMotorDbNotFree(sqlProperties);
    }

    /// <summary>
    /// Returns quietly when the engine reports itself as free, such as MS-SQL Express; any other
    /// edition throws with its product, edition, version, service pack and server.
    /// </summary>
    private static void CheckMotorDbNotFree(MotorDbProperties sqlProperties)
    {
      if (sqlProperties.IsFree)
        return;
      throw new Exception(
        $@"Esta edición de CAPATAZ es sólo
compatible con Motores de Base de Datos gratuitos.
Como por ejemplo: MS-SQL Express.
Producto: {sqlProperties.LongVersion}
Edición: {sqlProperties.Edition}
Versión: {sqlProperties.ProductVersion}
ServicePack: {sqlProperties.ServicePack}
Servidor: {sqlProperties.ServerName}
");
    }

    private static void CheckTangoNotGold(CertificadoDeLicenciaTg certificadoDeLicenciaTg,
      ZalteRex.Torbevan.Modelo.Producto producto)
    {
      var tangoEnCat = certificadoDeLicenciaTg.Categoria.ToUpper();
      const string GOLD = "GOLD";
      const string PLUS = "PLUS";
      // && binds tighter than ||, so this throws for any category containing GOLD, or for one
      // containing both PLUS and X. The test is case-insensitive because of ToUpper. For example,
      // "x-plus" becomes "X-PLUS" and throws, while "PLUS" alone passes.
      if (tangoEnCat.Contains(GOLD) || tangoEnCat.Contains(PLUS) && tangoEnCat.Contains("X"))
      {
        throw new Exception(
          $@"Esta edición de CAPATAZ no es compatible con TANGO X-PLUS ó GOLD.
Para soportarla debe Adquirir el Upgrade de las Licencias de CAPATAZ a Categoría {GOLD}.
Edición Actual: " + producto.Descripcion);
      }
    }

    /// <summary>
    /// Treated as desintegrada when no table name matches CZSTA1%. SeteaEstado asks this only after
    /// EstaIntegrada has found a CZAS3% table.
    /// </summary>
    private static bool EstaDesintegrada(IMotorDb motor)
    {
      const string Q =
        @"
SELECT TOP 1 T.table_name 
  FROM information_schema.tables T 
 WHERE T.table_name LIKE 'CZSTA1%'
";
      return motor.GetDataTable(Q).Rows.Count == 0;
    }

    private static bool EstaIntegrada(IMotorDb motor)
    {
      const string Q =
        @"
SELECT TOP 1 T.table_name 
  FROM information_schema.tables T 
 WHERE T.table_name LIKE 'CZAS3%'
";
      return motor.GetDataTable(Q).Rows.Count > 0;
    }

    /// <summary>
    /// Maps each state to the message shown to the user; only Integrada yields "OK". Any state not
    /// listed yields "", which CheckEstado also treats as a failure.
    /// </summary>
    private static string GetStringFromEstado(Empresa empresa)
    {
      switch (empresa.Estado)
      {
        case EstadoDeEmpresa.Desconocido:
          return $@"La Empresa esta en estado DESCONOCIDO!!!
Comuníquese con su proveedor habitual.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.";
        case EstadoDeEmpresa.NoIntegrada:
          return $@"La empresa {empresa.Nombre} no está Integrada!
Desea Ud. Integrar la empresa?
Si el problema persiste, ingrese al Administrador de CAPATAZ para Integrarla.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.";
        case EstadoDeEmpresa.Convertir:
          return $@"La empresa {empresa.Nombre} debe ser CONVERTIDA!
Desea Ud. Convertir la empresa?
Si el problema persiste, ingrese al Administrador de CAPATAZ para Convertirla.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.'";
        case EstadoDeEmpresa.Reintegrar:
          return $@"La empresa {empresa.Nombre} debe ser REINTEGRADA!
Desea Ud. Reintegrar la empresa?
Si el problema persiste, ingrese al Administrador de CAPATAZ para Reintegrarla.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.
La fecha de integración de la base de datos {empresa.NombreDb} de CAPATAZ
no coincide con la fecha de integración de la base de datos de Tango.";
        case EstadoDeEmpresa.Integrada:
          return "OK";
        case EstadoDeEmpresa.ReleaseSuperior:
          return $@"El Release de la DB es Superior al de CAPATAZ!
Comuníquese con su proveedor habitual.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.";
        case EstadoDeEmpresa.VersionSuperior:
          return $@"La Versión de la DB es Superior a la de CAPATAZ!
Comuníquese con su proveedor habitual.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.";
        case EstadoDeEmpresa.Desintegrada:
          return $@"La empresa {empresa.Nombre} actualmente se encuentra Desintegrada y debe ser CONVERTIDA!
Desea Ud. Volver a Integrar y Convertir la empresa?
Si el problema persiste, ingrese al Administrador de CAPATAZ para Convertirla.
La versión de la base de datos {empresa.NombreDb} es {empresa.VersionDbCapataz},
mientras que CAPATAZ es versión {Config.VersionCapatazExe}.";
        default:
          return "";
      }
    }

    /// <summary>
    /// Takes the largest numeric version recorded for module STA, or 0 if there is none. Values
    /// below 1000 are multiplied by 1000, so 95 becomes 95000 while 1200 stays 1200. The integer is
    /// then handed to VersionHelper as a string.
    /// </summary>
    private static Version GetVersionAxoftDb(IMotorDb motor)
    {
      var qv = @"
SET NOCOUNT ON
DECLARE @ver AS INTEGER

SELECT @ver = ISNULL(MAX(CAST(LTRIM(version) AS INT)), 0)
  FROM VERSION
 WHERE UPPER(modulo) = 'STA'
   AND ISNUMERIC(version) = 1

SELECT CASE WHEN @ver < 1000 THEN @ver * 1000 ELSE @ver END AS version
";

      var v = motor.GetEscalar<int>(qv);
      return VersionHelper.GetVersionFromString(v.ToString());
    }

    /// <summary>
    /// With conRelease, reads the highest VERSION_INTEGRA entry from CZVERSIONES, falling back to
    /// '0000' when the table or the rows are missing. Without it, reads AP10 when a CZAP10 table
    /// exists and AS13 otherwise.
    /// </summary>
    private static Version GetVersionCapatazDb(IMotorDb motor, bool conRelease)
    {
      string q;
      if (conRelease)
        q = @"
SET NOCOUNT ON
IF EXISTS (
    SELECT table_name
    FROM information_schema.tables
    WHERE table_name = 'CZVERSIONES'
  )
  SELECT CAST(ISNULL(LTRIM(MAX(version)), '0000') AS VARCHAR(10)) AS version
  FROM CZVERSIONES
  WHERE UPPER(cod_arch) = 'VERSION_INTEGRA'
ELSE
  SELECT CAST('0000' AS VARCHAR(10)) AS version
";
      else
        q = @"
SET NOCOUNT ON
IF EXISTS (
    SELECT table_name
    FROM information_schema.tables
    WHERE table_name = 'CZVERSIONES'
  )
  IF EXISTS (
      SELECT table_name
      FROM information_schema.tables
      WHERE table_name = 'CZAP10'
    )
    SELECT CAST(ISNULL(LTRIM(MAX(version)), '0000') AS VARCHAR(10)) AS version
    FROM CZVERSIONES
    WHERE UPPER(cod_arch) = 'AP10'
  ELSE
    SELECT CAST(LTRIM(MAX(version)) AS VARCHAR(10)) AS version
    FROM CZVERSIONES
    WHERE UPPER(cod_arch) = 'AS13'
ELSE
  SELECT CAST('0000' AS VARCHAR(10)) AS version 
";

      var version = motor.GetEscalar<string>(q);

      return VersionHelper.GetVersionFromString(version);
    }

    /// <summary>
    /// The permission check runs before anything else. Only an exact "N" in Habilitada is rejected;
    /// any other value proceeds to the database checks.
    /// </summary>
    private void SeteaEmpresa(Empresa empresa)
    {
      // ReSharper disable ArrangeThisQualifier
      GestorDePermisos.CheckPermisoEmpresa(empresa.Id);
      // ReSharper restore ArrangeThisQualifier
      if (empresa.Habilitada == "N")
        throw new InvalidOperationException(
          $@"La Empresa {empresa} está en Estado
Habilitada={empresa.Habilitada}
Se puede hablilitar desde el Administrador General de TANGO.");
      CheckAccesoAndSetVersionesAndEstado(empresa);
    }

    /// <summary>
    /// Reads the alternative company's database name from the company parameters, loads that
    /// company, and runs the same access, version and state steps on it before attaching it. A
    /// failure here aborts NewCompanyToken.
    /// </summary>
    private void SeteaEmpresaAlt(Empresa empresa)
    {
      var gestorParametrosEmpresa = GestorParametrosEmpresa.Instance;
      var dbName = gestorParametrosEmpresa.Read("EMPRESA_ALTERNATIVA", "NOMBRE_DB");
      var empresaAlternativa = GestorDeEmpresas.GetEmpresaFromDbName(dbName);
      CheckAccesoAndSetVersionesAndEstado(empresaAlternativa);
      empresa.EmpresaAlternativa = empresaAlternativa;
    }

    /// <summary>
    /// The order of checks decides the state. A null version gives Desconocido; no CZAS3% table
    /// gives NoIntegrada; integrated but without CZSTA1% tables gives Desintegrada. When
    /// SonMismaVersion accepts both versions, only Build decides: equal gives Integrada, a lower DB
    /// build gives Reintegrar (for example, DB build 3 against exe build 5), and a higher one gives
    /// ReleaseSuperior. Otherwise a higher DB version gives VersionSuperior and a lower one gives
    /// Convertir.
    /// </summary>
    private static void SeteaEstado(Empresa empresa, IMotorDb motor)
    {
      if (empresa.VersionDbCapataz == null)
        empresa.Estado = EstadoDeEmpresa.Desconocido;
      else
      {
        if (EstaIntegrada(motor))
        {
          if (EstaDesintegrada(motor))
            empresa.Estado = EstadoDeEmpresa.Desintegrada;
          else
          {
            if (VersionHelper.SonMismaVersion(empresa.VersionDbCapataz, Config.VersionCapatazExe))
            {
              if (empresa.VersionDbCapataz.Build == Config.VersionCapatazExe.Build)
                empresa.Estado = EstadoDeEmpresa.Integrada;
              else
              {
                if (empresa.VersionDbCapataz.Build < Config.VersionCapatazExe.Build)
                  empresa.Estado = EstadoDeEmpresa.Reintegrar;
                else
                  empresa.Estado = EstadoDeEmpresa.ReleaseSuperior;
              }
            }
            else
            {
              if (empresa.VersionDbCapataz > Config.VersionCapatazExe)
                empresa.Estado = EstadoDeEmpresa.VersionSuperior;
              else
              {
                if (empresa.VersionDbCapataz < Config.VersionCapatazExe)
                  empresa.Estado = EstadoDeEmpresa.Convertir;
              }
            }
          }
        }
        else
          empresa.Estado = EstadoDeEmpresa.NoIntegrada;
      }
    }

    private static void SetVersiones(Empresa empresa, IMotorDb motor)
    {
      empresa.SetVersionDbCapataz(GetVersionCapatazDb(motor, true));
      empresa.SetVersionDbAxoft(GetVersionAxoftDb(motor));
    }

    /// <summary>
    /// Major version 11 is SQL Server 2012, so anything below it, such as 10.50, is rejected.
    /// </summary>
    private static void ValidaVersionSql(MotorDbProperties sqlProperties)
    {
      if (sqlProperties.ProductVersion.Major < 11)
      {
        throw new Exception(
          $@"Esta Versión de CAPATAZ funciona con MS-SQL 2012 o superior.
Producto:{sqlProperties.LongVersion}
Edición: {sqlProperties.Edition}
Versión: {sqlProperties.ProductVersion}
ServicePack:{sqlProperties.ServicePack}");
      }
    }

    #region Campos Privados

    /// <summary>
    /// Stays null until NewCompanyToken completes every check, and is reset to null at the start of
    /// each new attempt.
    /// </summary>
    private CompanyToken CompanyToken { get; set; }
    private IGestorDeAutenticacion GestorDeAutenticacion { get; }
    private GestorDeCertificadosDeLicencia GestorDeCertificadosDeLicencia { get; }
    private IGestorDeEmpresas GestorDeEmpresas { get; }
    private IGestorDePermisos GestorDePermisos { get; }

    #endregion Campos

    #region Métodos internos

    /// <summary>
    /// Turns any state other than Integrada into an exception whose message is the state's text.
    /// </summary>
    internal static void CheckEstado(Empresa empresa)
    {
      var s = GetStringFromEstado(empresa);
      if (s != "OK")
        throw new Exception(s);
    }

    /// <summary>
    /// Skipped for Demo licences and for System tokens. Otherwise, the Axoft version read from the
    /// database must equal the version in the user's Tango licence certificate.
    /// </summary>
    internal static void CheckVersionAx(IUserToken userToken, Empresa empresa,
      CAPATAZ.Modelo.Infraestructura.CertificadoDeLicencia certificadoLicencia)
    {
      if (certificadoLicencia.Tipo != Margarita.Modelo.TipoDeLicencia.Demo &&
        userToken.TipoToken != TipoToken.System)
      {
        var vdb = empresa.VersionDbAxoft;
        var vex = userToken.CertificadoDeLicenciaTg.VersionDeLicencia;
        if (vdb != vex)
          throw new Exception(
            $@"Incoherencia de Versión de Tango!
La base de datos {empresa.NombreDb} es versión {vdb})
mientras que Tango es versión {vex}");
      }
    }

    #endregion

    #region IGestorDeAccesosEmp

    public CompanyToken GetCompanyToken()
    {
      if (CompanyToken == null)
      {
        var userToken = GestorDeAutenticacion.GetUserToken();
        throw new InvalidOperationException(
          "El Usuario '" + userToken.Usuario.Nombre +
          "', no está logueado a Ninguna Empresa!");
      }

      return CompanyToken;
    }

    public CompanyToken NewCompanyToken(int idEmpresa)
    {
      // Clearing the token and killing the company scope before any check means that a failed
      // attempt leaves no usable token, so GetCompanyToken throws afterwards instead of returning
      // the previous company.
      CompanyToken = null;
      AFac.KillCompanyScope();
      var userToken = GestorDeAutenticacion.GetUserToken();
      var empresa = GestorDeEmpresas.GetEmpresa(idEmpresa);
      SeteaEmpresa(empresa);
      SeteaEmpresaAlt(empresa);
      var certificado = GestorDeCertificadosDeLicencia.GetCertificado();
      // The edition check needs the certificate and the Tango certificate from the user token; it
      // runs after both companies have their versions and state set.
      CheckEdicionSql(userToken.CertificadoDeLicenciaTg, empresa, certificado);
      CheckEstado(empresa);
      CheckVersionAx(userToken, empresa, certificado);
      CompanyToken =
        new CompanyToken(userToken, empresa, certificado, TipoToken.Working);
      return CompanyToken;
    }

    #endregion
  }
}
