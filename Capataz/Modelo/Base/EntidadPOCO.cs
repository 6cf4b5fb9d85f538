/*
 * Abstract base for entity classes: it fills properties from DataRow columns by reflection, parses
 * entity value strings against per-variable layout definitions, and builds key, label and identity
 * strings, dictionaries, hash codes and ToString from attribute-selected properties. Row hydration
 * runs SetPropertyFromDataRow into ConvierteValorObjectToPropiedad, which picks a type-specific
 * setter and records any conversion failure on the row instead of throwing. Value parsing runs
 * GetDefinicionesDeVariables, which assigns running character offsets, then GetStrValorVariable,
 * which extracts and quotes each field by its type letter. The Codigo, Id and Numero property
 * lookups and the unproxied type are cached per instance on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CAPATAZ.Attributes;
using Capataz;
using Newtonsoft.Json;
using NotMappedAttribute = System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute;

namespace CAPATAZ.Modelo.Base
{
    /// <summary>
    /// Subclasses are identified by their Codigo, Id and Numero properties and by properties that
    /// the attribute extensions report as keys, labels (rotulos) or entity ids; most public members
    /// re-read those properties by reflection on every call.
    /// </summary>
    public abstract class EntidadPOCO : IsClonable
    {
        public const byte MaxDepthCastEventosAndEstados = 3;
        protected internal const string ParaRotuloIdOrIdentificador = "_%_$_AlUsarEnEntidadPoocoToString_$_%_";
        /// <summary>
        /// One parsed variable definition: its type letter, its width, its start offset inside the
        /// entity value string and its position in the definition list.
        /// </summary>
        private struct DefinicionVariableEntidad
        {
            internal DefinicionVariableEntidad(string strDefVar, byte index, ref byte inicio)
            {
                // Assigning default first makes every auto-property definitely assigned, so the
                // instance method SetDefinicionVar may be called from the struct constructor.
                this = default(DefinicionVariableEntidad);
                string t = strDefVar.Trim();
                // A bare "S" or "I" gets its position appended, e.g. "S" at index 2 becomes "S2",
                // which counts as width 1; these two types are later read by comma position, so
                // their width only moves the offsets of the fields after them.
                Definicion = t == "S" || t == "I" ? $"{t}{index}" : t;
                Index = index;
                // Inicio keeps the offset before this field; the ref argument is then advanced by
                // the width so the next definition starts right after it.
                Inicio = inicio;
                SetDefinicionVar(Definicion, ref inicio);
            }

            private void SetDefinicionVar(string definicion, ref byte inicio)
            {
                // The first character is the type letter; an empty definition yields '\0', which
                // callers treat as "no type".
                char tipo = definicion.FirstOrDefault();
                // By default the width is the number of times the type letter occurs, e.g. "AAAAA"
                // gives 5.
                byte largo = (byte) definicion.Count(c => c == tipo);

                // A width in parentheses overrides the letter count, e.g. "A(12)" gives 12; the
                // text between the first '(' and the first ')' is parsed, and if it is not a valid
                // byte TryParse leaves the width at 0.
                int index = definicion.IndexOf('(') + 1;
                if (index > 0)
                {
                    int finIndex = definicion.IndexOf(')') - 1;
                    string largoString = definicion.Substring(index, (finIndex - index) + 1);
                    byte.TryParse(largoString, out largo);
                }

                Tipo = tipo;
                Largo = largo;
                // Offsets are bytes, so a running total above 255 wraps around.
                inicio = (byte) (inicio + Largo);
            }

            public string Definicion { get; private set; }
            public byte Index { get; private set; }
            public byte Inicio { get; private set; }
            public byte Largo { get; private set; }
            public char Tipo { get; private set; }
        }

        /// <summary>
        /// Sets propInfo on miObjeto from a raw column value. An exact runtime type match is
        /// assigned as is; DBNull gets a fixed default for seven listed types; enums go to an
        /// extension; everything else is converted from its trimmed string form by TypeCode. DBNull
        /// on any other type falls through as an empty string, e.g. a decimal or a
        /// Nullable&lt;int&gt; property ends up 0, not null.
        /// </summary>
        private static void ConvierteValorObjectToPropiedad<T>(object oVal, T miObjeto, PropertyInfo propInfo)
        {
            Type pType = propInfo.PropertyType;
            if (pType == oVal.GetType())
            {
                propInfo.SetValue(miObjeto, oVal);
                return;
            }
            if (oVal is DBNull)
            {
                if (pType == typeof(bool))
                {
                    propInfo.SetValue(miObjeto, false);
                    return;
                }
                if (pType == typeof(int))
                {
                    propInfo.SetValue(miObjeto, 0);
                    return;
                }
                if (pType == typeof(short))
                {
                    propInfo.SetValue(miObjeto, (short)0);
                    return;
                }
                if (pType == typeof(byte))
                {
                    propInfo.SetValue(miObjeto, (byte)0);
                    return;
                }
                if (pType == typeof(string))
                {
                    propInfo.SetValue(miObjeto, "");
                    return;
                }
                if (pType == typeof(byte[]))
                {
                    propInfo.SetValue(miObjeto, null);
                    return;
                }
                if (pType == typeof(DateTime))
                {
                    // DBNull on a DateTime property becomes a fixed early sentinel date, not
                    // DateTime.MinValue.
                    propInfo.SetValue(miObjeto, new DateTime(1800, 1, 1));
                    return;
                }
            }
            if (pType.IsEnum)
            {
                propInfo.SetPropiedadEnumFromObjectValue(miObjeto, oVal);
                return;
            }

            // * http://msdn.microsoft.com/es-es/library/system.convert.changetype.aspx
            // Tipos de datos base in .NET http://msdn.microsoft.com/es-es/library/y5b434w4.aspx

            var typeCode = pType.IsNullable() ? pType.GetGenericArguments().Any() ? Type.GetTypeCode(pType.GetGenericArguments().First()) : Type.GetTypeCode(oVal.GetType()) : Type.GetTypeCode(pType);

            // For a property that IsNullable reports as nullable, the TypeCode above comes from
            // its generic argument (e.g. int? gives Int32); the string form is trimmed at the end
            // and may be replaced by a marker (see StringToStringASCII).
            string valString = StringToStringASCII(oVal.ToString());
            switch (typeCode)
            {
                case TypeCode.DateTime:
                    // Must match one of Core.FormatosFechas under the current culture, with
                    // surrounding spaces allowed; a mismatch throws FormatException, which
                    // SetPropertyFromDataRow records on the row.
                    propInfo.SetValue(miObjeto, DateTime.ParseExact(valString, Core.FormatosFechas, CultureInfo.CurrentCulture,
                        DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite));
                    break;

                case TypeCode.Boolean:
                    SetPropiedadBooleanFromString(valString, miObjeto, propInfo);
                    break;

                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    SetPropiedadEnteroFromString(valString, miObjeto, propInfo, typeCode);
                    break;

                case TypeCode.Double:
                case TypeCode.Decimal:
                    SetPropiedadDecimalFromString(valString, miObjeto, propInfo, typeCode);
                    break;

                // TypeCode.Object covers Guid, byte[] and any other class-typed property.
                case TypeCode.Object:
                    SetPropiedadObjetoFromString(valString, miObjeto, propInfo, oVal);
                    break;
                default:
                    // The remaining codes, including String, Char and Single, go through
                    // ChangeType with the invariant culture, so for Single a comma is not read as
                    // a decimal separator the way it is for Double and Decimal.
                    propInfo.SetValue(miObjeto, Convert.ChangeType(valString, typeCode, CultureInfo.InvariantCulture), null);
                    break;
            }
        }

        /// <summary>
        /// Looks for [EntidadId] on the property, including inherited attribute declarations.
        /// </summary>
        private static bool EsIdEntidadDeTabla(PropertyInfo propInfo) =>
            propInfo.GetCustomAttributes(typeof(EntidadIdAttribute), true).Any();

        /// <summary>
        /// A property counts as an entity id when it is not a collection and has [EntidadId]; if it
        /// is mappable to the database it must also be mapped for parentType, or a
        /// NotImplementedException explains how to fix the attributes. Non-mappable ids are
        /// accepted as they are.
        /// </summary>
        private static bool EsIdEntidadDeTablaValido(PropertyInfo propInfo, Type parentType)
        {
            bool isIdEntidadDeTablaValido = false;
            if (!propInfo.EsColeccion() && EsIdEntidadDeTabla(propInfo))
            {
                if (propInfo.EsMapeableEnDb())
                {
                    if (propInfo.EstaMapeadaEnDb(parentType))
                    {
                        isIdEntidadDeTablaValido = true;
                    }
                    else
                    {
                        throw new NotImplementedException(string.Format(
                            "La Propiedad {0} \r\n" +
                            "posee el Atributo [EntidadId] y es MapeableDb,\r\n" +
                            "pero no posee el Atributo [ColumnaDb] o\r\n" +
                            "lo posee pero tiene asignado un nombre de Columna vacía o nulo!!!\r\n" +
                            "Establezca el Atributo [ColumnaDb] ó quite el Atributo [EntidadId].\r\n" +
                            "Clase={1}", propInfo.Name, propInfo.ReflectedType));
                    }
                }
                else
                {
                    isIdEntidadDeTablaValido = true;
                }
            }
            return isIdEntidadDeTablaValido;
        }

        /// <summary>
        /// Walks DefinicionesDeVariables in order, threading one running offset through them.
        /// Definitions with no type letter or type 'X' are dropped but still use up an index and
        /// their width, e.g. "AAA","X(2)","NN" keeps A at offset 0 and N at offset 5 with index 2.
        /// </summary>
        private static IList<DefinicionVariableEntidad> GetDefinicionesDeVariables(CAPATAZ.Modelo.EntidadCz entidad)
        {
            List<DefinicionVariableEntidad> listDefsDepuradas = new List<DefinicionVariableEntidad>();

            byte inicio = 0;
            byte index = 0;

            foreach (string s in entidad.DefinicionesDeVariables)
            {
                DefinicionVariableEntidad defTemp = new DefinicionVariableEntidad(s, index, ref inicio);
                if (defTemp.Tipo != default(char) && defTemp.Tipo != 'X')
                    listDefsDepuradas.Add(defTemp);
                index++;
            }
            return listDefsDepuradas;
        }

        /// <summary>
        /// Parses an object definition of the form O[n-def]: the number before the dash is a
        /// 1-based comma position turned into a 0-based index, the start offset is where that comma
        /// word first occurs in valorEntidad, and the text after the dash is the nested definition,
        /// e.g. "O[2-NNN]" gives index 1 and definition "NNN".
        /// </summary>
        private static DefinicionVariableEntidad GetDefVarTipoObj(string valorEntidad, string definicion)
        {
            string definicionClave = definicion.TrimStart('O').TrimStart('[').TrimEnd(']');
            byte index = Convert.ToByte(Convert.ToInt32(definicionClave.GetWordNum(0, "-")) - 1);
            byte inicio = Convert.ToByte(valorEntidad.IndexOf(valorEntidad.GetWordNum(Convert.ToInt32(index), ","), StringComparison.Ordinal));
            return new DefinicionVariableEntidad(definicionClave.GetWordNum(1, "-"), index, ref inicio);
        }

        /// <summary>
        /// Returns one formatted value per kept definition, in definition order.
        /// </summary>
        private static IEnumerable<string> GetListaDeValoresDeVariables(CAPATAZ.Modelo.EntidadCz entidad, string valorEntidad)
        {
            IList<DefinicionVariableEntidad> listDefinicionesVariablesEntidad = GetDefinicionesDeVariables(entidad);
            List<string> listValues = new List<string>();
            foreach (DefinicionVariableEntidad defVar in listDefinicionesVariablesEntidad)
                listValues.Add(GetStrValorVariable(valorEntidad, defVar));
            return listValues;
        }

        /// <summary>
        /// Label properties are the public instance properties that EsRotuloId accepts, ordered by
        /// GetOrdenRotuloId; when there are none the key properties are used.
        /// </summary>
        private IEnumerable<PropertyInfo> GetPropsRotulos()
        {
            PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
            List<PropertyInfo> listPropsRotulos = properties.Where(pi => pi.EsRotuloId()).OrderBy(p => p.GetOrdenRotuloId()).ToList();
            if (listPropsRotulos.Count == 0) listPropsRotulos = GetPropsKeys().ToList();
            return listPropsRotulos;
        }

        /// <summary>
        /// Takes the comma word at index and keeps only the values of its name=value pairs: the
        /// text is split on '=', each middle piece is cut at its last space to drop the next name,
        /// and the last piece is kept whole, e.g. "a=1 b=2" gives "1,2". A middle piece without a
        /// space after its first character leaves an empty entry.
        /// </summary>
        private static string GetStrValorEntidadTipoObj(string valorEntidad, int index)
        {
            string strObj = valorEntidad.GetWordNum(index, ",").TrimEnd();

            string[] strDefsObj = strObj.Split('=');
            string[] strDefs = new string[strDefsObj.Length - 1];
            for (int i = 1; i < strDefsObj.Count(); i++)
            {
                if (i == strDefsObj.Count() - 1)
                    strDefs[i - 1] = strDefsObj[i];
                else
                {
                    if (strDefsObj[i].LastIndexOf(' ') > 0)
                        strDefs[i - 1] = strDefsObj[i].Remove(strDefsObj[i].LastIndexOf(' '));
                }
            }
            return string.Join(",", strDefs);
        }

        /// <summary>
        /// Formats one variable as a SQL-like literal: text and dates quoted, numbers bare.
        /// </summary>
        private static string GetStrValorVariable(string valorEntidad, DefinicionVariableEntidad defVar)
        {
            byte largo = defVar.Largo;
            // Clamps the width to the end of the string, e.g. Inicio 8 and width 5 on a
            // 10-character string read 2 characters.
            if (defVar.Inicio + defVar.Largo > valorEntidad.Length)
                largo = (byte) (largo - (defVar.Inicio + defVar.Largo - valorEntidad.Length));

            switch (defVar.Tipo)
            {
                case 'S':
                    // S reads the comma word at the definition's index, trims its end and quotes
                    // it, e.g. 'abc'.
                    return $"'{valorEntidad.GetWordNum(defVar.Index, ",").TrimEnd()}'";

                case 'I':
                    return valorEntidad.GetWordNum(defVar.Index, ",").TrimEnd();

                // A reads a fixed-width slice; when the slice begins with a comma separator it is
                // read one character further on, then its end is trimmed, leading commas are
                // removed and it is quoted.
                case 'A':
                    return
                        $"'{(valorEntidad.Substring(defVar.Inicio, largo).StartsWith(",") ? valorEntidad.Substring(defVar.Inicio + 1).Left(largo).TrimEnd().TrimStart(',') : valorEntidad.Substring(defVar.Inicio, largo).TrimEnd().TrimStart(','))}'";

                case 'N':
                    // N reads the slice the same way, trims both ends and strips leading zeros,
                    // e.g. "0042" gives 42 and "000" gives an empty string.
                    return $"{(valorEntidad.Substring(defVar.Inicio, largo).StartsWith(",") ? valorEntidad.Substring(defVar.Inicio + 1).Left(largo).Trim().TrimStart('0') : valorEntidad.Substring(defVar.Inicio, largo).Trim().TrimStart('0')) ?? ""}";

                case 'D':
                    // D and T ignore the width and always take Left(8) and Left(19) from the start
                    // offset, stepping past a leading comma.
                    return $"'{(valorEntidad.Substring(defVar.Inicio).Left(8).StartsWith(",") ? valorEntidad.Substring(defVar.Inicio + 1).Left(8) : valorEntidad.Substring(defVar.Inicio).Left(8))}'";

                case 'T':
                    return $"'{(valorEntidad.Substring(defVar.Inicio).Left(19).StartsWith(",") ? valorEntidad.Substring(defVar.Inicio + 1).Left(19) : valorEntidad.Substring(defVar.Inicio).Left(19))}'";

                case 'O':
                    // O first reduces the comma word to its values, then recurses with the nested
                    // definition against that reduced string.
                    string strValorEntidadObj = GetStrValorEntidadTipoObj(valorEntidad, defVar.Index);
                    return GetStrValorVariable(strValorEntidadObj, GetDefVarTipoObj(strValorEntidadObj, defVar.Definicion));

                case default(char):
                    // An empty type letter yields an empty string; any other unlisted letter
                    // throws ArgumentException.
                    return "";

                default:
                    throw new ArgumentException($"El tipo {defVar.Tipo} no está soportado");
            }
        }

        /// <summary>
        /// Only writable properties are set, and only when the row exists, the column name is not
        /// the no-mapping marker also used on NomTablaVista, and the column is present; a missing
        /// column is skipped without error.
        /// </summary>
        private void HidrataPropiedadComun(PropertyInfo miProp, DataRow dRow, string nomColDb)
        {
            if (miProp.CanWrite && dRow != null && nomColDb != "_#_@_NoMapeableEnDB_@_#_")
            {
                int indexCol = dRow.Table.Columns.IndexOf(nomColDb);
                if (indexCol >= 0)
                    SetPropertyFromDataRow(dRow, indexCol, this, miProp);
            }
        }

        /// <summary>
        /// Pairs key properties with the CSV column names by position; keys beyond the number of
        /// names are left alone, and a blank CSV sets nothing.
        /// </summary>
        private void HidrataPropKeys(DataRow dRow, string csvNombresDeColumnas)
        {
            IEnumerable<PropertyInfo> propsKeys = GetPropsKeys();
            if (!string.IsNullOrWhiteSpace(csvNombresDeColumnas))
            {
                string[] arrNomColDb = csvNombresDeColumnas.Split(',');

                int i = 0;

                propsKeys.ToList().ForEach(pk =>
                {
                    if (i < arrNomColDb.Length)
                        HidrataPropiedadComun(pk, dRow, arrNomColDb[i]);
                    i++;
                });
            }
        }

        /// <summary>
        /// Blank becomes null for a nullable property and false otherwise; "S" and "Y" mean true
        /// and "N" false; any other text goes to Boolean parsing, which accepts "True"/"False" in
        /// any case and throws on values such as "1".
        /// </summary>
        private static void SetPropiedadBooleanFromString<T>(string valString, T miObjeto, PropertyInfo propInfo)
        {
            if (string.IsNullOrWhiteSpace(valString))
            {
                if (propInfo.PropertyType.IsNullable())
                {
                    propInfo.SetValue(miObjeto, null);
                    return;
                }
                propInfo.SetValue(miObjeto, false);
                return;
            }
            if (valString == "S" || valString == "Y")
            {
                propInfo.SetValue(miObjeto, true);
                return;
            }
            if (valString == "N")
            {
                propInfo.SetValue(miObjeto, false);
                return;
            }
            propInfo.SetValue(miObjeto, Convert.ChangeType(valString, TypeCode.Boolean, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Blank becomes 0; text containing a comma is parsed with the "es" culture, where the
        /// comma is the decimal separator ("1,5" gives 1.5); other text uses the invariant culture
        /// ("1.5" gives 1.5).
        /// </summary>
        private static void SetPropiedadDecimalFromString<T>(string valString, T miObjeto, PropertyInfo propInfo, TypeCode typeCode)
        {
            if (string.IsNullOrWhiteSpace(valString))
                propInfo.SetValue(miObjeto, Convert.ChangeType(0M, typeCode, CultureInfo.InvariantCulture), null);
            else if (valString.Contains(","))
                propInfo.SetValue(miObjeto, Convert.ChangeType(valString, typeCode, new CultureInfo("es")), null);
            else
                propInfo.SetValue(miObjeto, Convert.ChangeType(valString, typeCode, CultureInfo.InvariantCulture), null);
        }

        /// <summary>
        /// Blank becomes 0. Text with a comma is read as an "es" decimal and rounded with
        /// decimal.Round, which rounds halves to even: "2,5" gives 2 and "3,5" gives 4. The result
        /// is then converted to the target integer type, which throws if it does not fit.
        /// </summary>
        private static void SetPropiedadEnteroFromString<T>(string valString, T miObjeto, PropertyInfo propInfo, TypeCode typeCode)
        {
            if (string.IsNullOrWhiteSpace(valString))
                propInfo.SetValue(miObjeto, Convert.ChangeType(0, typeCode, CultureInfo.InvariantCulture), null);
            else
            {
                if (valString.Contains(","))
                {
                    decimal nDecimal = (decimal)Convert.ChangeType(valString, TypeCode.Decimal, new CultureInfo("es"));
                    valString = decimal.Round(nDecimal, 0).ToString();
                }
                propInfo.SetValue(miObjeto, Convert.ChangeType(valString, typeCode, CultureInfo.InvariantCulture), null);
            }
        }

        /// <summary>
        /// Guid text is parsed with Guid.Parse; for other class types a new instance is built with
        /// its parameterless constructor, its Codigo property is set from the raw value through the
        /// same conversion, and that instance is assigned.
        /// </summary>
        private static void SetPropiedadObjetoFromString<T>(string valString, T miObjeto, PropertyInfo propInfo, object obj)
        {
            if (propInfo.PropertyType == typeof(Guid))
                propInfo.SetValue(miObjeto, Guid.Parse(valString), null);
            else if (propInfo.PropertyType == typeof(byte[]))
                propInfo.SetValue(miObjeto, valString);
            else
            {
                object otroObjeto = Activator.CreateInstance(propInfo.PropertyType);
                ConvierteValorObjectToPropiedad(obj, otroObjeto, otroObjeto.GetType().GetProperty("Codigo"));
                propInfo.SetValue(miObjeto, Convert.ChangeType(otroObjeto, propInfo.PropertyType), null);
            }
        }

        /// <summary>
        /// Trims the end, but when the untrimmed text holds any character with code 0 or above 255,
        /// the whole value becomes the "&lt;NoASCII&gt;" marker.
        /// </summary>
        private static string StringToStringASCII(string valor)
        {
            string valString = valor.TrimEnd();
            if (valor.Length > 0)
                if (valor.Any(c => c < 1 || c > 255))
                    valString = "<NoASCII>";
            return valString;
        }

        protected static bool CompararCon<T>(T otro, Func<T, bool> funcion) where T : class => Comunes.CompararCon(otro, funcion);

        /// <summary>
        /// Key properties come from the unproxied Type, so dynamic proxy subclasses report the same
        /// keys as the entity class.
        /// </summary>
        protected IEnumerable<PropertyInfo> GetPropsKeys()
        {
            return Type.GetPropsKeys();
        }

        /// <summary>
        /// Returns a new empty dictionary on each call.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// XORs the hash codes of whichever of Codigo, Id and Numero the type has. If the result is
        /// 0, either because none exist or because the values cancel (e.g. Id 5 and Numero 5), the
        /// object's identity hash is used instead. The values are read live, so changing them
        /// changes the hash.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            int hc = 0;
            bool isIdCodigo = Type.HasCodigo();
            bool isIdId = Type.HasId();
            bool isIdNumero = Type.HasNumero();

            if (isIdCodigo && isIdId && isIdNumero)
                hc = ValueCodigo.GetHashCode() ^ ValueId.GetHashCode() ^ ValueNumero.GetHashCode();

            else if (isIdCodigo && isIdId)
                hc = ValueCodigo.GetHashCode() ^ ValueId.GetHashCode();

            else if (isIdCodigo && isIdNumero)
                hc = ValueCodigo.GetHashCode() ^ ValueNumero.GetHashCode();

            else if (isIdId && isIdNumero)
                hc = ValueId.GetHashCode() ^ ValueNumero.GetHashCode();

            else if (isIdCodigo)
                hc = ValueCodigo.GetHashCode();

            else if (isIdId)
                hc = ValueId.GetHashCode();

            else if (isIdNumero)
                hc = ValueNumero.GetHashCode();

            if (hc == 0)
                hc = base.GetHashCode();

            return hc;
        }

        /// <summary>
        /// Conversion failures do not propagate: a message with object, column, value and types is
        /// stored as the column error, and as the row error only when the row has no errors yet.
        /// </summary>
        public static void SetPropertyFromDataRow<T>(DataRow dataRow, int indexColumn, T miObjeto, PropertyInfo propInfo)
        {
            var oVal = dataRow[indexColumn];
            try
            {
                ConvierteValorObjectToPropiedad(oVal, miObjeto, propInfo);
            }
            catch (Exception ex)
            {
                string msj = $"### {nameof(SetPropertyFromDataRow)} ###\r\nObjeto={miObjeto.GetType().Name} \r\nindexColumn={indexColumn} ColumnName={dataRow.Table.Columns[indexColumn].ColumnName} \r\nType={oVal.GetType().Name} \r\nPropertyName={propInfo.Name} ValProp={oVal} PropertyType={propInfo.PropertyType.Name}\r\n[{ex.GetType()}]\r\n{ex.Message}";
                if (!dataRow.HasErrors)
                    dataRow.RowError = msj;
                dataRow.SetColumnError(indexColumn, msj);
            }
        }

        /// <summary>
        /// Genera un diccionario con 'Nombre de Variable':'Definición de Variable'
        /// </summary>
        /// <param name="entidad"></param>
        /// <returns></returns>
        public static IDictionary<string, string> GenDiccionarioVarDef(CAPATAZ.Modelo.EntidadCz entidad)
        {
            // Keys are the variable names at each kept definition's original index, trimmed; a
            // repeated name makes ToDictionary throw ArgumentException.
            ICollection<string> nomVars = entidad.NombresVariables;

            return GetDefinicionesDeVariables(entidad).ToDictionary(d => nomVars.ElementAt(d.Index).Trim(), d => d.Definicion);
        }

        /// <summary>
        /// Genera un diccionario con 'Nombre de Variable':'Valor según Definición de Variable'
        /// </summary>
        /// <param name="entidad"></param>
        /// <param name="valorEntidad"></param>
        /// <returns></returns>
        public static IDictionary<string, string> GenDiccionarioVarVals(EntidadCz entidad, string valorEntidad)
        {
            // Unlike GenDiccionarioVarDef, names are not trimmed here; a repeated name makes Add
            // throw, and values are formatted by GetStrValorVariable.
            List<string> nomVars = entidad.NombresVariables.ToList();

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (DefinicionVariableEntidad defVar in GetDefinicionesDeVariables(entidad))
                dictionary.Add(nomVars.ElementAt(defVar.Index), GetStrValorVariable(valorEntidad, defVar));
            return dictionary;
        }

        /// <summary>
        /// Devuelve el tipo de entidad de Capataz
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static TiposDeEntidad GenTipoDeEntidad<T>() where T : EntidadPOCO
        {
            // Matches the upper-cased short class name only, so namespaces are ignored; any other
            // name gives TiposDeEntidad.Ninguna.
            string strName = typeof(T).Name.ToUpper();
            switch (strName)
            {
                case "MUESTRA":
                    return TiposDeEntidad.Muestra;

                case "OS":
                    return TiposDeEntidad.OrdenDeServicio;

                case "VERSIONDEPROYECTO":
                    return TiposDeEntidad.VersionDeProyecto;

                case "OM":
                    return TiposDeEntidad.OrdenDeMantenimiento;

                case "TICKET":
                    return TiposDeEntidad.Ticket;

                default:
                    return TiposDeEntidad.Ninguna;
            }
        }

        /// <summary>
        /// The id names follow GetPropsIdEntidad, so they fall back to label and then key names
        /// when no [EntidadId] property exists.
        /// </summary>
        public string GetCsvNombresPropIdEntidad() => string.Join(",", this.GetNombresPropIdEntidad().ToArray());

        public string GetCsvNombresPropKeys()
        {
            return this.GetNombresPropKeys(',');
        }

        public string GetCsvValoresPropIdEntidad()
        {
            return GetStringValoresPropIdEntidad(',');
        }

        public string GetCsvValoresPropKeys()
        {
            return GetStringValoresPropKeys(',');
        }

        public string GetCsvValoresPropRotulos()
        {
            return GetStringValoresPropRotulos(',');
        }

        /// <summary>
        /// Maps key property names to their current values; null values are kept as null.
        /// </summary>
        public IDictionary<string, object> GetDicPropKeys()
        {
            List<PropertyInfo> listPropKeys = GetPropsKeys().ToList();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            listPropKeys.ForEach(pr => dic.Add(pr.Name, pr.GetValue(this, null)));
            return dic;
        }

        public IDictionary<string, object> GetDicPropRotulos()
        {
            List<PropertyInfo> listPropRotulos = GetPropsRotulos().ToList();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            listPropRotulos.ForEach(pr => dic.Add(pr.Name, pr.GetValue(this)));
            return dic;
        }

        /// <summary>
        /// Concatenates label values with no separator, e.g. "A" and 12 give "A12".
        /// </summary>
        public string GetIdEntidadGenerada()
        {
            return string.Join("", GetValoresPropRotulos());
        }

        /// <summary>
        /// Devuelve un objeto de T usando el className como constructor.
        /// Si es ambiguo o en caso de que no encuentre el nombre de la clase, 
        /// dispara una Exception.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="className"></param>
        /// <returns></returns>
        public T GetInstance<T>(string className) where T : EntidadPOCO
        {
            // Matches every non-abstract type in this class's assembly whose full name contains
            // className as a substring, so a short name can match several types. The single match
            // is built with its parameterless constructor and cast to T, which throws
            // InvalidCastException if it is not a T.
            Assembly capataz = typeof(EntidadPOCO).Assembly;
            Type[] lista = capataz.GetTypes();
            var tipos = lista.Where(t => !t.IsAbstract && t.FullName.Contains(className));
            int count = tipos.Count();
            if (count == 1)
            {
                return (T)Activator.CreateInstance(tipos.First());
            }
            if (count == 0)
                throw new TypeLoadException("No se encontró el nombre de la clase [" + className + "] en el Assembly [" + capataz.FullName + "].");

            throw new AmbiguousMatchException("No se encontró el nombre de la clase [" + className + "] en el Assembly [" + capataz.FullName + "].");
        }

        /// <summary>
        /// Picks the first key property by GetOrden; otherwise a property named "id", then
        /// "codigo", both compared case-insensitively; otherwise an empty string.
        /// </summary>
        public static string GetNombrePropKey(Type clase)
        {
            var properties = clase.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
            var propsKeys = properties.Where(p => p.EsKey()).OrderBy(p => p.GetOrden());
            if (propsKeys.Any())
                return propsKeys.First().Name;

            if (properties.Any(p => p.Name.ToLower() == "id"))
                return properties.FirstOrDefault(p => p.Name.ToLower() == "id").Name;

            if (properties.Any(p => p.Name.ToLower() == "codigo"))
                return properties.FirstOrDefault(p => p.Name.ToLower() == "codigo").Name;

            return "";
        }

        public IEnumerable<string> GetNombresPropIdEntidad() => GetPropsIdEntidad().Select(p => p.Name);

        public IEnumerable<string> GetNombresPropKeys() => GetPropsKeys().Select(p => p.Name);

        public string GetNombresPropKeys(char separador) => string.Join(separador.ToString(), this.GetNombresPropKeys().ToArray());

        public static IEnumerable<string> GetNombresPropKeys(Type clase) => clase.GetPropsKeys().Select(x => x.Name);

        /// <summary>
        /// Valid [EntidadId] properties ordered by GetOrden; with none, labels are used, and those
        /// in turn fall back to keys. Checking each property can throw (see
        /// EsIdEntidadDeTablaValido).
        /// </summary>
        public IEnumerable<PropertyInfo> GetPropsIdEntidad()
        {
            PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
            List<PropertyInfo> listPropsIdEntidad = properties.Where(pi => EsIdEntidadDeTablaValido(pi, GetType())).OrderBy(p => p.GetOrden()).ToList();
            if (listPropsIdEntidad.Count == 0) listPropsIdEntidad = GetPropsRotulos().ToList();
            return listPropsIdEntidad;
        }

        public EntidadPOCO GetShallowCopyFields()
        {
            return GetShallowCopyFields<EntidadPOCO>();
        }

        /// <summary>
        /// Clones this as T, then copies its instance fields onto the clone.
        /// </summary>
        public T GetShallowCopyFields<T>() where T : EntidadPOCO
        {
            T copia = this.Clone<T>();
            ShallowCopyFieldsTo(copia);
            return copia;
        }

        public string GetStringValoresPropIdEntidad() => string.Join("", GetValoresPropIdEntidad().ToArray());
        public string GetStringValoresPropIdEntidad(char separador) => string.Join(separador.ToString(), GetValoresPropIdEntidad());

        public string GetStringValoresPropKeys() => string.Join("", GetValoresPropKeys().ToArray());

        public string GetStringValoresPropKeys(char separador) => string.Join(separador.ToString(), GetValoresPropKeys());

        public string GetStringValoresPropRotulos() => string.Join("", GetValoresPropRotulos().ToArray());

        public string GetStringValoresPropRotulos(char separador)
        {
            return string.Join(separador.ToString(), GetValoresPropRotulos());
        }

        /// <summary>
        /// Devuelve el Type a partir de un nombre de clase.
        /// Primero busca en el Assembly de CAPATAZ.Modelo el nombre de la clase 
        /// y si no lo encuentra, entonces lo busca en el Assembly en ejecución.
        /// </summary>
        /// <param name="nombreClase"></param>
        /// <returns></returns>
        public static Type GetTypeFromNombreClaseDelModelo(string nombreClase)
        {
            if (nombreClase == null) throw new ArgumentNullException(nameof(nombreClase));

            // Type.GetType without an assembly name only searches the calling assembly and the
            // core library, and returns null when neither name is found there.
            Type miClaseType = Type.GetType("CAPATAZ.Modelo." + nombreClase);
            if (miClaseType == null)
                miClaseType = Type.GetType(nombreClase);

            return miClaseType;
        }

        public IEnumerable<string> GetValoresPropIdEntidad()
        {
            // A null value becomes an empty string.
            return GetPropsIdEntidad().Select(pr => (pr.GetValue(this, null) ?? "").ToString());
        }

        public IEnumerable<string> GetValoresPropKeys()
        {
            return GetPropsKeys().Select(pk => (pk.GetValue(this, null) ?? "").ToString());
        }

        public IEnumerable<string> GetValoresPropRotulos()
        {
            // Formatting with "{0}" also turns a null value into an empty string.
            return GetPropsRotulos().Select(pr => string.Format("{0}", pr.GetValue(this, null)));
        }

        /// <summary>
        /// Copies every public and non-public instance field reported for the unproxied type;
        /// private fields declared in base classes, such as this class's caches, are not reported
        /// and so are not copied. Reference-typed fields end up shared between both objects.
        /// </summary>
        public void ShallowCopyFieldsTo(EntidadPOCO oPocoDest)
        {
            List<FieldInfo> listFields = Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
            listFields.ForEach(p => p.SetValue(oPocoDest, p.GetValue(this)));
        }

        /// <summary>
        /// Prefers label properties, then keys, then the properties GetDicPropManuales returns, and
        /// formats the first non-empty set.
        /// </summary>
        public override string ToString()
        {
            var dic = this.GetDicPropRotulos();
            if (!dic.Any())
                dic = GetDicPropKeys();
            if (!dic.Any())
                dic = this.GetDicPropManuales();

            return dic.GetToStringEntidadFromDicProprs(false);
        }

        /// <summary>
        /// The marker column name makes HidrataPropiedadComun skip this property, and NotMapped and
        /// JsonIgnore keep it out of database mapping and JSON.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [NotMapped]
        [JsonIgnore]
        protected internal virtual string NomTablaVista { get; protected set; }

        /// <summary>
        /// Per-instance caches, filled on first access through the properties at the end of the
        /// class.
        /// </summary>
        private PropertyInfo propertyCodigo;
        private PropertyInfo propertyId;
        private PropertyInfo propertyNumero;
        private Type type;

        [Browsable(false)]
        [JsonIgnore]
        internal Type Type => type ?? (type = this.GetTypeSinDynamicProxy());

        /// <summary>
        /// Reads as "" when there is no Codigo property or its value is null; setting does nothing
        /// unless the property has a public setter.
        /// </summary>
        internal string ValueCodigo
        {
            get
            {
                var value = PropertyCodigo?.GetValue(this) ?? "";
                return (string)Convert.ChangeType(value, typeof(string));
            }
            set
            {
                if (PropertyCodigo?.GetSetMethod() != null)
                {
                    var v = Convert.ChangeType(value, PropertyCodigo.PropertyType);
                    PropertyCodigo.SetValue(this, v);
                }
            }
        }

        /// <summary>
        /// Reads as 0 when there is no Id property or its value is null; ChangeType throws if the
        /// value cannot become an int. Setting does nothing without a public setter.
        /// </summary>
        internal int ValueId
        {
            get
            {
                var value = PropertyId?.GetValue(this) ?? 0;
                return (int)Convert.ChangeType(value, typeof(int));
            }
            set
            {
                if (PropertyId?.GetSetMethod() != null)
                {
                    var v = Convert.ChangeType(value, PropertyId.PropertyType);
                    PropertyId.SetValue(this, v);
                }
            }
        }

        /// <summary>
        /// Same rules as ValueId, applied to the Numero property.
        /// </summary>
        internal int ValueNumero
        {
            get
            {
                var value = PropertyNumero?.GetValue(this) ?? 0;
                return (int)Convert.ChangeType(value, typeof(int));
            }
            set
            {
                if (PropertyNumero?.GetSetMethod() != null)
                {
                    var v = Convert.ChangeType(value, PropertyNumero.PropertyType);
                    PropertyNumero.SetValue(this, v);
                }
            }
        }
        /// <summary>
        /// A lookup that returns null is not cached, so it runs again on every access.
        /// </summary>
        private PropertyInfo PropertyCodigo => propertyCodigo ?? (propertyCodigo = Type.GetPropertyCodigo());
        private PropertyInfo PropertyId => propertyId ?? (propertyId = Type.GetPropertyId());
        private PropertyInfo PropertyNumero => propertyNumero ?? (propertyNumero = Type.GetPropertyNumero());
    }
}
