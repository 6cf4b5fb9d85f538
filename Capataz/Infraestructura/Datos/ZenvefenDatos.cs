/*
 * Connects the app to SQL Server and prepares its SQL login and database user. MotorMsSql supplies
 * the SqlClient connection, data adapter and connection string to its MotorDb base, and runs T-SQL
 * batches to check the database, its access mode and the engine properties. It can also create or
 * restore the login and database user named by Config.UsuarioSql. The batches read BaseDeDatos,
 * User and Pass from the base class. ZenvefenDatos holds process-wide timeouts, and the connection
 * string reads the connection timeout from it.
 */
using System;
using System.Data.Common;

using CAPATAZ.Infraestructura.Configuracion;

namespace CAPATAZ.Infraestructura.Datos {
    public class MotorMsSql : MotorDb {
        /// <summary>
        /// Runs only when the configured login has no active SQL user with database access here. It
        /// first hands any schemas the user owns to dbo, because DROP USER fails while the user
        /// owns a schema. It then recreates the user and adds it to db_owner, and finally gives the
        /// schemas saved in #tempsch back to the user.
        /// </summary>
        string GetCreatePersonalConnectionUsuZenvefenEnDataBase() => $@"
DECLARE @execauth AS VARCHAR(MAX)
IF NOT EXISTS ( SELECT L.name 
                  FROM sysusers U INNER JOIN MASTER..syslogins L ON U.sid = L.sid 
                 WHERE L.name = '{Config.UsuarioSql}'
                   AND U.hasdbaccess = 1
                   AND U.islogin = 1
                   AND U.issqluser = 1  ) 
BEGIN 
IF EXISTS (SELECT TOP 1 name FROM sys.schemas WHERE name = '{Config.UsuarioSql}')
	EXEC('DROP SCHEMA {Config.UsuarioSql}')
			
IF EXISTS(SELECT TOP 1 name FROM sys.schemas WHERE principal_id = USER_ID('{Config.UsuarioSql}'))
    BEGIN
	SELECT name INTO #tempsch FROM sys.schemas WHERE principal_id = USER_ID('{Config.UsuarioSql}')
	SELECT @execauth = ISNULL(@execauth,'') 
                     + 'EXEC(''ALTER AUTHORIZATION ON SCHEMA::['+T.name+'] TO [dbo]'') '
	  FROM #tempsch T
	EXEC(@execauth)
    END

IF EXISTS(SELECT name FROM sysusers WHERE name = '{Config.UsuarioSql}')
    EXEC('DROP USER {Config.UsuarioSql}')
EXEC sp_grantdbaccess '{Config.UsuarioSql}' 
EXEC sp_addrolemember 'db_owner', '{Config.UsuarioSql}'

IF OBJECT_ID('tempdb..#tempsch') IS NOT NULL
    BEGIN
	SET @execauth = ''
	SELECT @execauth = ISNULL(@execauth,'') 
                     + 'EXEC(''ALTER AUTHORIZATION ON SCHEMA::[' + T.name + '] TO [{Config.UsuarioSql}]'') '
      FROM #tempsch T
	EXEC(@execauth)
    END 
END
";
        /// <summary>
        /// Creates the login with a fixed initial password and turns CHECK_POLICY off. It then
        /// replaces that password with the one from Config and adds the login to the sysadmin
        /// server role.
        /// </summary>
        string GetCreatePersonalConnectionUsuZenvefenEnServidor() => $@"DECLARE @login AS VARCHAR(30)
SET @login = '{Config.UsuarioSql}'
EXEC sp_addlogin @loginame = @login
               , @passwd = 'INITIAL_PASSWORD_PLACEHOLDER'
               , @deflanguage = 'us_english'
               , @encryptopt = NULL
EXEC('ALTER LOGIN [' + @login + '] WITH CHECK_POLICY = OFF')
EXEC sp_password @old = 'INITIAL_PASSWORD_PLACEHOLDER'
               , @new = '{Config.GetPasswordZenvefenSql()}'
               , @loginame = @login
EXEC sp_addsrvrolemember @loginame = @login
                       , @rolename = 'sysadmin'
";

        /// <summary>
        /// Doubles single quotes so the value fits inside a T-SQL string literal, so O'Brien
        /// becomes O''Brien; null stays null.
        /// </summary>
        static string SqlLiteral(string value) => value?.Replace("'", "''");

        /// <summary>
        /// Doubles closing brackets so the value fits inside a [bracketed] identifier, so a]b
        /// becomes a]]b.
        /// </summary>
        static string SqlIdentifier(string value) => value?.Replace("]", "]]");

