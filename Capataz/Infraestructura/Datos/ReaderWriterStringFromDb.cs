/*
 * Reads and writes text settings keyed by section and entry through SQL on one company motor. Each
 * statement's filter comes from Donde, and each text value goes through Literal. Write chooses
 * between UPDATE and INSERT by calling HasEntry first.
 */
using System.Linq;
using CAPATAZ.Modelo;

namespace CAPATAZ.Infraestructura.Datos
{
    /// <summary>
    /// Los parámetros de la empresa, en la tabla CZPARAMETROS de su base de datos (Seccion, Entrada, Valor).
    /// </summary>
    public class ReaderWriterStringFromDb : ClaseDisposable, IReaderWriterStringFromDb
    {
        public ReaderWriterStringFromDb(IMotorDb motorEmpresa)
        {
            MotorEmpresa = motorEmpresa;
        }

        private IMotorDb MotorEmpresa { get; }

        /// <summary>
        /// Null becomes an empty literal and each quote is doubled: it's gives 'it''s'.
        /// </summary>
        private static string Literal(string valor) => "'" + (valor ?? "").Replace("'", "''") + "'";

        /// <summary>
        /// A null entry filters by section only, which the section-level methods use to reach every
        /// entry in the section.
        /// </summary>
        private static string Donde(string section, string entry) =>
            $" WHERE Seccion = {Literal(section)}" + (entry == null ? "" : $" AND Entrada = {Literal(entry)}");

        public void DeleteEntry(string section, string entry) => MotorEmpresa.ExecuteCommand("DELETE FROM CZPARAMETROS" + Donde(section, entry));

        public int DeleteSection(string section) => MotorEmpresa.ExecuteCommand("DELETE FROM CZPARAMETROS" + Donde(section, null));

        public bool HasEntry(string section, string entry) => MotorEmpresa.GetDataRows("SELECT Valor FROM CZPARAMETROS" + Donde(section, entry)).Any();

        public bool HasSection(string section) => MotorEmpresa.GetDataRows("SELECT Valor FROM CZPARAMETROS" + Donde(section, null)).Any();

        /// <summary>
        /// A missing entry reads as ""; a stored value loses its trailing spaces.
        /// </summary>
        public string Read(string section, string entry) =>
            MotorEmpresa.GetDataRows("SELECT Valor FROM CZPARAMETROS" + Donde(section, entry)).FirstOrDefault()?["Valor"].ToString().TrimEnd() ?? "";

        /// <summary>
        /// The entity type's description is appended to the section: section Precio with a type
        /// described as Cliente reads section Precio_Cliente.
        /// </summary>
        public string Read(string section, string entry, TiposDeEntidad tipoDeEntidad) => Read($"{section}_{tipoDeEntidad.GetDescription()}", entry);

        public void Write(string section, string entry, string value)
        {
            if (HasEntry(section, entry))
                MotorEmpresa.ExecuteCommand($"UPDATE CZPARAMETROS SET Valor = {Literal(value)}" + Donde(section, entry));
            else
                MotorEmpresa.ExecuteCommand($"INSERT INTO CZPARAMETROS (Seccion, Entrada, Valor, TipoValor, Comentario) VALUES ({Literal(section)}, {Literal(entry)}, {Literal(value)}, '', '')");
        }

        public void Write(string section, string entry, TiposDeEntidad tipoDeEntidad, string value) => Write($"{section}_{tipoDeEntidad.GetDescription()}", entry, value);
    }
}
