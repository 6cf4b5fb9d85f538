using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Collections.Generic;
using System.Data;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.Base
{
    /// <summary>
    /// Contiene métodos comunes y de apoyo.
    /// </summary>
    public static class Comunes
    {
        #region Métodos estáticos

        /// <summary>
        /// An int that fails to parse becomes 0, so DBNull and "" give 0. A bool that fails to
        /// convert becomes false, DBNull included. Any other type comes back unchanged.
        /// </summary>
        private static object FieldToObject(object obj, Type type)
        {

            if (type == typeof(int))
            {
                int.TryParse(obj.ToString(), out int i);
                return i;
            }
            else if (type == typeof(bool))
            {
                try
                {
                    return Convert.ToBoolean(obj);
                }
                catch
                {
                    return false;
                }
            }
            return obj;
        }

        /// <summary>
        /// Compares names in upper case, so "nombre" matches a column called "NOMBRE".
        /// </summary>
        public static bool BuscaCampo(string nombrecampo, ref DataTable dt)
        {
            foreach (DataColumn d in dt.Columns)
                if (d.ColumnName.ToUpper() == nombrecampo.ToUpper()) return true;
            return false;
        }

        /// <summary>
        /// Define si el objeto es igual que otro EntidadPOCO.
        /// </summary>
        /// <param name="otro">El otro EntidadPOCO.</param>
        /// <param name="funcion">La función que indica como se evalúa para comparar</param>
        /// <returns></returns>
        public static bool CompararCon<T>(this T otro, Func<T, bool> funcion) where T : class
        {
            // A null target never reaches funcion and gives false.
            if (otro == null) return false;
            else return funcion(otro);
        }

        /// <summary>
        /// Maps only public properties that carry ColumnaDbAttribute with a Nombre that exists in
        /// the table. Unmatched columns are ignored.
        /// </summary>
        public static List<T> DataTableToObjectGeneric<T>(DataTable dataTable) where T : EntidadPOCO, new()
        {
            // Creamos una Lista vacía del mismo tamaño que el DataTable
            List<T> _lista = new List<T>(dataTable.Rows.Count);

            // Recuperamos las Propiedades Extendidas en una Lista
            List<ExtendedPropertyInfo> props = new List<ExtendedPropertyInfo>();

            //Crear un Objeto Vacío para obtener la reflección de las propiedades
            T obj = new T();

            foreach (PropertyInfo p in obj.GetType().GetProperties())
            {
                string ColName;
                try
                {
                    // A property without the attribute makes [0] throw IndexOutOfRangeException,
                    // which is turned into "" so the property is skipped.
                    ColName = ((ColumnaDbAttribute)p.GetCustomAttributes(typeof(ColumnaDbAttribute), false)[0]).Nombre;
                }
                catch (Exception)
                {
                    ColName = "";
                }
                if (
                    ColName != null
                    && !string.IsNullOrEmpty(ColName)
                    && dataTable.Columns.Contains(ColName)
                  )
                {
                    //Add
                    props.Add(
                        new ExtendedPropertyInfo() { FieldName = ColName, Property = p }
                        );
                }
            }

            // Recorremos todas las filas de la tabla
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Creamos una nueva instancia de la Clase T
                T _nuevoT = new T();

                // Recorremos las Propiedades que nos interesan de la Clase T
                foreach (ExtendedPropertyInfo prop in props)
                {
                    // A cell whose converted value prints as "" (DBNull, empty text) leaves the
                    // property's default. An int property is always written, with 0 when
                    // unparseable.
                    object _valor = FieldToObject(dataTable.Rows[i][prop.FieldName], prop.Property.PropertyType);

                    // Asignamos a la propiedad actual de la clase el valor de la celta actual, si es que
                    // existe un valor en la celda

                    if (!string.IsNullOrEmpty(_valor.ToString()))
                        prop.Property.SetValue(_nuevoT, _valor, null);
                }

                // Agregamos la nueva clase T a la lista
                _lista.Add(_nuevoT);
            }

            return _lista;
        }

        /// <summary>
        /// A folder that does not exist gives false. A path starting with \\ counts as network
        /// without checking the drive; any other path uses the drive type of its root.
        /// </summary>
        public static bool EsUnidadDeRed(string carpeta)
        {
            bool result = false;
            var Dir = new DirectoryInfo(carpeta);

            if (Dir.Exists)
            {

                if ((carpeta.Trim().Left(2) == @"\\"))
                    result = true;

                else
                {
                    var dl = new DriveInfo(Dir.Root.Name);
                    if (dl.DriveType == DriveType.Network)
                        result = true;
                }
            }
            return result;
        }

        public static string FillFromFile(string fullPath)
        {
            return File.ReadAllText(fullPath);
        }

        public static string FillFromFile(string fullPath, Encoding encoding)
        {
            return File.ReadAllText(fullPath, encoding);
        }

        /// <summary>
        /// Buckets use strict greater-than. For example, 26.5 h gives "Hace 1d 2h", 90 min gives
        /// "Hace 1h 30m", 5 min gives "Hace 5 min", and 30 s gives "Hace unos momentos". 20 s or
        /// less, or a future date, gives "Recién".
        /// </summary>
        public static string GenStringAntiguedad(DateTime dt)
        {
            string result;
            var dif = DateTime.Now - dt;
            if (dif.TotalHours > 24)
                result = string.Format("Hace {0}d {1}h", dif.Days, dif.Hours);
            else
            if (dif.TotalMinutes > 60)
                result = string.Format("Hace {0}h {1}m", dif.Hours, dif.Minutes);
            else
            if (dif.TotalSeconds > 60)
                result = string.Format("Hace {0} min", dif.Minutes);
            else
            if (dif.TotalSeconds > 20)
                result = "Hace unos momentos";
            else
                result = "Recién";
            return result;
        }

        /// <summary>
        /// Retorna la Descripción del valor por defecto de una Enum.
        /// </summary>
        /// <param name="type">Tipo de la Enum.</param>
        /// <returns></returns>
        public static string GetDefaultDescriptionEnum(Type type)
        {
            // Returns "" when the default member has no Description.
            return GetDescripcionEnum(
                Enum.GetName(type, GetDefaultEnum(type)), type);
        }

        /// <summary>
        /// Retorna el valor por defecto de una Enum.
        /// </summary>
        /// <param name="type">Tipo de la Enum.</param>
        /// <returns></returns>
        public static object GetDefaultEnum(Type type)
        {
            object result;
            if (type.IsEnum)
            {
                var enumValues = Enum.GetValues(type);
                result = enumValues.GetValue(0);
            }
            else
                throw new ArgumentException($"El parámetro 'type' debe ser de una Enum.{Environment.NewLine}Tipo={type.FullName}");
            return result;
        }

        /// <summary>
        /// Retorna el nombre por defecto de una Enum.
        /// </summary>
        /// <param name="type">Tipo de la Enum.</param>
        /// <returns></returns>
        public static string GetDefaultNameEnum(Type type)
        {
            return Enum.GetName(type, GetDefaultEnum(type));
        }

        /// <summary>
        /// Retorna el valor por defecto de una Enum.
        /// </summary>
        /// <param name="type">Tipo de la Enum.</param>
        /// <returns></returns>
        public static int GetDefaultValueEnum(Type type)
        {
            // A boxed enum can only be unboxed to its exact underlying type, so int, short, byte
            // and sbyte are tried in turn. Any other underlying type, or a non-enum type, ends in
            // the rethrow.
            try
            {
                return (int)GetDefaultEnum(type);
            }
            catch (Exception)
            {
                try
                {
                    return (Int16)GetDefaultEnum(type);
                }
                catch (Exception)
                {
                    try
                    {
                        return (byte)GetDefaultEnum(type);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            return (sbyte)GetDefaultEnum(type);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e?.ToString() + "-" + type.FullName);
                            throw;
                        }
                    }
                }
            }
        }

        //Obtener la descripción de la Enum
        public static string GetDescripcionEnum(Type type, object objVal)
        {
            return GetDescripcionEnum(Enum.GetName(type, objVal), type);
        }

        /// <summary>
        /// The name must match a field exactly. Returns "" when the field has no Description.
        /// </summary>
        public static string GetDescripcionEnum(string nombre, Type type)
        {
            string result;
            if (type.IsEnum)
            {
                FieldInfo field = type.GetField(nombre);
                if (field == null)
                    throw new ArgumentException($"El parámetro 'Nombre' debe estar\r\ncontenido en la Enum.\r\nNombre={nombre}\r\nEnum={type.Name}");

                object[] attrs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                result = attrs.Length == 0 ? string.Empty : ((DescriptionAttribute)attrs[0]).Description;
            }
            else
                throw new ArgumentException($"El parámetro 'type' debe ser de una Enum.\r\nTipo={type.FullName}");
            return result;
        }

        /// <summary>
        /// An undefined value prints as a number with no matching member, so it falls back to the
        /// lowest defined value. Without a Description the numeric value is returned; values beyond
        /// int throw OverflowException.
        /// </summary>
        public static string GetDescriptionOrValueEnum<T>(this T valEnum) where T : IConvertible
        {
            Type type = valEnum.GetType();
            string result;
            if (type.IsEnum)
            {
                MemberInfo[] memInfo = type.GetMember(valEnum.ToString(CultureInfo.InvariantCulture));
                if (!memInfo.Any())
                {
                    // Obtener el valor por defecto.
                    valEnum = (T)Enum.GetValues(valEnum.GetType()).GetValue(0);
                    memInfo = type.GetMember(valEnum.ToString(CultureInfo.InvariantCulture));
                }

                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                result = attrs.Any() ? ((DescriptionAttribute)attrs[0]).Description : Convert.ToInt32(valEnum).ToString();
            }
            else
                throw new ArgumentException($"El parámetro debe ser una Enum.\r\nTipo={typeof(T)}");
            return result;
        }

        /// <summary>
        /// Incrementa un string incluyendo dígitos y/o caracteres hasta declarar overflow.
        /// </summary>
        /// <param name="text">El texto de entrada.</param>
        /// <param name="mode">Modo de operación: en modo alfanumérico con overflow, en modo sólo letras con overflow o en modo sólo números con overflow.</param>
        /// <exception cref="OverflowException">Ha ocurrido un error de overflow en el proceso de incremento del string.</exception>
        public static string IncrementAlphanumeric(string text, AlphanumericIncrementalMode mode)
        {
            var textArray = text.ToCharArray(); // convert our string to a char[]
            // collections to hold all our valid characters
            var numbers = new List<char>();
            var lowers = new List<char>();
            var uppers = new List<char>();
            // populate our collections with valid characters
            if (mode == AlphanumericIncrementalMode.AlphaNumeric
              || mode == AlphanumericIncrementalMode.Numeric)
            {
                for (char d = '0'; d <= '9'; d++)
                {
                    numbers.Add(d);
                }
            }
            if (mode == AlphanumericIncrementalMode.AlphaNumeric
              || mode == AlphanumericIncrementalMode.Alpha)
            {
                for (char c = 'a'; c <= 'z'; c++)
                {
                    lowers.Add(c);
                }
            }
            if (mode == AlphanumericIncrementalMode.AlphaNumeric
              || mode == AlphanumericIncrementalMode.Alpha)
            {
                for (char C = 'A'; C <= 'Z'; C++)
                {
                    uppers.Add(C);
                }
            }
            // iterate backwards through the string...
            int i;
            for (i = textArray.Length - 1; i >= 0; i--)
            {
                // lowers and uppers are filled together, so lowers.Any() also stands for the
                // upper-case check.
                if (char.IsLetter(textArray[i]) && lowers.Any())
                {
                    if (char.IsUpper(textArray[i]))
                    {
                        // if the current character is 'Z' roll it over to 'A', and
                        // then continue operation (replicates old-school odometer)
                        if (textArray[i] == uppers.Last())
                        {
                            textArray[i] = uppers.First();
                        }
                        else // increment the current character
                        {
                            textArray[i] = uppers[uppers.IndexOf(textArray[i]) + 1];
                            break; // we're done, so return
                        }
                    }
                    else
                    {
                        // if the current character is 'z' roll it over to 'a', and
                        // then continue operation (replicates old-school odometer)
                        if (textArray[i] == lowers.Last())
                        {
                            textArray[i] = lowers.First();
                        }
                        else // increment the current character
                        {
                            textArray[i] = lowers[lowers.IndexOf(textArray[i]) + 1];
                            break; // we're done, so return
                        }
                    }
                }
                // After a letter rolls over it is 'a' or 'A', which this check skips.
                if (char.IsNumber(textArray[i]) && numbers.Any())
                {
                    // if the current character is '9' roll it over to '0', and
                    // then continue operation (replicates old-school odometer)
                    if (textArray[i] == numbers.Last())
                    {
                        textArray[i] = numbers.First();
                    }
                    else // increment the current character
                    {
                        textArray[i] = numbers[numbers.IndexOf(textArray[i]) + 1];
                        break; // we're done, so return
                    }
                }
            }
            // every character rolled over: no greater value
            if (i < 0) throw new OverflowException($"Overflow al incrementar '{text}'.");
            // return our modified string
            return new string(textArray);
        }

        public static bool RunningAsAdministrator()
        {
            bool result = false;
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // Check if this user has the Administrator role. If they do, return immediately.
            // If UAC is on, and the process is not elevated, then this will actually return false.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator)) result = true;

            return result;
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise me.Equals(other) decides.
        /// </summary>
        public static bool SonIguales<T, U>(T me, U other)
                where T : class, IEquatable<U>
                where U : class
        {
            if ((me == null && other != null) || (me != null && other == null))
                return false;
            else if (me == null && other == null)
                return true;
            else
                return me.Equals(other);
        }

        public static bool TieneDescriptionAttribute(FieldInfo field)
        {
            object[] attrs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attrs.Length != 0;
        }

        /// <summary>
        /// Rebuilds the path with a trailing backslash, so C:\a\b becomes C:\a\b\. CreateDirectory
        /// also creates missing parents. A failed creation throws rather than returning false.
        /// </summary>
        public static bool VerificaDirectorio(string path)
        {
            bool result = false;

            string[] aux = path.Split('\\');
            string dir = "";

            foreach (string s in aux)
                dir = dir + s + "\\";

            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            if (Directory.Exists(dir))
                result = true;

            return result;
        }

        #endregion Métodos estáticos
    }

}