        public MotorMsSql(IBaseDeDatos db, string user, string pass)
            : base(db, user, pass)
        {
        }

        protected override void CreaUsuZenvefenEnDataBase()
        {
            string cmd = GetCreatePersonalConnectionUsuZenvefenEnDataBase();
            ExecuteCommand(cmd);
        }

        protected override void CreaUsuZenvefenEnServidor()
        {
            string cmd = GetCreatePersonalConnectionUsuZenvefenEnServidor();
            ExecuteCommand(cmd);
        }

        protected override DbConnection DbConnectionFactory(string connectionString)
            => new System.Data.SqlClient.SqlConnection(connectionString);

        protected override string GenConnectionString()
        {
            // PersistSecurityInfo keeps the password readable in the connection's ConnectionString
            // after it opens. MultipleActiveResultSets allows several open readers on one
            // connection.
            return new System.Data.SqlClient.SqlConnectionStringBuilder() {
                // ADO.NET Connection Strings
                // https://docs.microsoft.com/en-us/dotnet/framework/data/adonet/connection-strings
                DataSource = BaseDeDatos.NombreServer,
                InitialCatalog = BaseDeDatos.NombreDb,
                UserID = User,
                Password = Pass,
                PersistSecurityInfo = true,
                MultipleActiveResultSets = true,
                ApplicationName = "CAPATAZ",
                ConnectTimeout = ZenvefenDatos.ZENVEFENConnectionTimeout,
            }.ToString();
        }

        protected override DbDataAdapter GetDbDataAdapter()
            => new System.Data.SqlClient.SqlDataAdapter();

        /// <summary>
        /// A missing row means the database name is not in sys.databases. MULTI_USER maps to OFF
        /// and so to MultiUser, and any other access mode maps to SingleUser. Any exception is
        /// reported through mErr as Inaccesible.
        /// </summary>
        protected override TipoDeAccesoDb GetTipoAccesoDb(ref String mErr)
        {
            try {
                var sql = $@"
USE [master]
SELECT user_access_desc as OptionName
     , CASE WHEN user_access_desc = 'MULTI_USER' 
            THEN 'OFF' 
            ELSE 'ON' 
       END AS Current_Setting 
  FROM sys.databases
 WHERE name = '{SqlLiteral(BaseDeDatos.NombreDb)}'
";
                var row = GetDataRow(sql);

                if (row == null) {
                    mErr = $"La Base de Datos '{BaseDeDatos.NombreDb}'\r\n" +
                           $"no existe en {BaseDeDatos.NombreServer}.";

                    return TipoDeAccesoDb.Inaccesible;
                }
                else if (row["Current_Setting"].ToString() == "ON") {
                    return TipoDeAccesoDb.SingleUser;
                }
                else
                    return TipoDeAccesoDb.MultiUser;
            }
            catch (Exception ex) {
                mErr = ex.Message;
                return TipoDeAccesoDb.Inaccesible;
            }
        }

        protected override bool UsuZenvefenDadoDeBajaEnBaseDeDatos()
        {
            // Returns 1 when a user with the login's name still exists in the database but is not
            // an active SQL login user with database access. The result is 0 when the user is
            // active or absent.
            string sql =
$@"
DECLARE @login AS VARCHAR(30), @vf AS BIT 
SET @vf = 0
SET @login = '{Config.UsuarioSql}' 
IF NOT EXISTS (SELECT L.name 
                FROM [{SqlIdentifier(BaseDeDatos.NombreDb)}]..sysusers U 
                     INNER JOIN MASTER..syslogins L ON U.sid = L.sid 
                WHERE L.name = @login AND U.hasdbaccess = 1 AND U.islogin = 1 AND U.issqluser = 1) 
    BEGIN
    IF EXISTS(SELECT name FROM [{SqlIdentifier(BaseDeDatos.NombreDb)}]..sysusers WHERE name = @login)
        SET @vf = 1
    END
SELECT @vf
";
            return GetEscalar<bool>(sql);
        }

        protected override bool HayLoginUsuZenvefenEnServidor()
        {
            // The engine properties are read first because the batch embeds the version. For
            // ProductVersion 15.0, @vers is '15.0' and @versprin is '15'. These are compared as
            // strings, so '15' > '08' sets @vf.
            MotorDbProperties p = GetMotorDbProperties();

            string sql = $@"
USE [master]
DECLARE @login AS VARCHAR(30), @vers as CHAR(4), @versprin as CHAR(2),  @vf as BIT 
SET @vf = 0
SET @login = '{Config.UsuarioSql}' 
SET @vers = '{p.ProductVersion.Major.ToString() + "." + p.ProductVersion.Minor.ToString()}'
SET @versprin = '{p.ProductVersion.Major}' 

IF EXISTS (SELECT name FROM MASTER..syslogins WHERE name = @login) 
    BEGIN 
    IF @vers > '8.99' OR @versprin > '08'
        BEGIN
        SET @vf = 1
        END
    END
SELECT @vf
";
            bool existeZenvefen = GetEscalar<bool>(sql);

            // An existing login gets CHECK_POLICY turned off, the same as in the login-creation
            // batch.
            if (existeZenvefen) {
                ExecuteCommand($@"
ALTER LOGIN [{Config.UsuarioSql}] WITH CHECK_POLICY = OFF
");
            }

            return existeZenvefen;
        }

        /// <summary>
        /// Builds a fresh instance with the given credentials and reports only whether its
        /// connection opens. The finally block closes it either way, and motorDb is returned even
        /// when the open fails.
        /// </summary>
        protected override bool TryConnection(string user, string pass, out MotorDb motorDb)
        {
            motorDb = GetNewInstance(user, pass);
            try {
                motorDb.DbConnection.Open();
                return true;
            }
            catch (Exception) {
                return false;
            }
            finally {
                motorDb.DbConnection.Close();
            }
        }

        public override void ExisteBaseDatos()
        { 
            // RAISERROR with severity 16 makes the batch fail with the database name when it is
            // missing. Otherwise the batch does nothing.
            var cmd = $@"
USE [MASTER]
DECLARE @nombreBaseDatos AS VARCHAR(200)
SET @nombreBaseDatos = '{SqlLiteral(BaseDeDatos.NombreDb)}'
IF NOT EXISTS (SELECT name 
                 FROM MASTER..sysdatabases
                WHERE name = @nombreBaseDatos)
    RAISERROR ('La DB %s NO EXISTE!', 16, 1, @nombreBaseDatos)
";
            ExecuteCommand(cmd);
        }

        public override MotorDbProperties GetMotorDbProperties()
        {
            // IsFree is 1 when EngineEdition is 1 or 4. The single row is mapped onto
            // MotorDbProperties by column name.
            string sql = $@"
SELECT CAST(SERVERPROPERTY('EngineEdition') AS VARCHAR(10)) AS EngineEdition
     , CAST(SERVERPROPERTY('Edition') AS VARCHAR(100)) AS Edition
     , CAST(SERVERPROPERTY('ProductVersion') AS VARCHAR(20)) AS StringVersion
     , CAST(SERVERPROPERTY('ProductLevel') AS VARCHAR(20)) AS ServicePack
     , CAST(SERVERPROPERTY('ServerName') AS VARCHAR(100)) AS ServerName
     , @@VERSION AS LongVersion
	 , CAST(CASE WHEN CAST(SERVERPROPERTY('EngineEdition') AS int) IN (1, 4) -- Personal/MSDE ó Express
	             THEN 1
			     ELSE 0
			 END AS BIT) AS IsFree
";
            return ExtensionMethods.MapTo<MotorDbProperties>(GetDataRow(sql));
        }
    }

    /// <summary>
    /// Holds only static timeouts, so every data object in the process shares one setting.
    /// </summary>
    public abstract class ZenvefenDatos : ClaseDisposable
    {
        public const int connectionTimeout = 10;

        /// <summary>
        /// Command timeout in seconds. The setter silently ignores values outside 0 to 3600, so
        /// assigning 5000 keeps the previous value.
        /// </summary>
        static int zenvefenCommandTimeout = 1800;
        public static int ZENVEFENCommandTimeout {
            get => zenvefenCommandTimeout;
            set {
                if (value >= 0 && value <= 60 * 60)
                    zenvefenCommandTimeout = value;
            }
        }

        /// <summary>
        /// Connection timeout in seconds, starting at 10; values outside 0 to 60 are ignored.
        /// GenConnectionString reads it when each connection string is built.
        /// </summary>
        static int zenvefenConnectionTimeout = connectionTimeout;
        public static int ZENVEFENConnectionTimeout {
            get => zenvefenConnectionTimeout;
            set {
                if (value >= 0 && value <= 60)
                    zenvefenConnectionTimeout = value;
            }
        }

        protected ZenvefenDatos()
        {
        }
    }
}
