/*
 * Static extension helpers used across the model: reflection-based deep cloning, a property
 * dictionary that feeds a short text form of an entity, exception-trace helpers, percentage splits
 * forced to total 100, date and time arithmetic, DataTable difference and XML output, enum lookups
 * by description, LINQ outer joins, and attribute-driven queries over PropertyInfo.
 * GetToStringEntidad runs GetDicPropManuales and then GetToStringEntidadFromDicProprs.
 * GetPropsKeys filters properties through EsIdentificadorDeTablaValido, which chains EsColeccion,
 * EsIdentificador, EsMapeableEnDb and EstaMapeadaEnDb; EstaMapeadaEnDb in turn relies on
 * GetNombreColumnaDB. The class holds no state; Clonar only shares its ConditionalWeakTable down
 * its own recursion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Modelo.WF;

namespace CAPATAZ.Modelo.Base
{
    public static class ZenvefenExtensionMethods
    {
        
        /// <summary>
        /// Reads the property by name through late-bound InvokeMember. It returns true when the
        /// read succeeds and false when it throws any exception.
        /// </summary>
        private static bool EsPropertyDelFoxObject(this object foxObject, PropertyInfo pi )
        {
            try
            {
                foxObject.GetType().InvokeMember(pi.Name, BindingFlags.GetProperty, null, foxObject, null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the runtime type for a public property named "Count". A null entidad gives false
        /// and a null propCount, so callers can pass null values.
        /// </summary>
        internal static bool HasCount(this object entidad, out PropertyInfo propCount )
        {
            propCount = entidad?.GetType().GetProperty("Count");
            return propCount != null;
        }

        /// <summary>
        /// The table maps each original to its clone and is passed down every recursive call, so an
        /// object reached twice, or through a cycle, resolves to the same clone.
        /// </summary>
        public static T Clonar<T>(this T instancia, ConditionalWeakTable<object, object> clonados = null) where T : new()
        {
            clonados = clonados ?? new ConditionalWeakTable<object, object>();
            if (clonados.TryGetValue(instancia, out var clonado)) return (T)clonado;
            var tipo = instancia.GetType();
            // The clone is built from the runtime type, not T, so a derived instance yields a
            // derived clone; that type needs a public parameterless constructor.
            var nuevo = (T)Activator.CreateInstance(tipo);
            clonados.Add(instancia, nuevo);

            var props = instancia.GetType().GetProperties().Where(p => p.CanWrite).ToList();

            // Null values, value types and strings are copied as they are. Arrays get a shallow
            // Clone, so their elements are shared. Collections and COM objects keep the same
            // reference. DataTable properties are left at the new instance's default, and any
            // other object is cloned recursively.
            props.ForEach(p =>
                            {
                                var valorProp = p.GetValue(instancia);

                                if (valorProp == null)
                                    p.SetValue(nuevo, valorProp);
                                else
                                    if (p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                                    p.SetValue(nuevo, valorProp);
                                else
                                    if (p.PropertyType.IsArray)
                                {
                                    var array = (Array)valorProp;
                                    p.SetValue(nuevo, array.Clone()); ;
                                }
                                else
                                    if (p.EsColeccion())
                                {
                                    p.SetValue(nuevo, p.GetValue(instancia, null), null);
                                }
                                else
                                    if (Marshal.IsComObject(valorProp) )
                                        p.SetValue(nuevo, valorProp);
                                else if( p.PropertyType != typeof(DataTable))
                                    p.SetValue(nuevo, p.GetValue(instancia, null).Clonar(clonados), null);
                                
                            });
            return nuevo;
        }

        /// <summary>
        /// Returns false when the object has no public property with that name; otherwise the
        /// answer comes from EstaVacia.
        /// </summary>
        public static bool EsPropiedadVacia(this object objeto, string nomProp)
        {
            var prop = objeto.GetType().GetProperty(nomProp);
            if(prop != null)
                return prop.EstaVacia(objeto);

            return false;
        }

        /// <summary>
        /// Builds an ordered dictionary of the identifying properties, matched case-insensitively:
        /// id, codigo, numero, then nombre or, only without it, descripcion, followed by every
        /// collection property.
        /// </summary>
        public static Dictionary<string, object> GetDicPropManuales(this object entidad)
        {
            var type = entidad.GetTypeSinDynamicProxy();
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance);
            Queue<PropertyInfo> cola = new Queue<PropertyInfo>();

            if (props.Any(p => p.Name.ToLower() == "id"))
                cola.Enqueue(props.First(p => p.Name.ToLower() == "id"));

            if (props.Any(p => p.Name.ToLower() == "codigo"))
                cola.Enqueue(props.First(p => p.Name.ToLower() == "codigo"));

            if (props.Any(p => p.Name.ToLower() == "numero"))
                cola.Enqueue(props.First(p => p.Name.ToLower() == "numero"));

            if (props.Any(p => p.Name.ToLower() == "nombre"))
                cola.Enqueue(props.First(p => p.Name.ToLower() == "nombre"));
            else
                if (props.Any(p => p.Name.ToLower() == "descripcion"))
                    cola.Enqueue(props.First(p => p.Name.ToLower() == "descripcion"));

            props.Where( p => p.EsColeccion()).ToList().ForEach(p => cola.Enqueue(p));

            Dictionary<string, object> dic = new Dictionary<string, object>();
            while (cola.Any())
            {
                var prop = cola.Dequeue();
                // A property whose name is already a key is stored as DeclaringType.Name + "." +
                // Name. For example, a second "Items" declared on Pedido becomes "Pedido.Items".
                if (dic.Keys.Contains(prop.Name))
                    dic.Add(prop.DeclaringType.Name + "." + prop.Name, prop.GetValue(entidad));
                else
                    dic.Add(prop.Name, prop.GetValue(entidad));
            }

            return dic;
        }

        public static string GetFileName(this Exception ex)
        {
            // Frame 0 of an exception's trace is the frame where it was thrown. When there is no
            // frame or no file information the result is "".
            var trace = new StackTrace(ex, true);

            return trace.GetFrame(0)?.GetFileName() ?? "";
        }

        public static int GetLineNumber(this Exception ex)
        {
            var trace = new StackTrace(ex, true);
            // Returns 0 when there is no frame or no line information.
            return trace.GetFrame(0)?.GetFileLineNumber() ?? 0;
        }

        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));

            // When some types fail to load, the types that did load are taken from the non-null
            // entries of the exception's Types array.
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Recurses down the InnerException chain, so only the innermost exception is formatted.
        /// </summary>
        public static string GetMensajeExcepcionMasInterna(this Exception ex)
        {
            var trace = new StackTrace(ex, true);

            var frames = trace.GetFrames() ;
            string metodo = "";
            if (frames != null)
            {
                // Picks the first frame with a line number, which needs symbol information. If no
                // frame qualifies, metodo is null and prints as empty.
                metodo = frames
                            .Where(f => f.GetFileLineNumber() > 0)
                            .Select(f => f.GetMethod().ToString()).FirstOrDefault();
            }

            return ex.InnerException == null
                   ? $"\r\nExcepción en el Método:\r\n{metodo}\r\n\r\n{ex}"
                   : ex.InnerException.GetMensajeExcepcionMasInterna();
        }

        /// <summary>
        /// Returns the first missing number in the run 1, 2, 3… of the distinct sorted input.
        /// </summary>
        public static T GetNextNumber<T>(this IEnumerable<T> numeros) where T : IComparable
        {
            #region Decimal -> IComparable

            var nums = numeros.Distinct().OrderBy(n => n).ToList();
            // Keeps elements while each equals its 1-based position. For {1,2,4} the sorted list
            // is [1,2,4], so it keeps 1 and 2, lastNumber is 2, its index is 1, and the result is
            // 3. For {2,3} nothing is kept, LastOrDefault gives default(T) with index -1, and the
            // result is 1.
            var lastNumber = nums.TakeWhile(n => n.CompareTo((T) Convert.ChangeType(nums.IndexOf(n) + 1, typeof(T))) == 0)
                               .LastOrDefault();
            int newNum = nums.IndexOf(lastNumber) + 2;
            // T must be convertible from int through Convert.ChangeType.
            return (T)Convert.ChangeType(newNum, typeof(T));

            #endregion
        }

        /// <summary>
        /// Each value is turned into a percentage of total, rounded to 2 decimals, or 0 when total
        /// is 0.
        /// </summary>
        public static IList<decimal> GetParticipacionesPorcentuales(this IEnumerable<decimal> valores, decimal total)
        {
            var lp = valores.Select( v => Math.Round(total != 0M ? (v / total) * 100 : 0, 2) ).ToList();
            var suma = lp.Sum();
            if (suma == 0)
                return lp;
            if (suma == 100)
                return lp;
            // Rounding drift goes to the first largest nonzero share. For values 1,1,1 with total
            // 3, each share is 33.33 and the sum is 99.99, so the first share becomes 33.34. A
            // nonzero sum guarantees that a nonzero share exists for Max.
            var resta = 100 - suma;
            var max = lp.Where( v => v != 0).Max();
            var imax = lp.IndexOf(max);
            lp[imax] = lp[imax] + resta;
            return lp;
        }

        public static IList<decimal> GetParticipacionesPorcentuales(this IEnumerable<double> valores, double total)
        {
            // Casting double to decimal throws OverflowException for NaN or out-of-range values.
            return GetParticipacionesPorcentuales(valores, (decimal) total);
        }

        public static IList<decimal> GetParticipacionesPorcentuales(this IEnumerable<double> valores, decimal total)
        {
            var lp = valores.Select(v => (decimal) v);
            return GetParticipacionesPorcentuales(lp, total);
        }

        public static string GetToStringEntidad(this object entidad) =>
            GetToStringEntidad( entidad, false);

        public static string GetToStringEntidad(this object entidad, bool newLine)
        {
            Dictionary<string, object> dic = entidad.GetDicPropManuales();
            return GetToStringEntidadFromDicProprs( dic, newLine);
        }

        /// <summary>
        /// Writes entries as "key=value" separated by spaces. Values that expose Count show the
        /// count, other values are trimmed and cut to 50 characters, and null shows "&lt;null&gt;".
        /// For example, {Id=5, Items=list of 3} gives "Id=5 Items=3".
        /// </summary>
        public static string GetToStringEntidadFromDicProprs(this IDictionary<string, object> dic, bool newLine)
        {
            var str = "";
            foreach (var pv in dic)
            {
                if (pv.Value.HasCount(out PropertyInfo propCount))
                    str += $"{pv.Key}={propCount.GetValue(pv.Value)} ";
                else
                    str += $"{pv.Key}={pv.Value?.ToString().TrimStart().Left(50).TrimEnd() ?? "<null>"} ";

                // With newLine, each entry's trailing space is replaced by a line break. The final
                // Trim removes the last separator.
                if (newLine)
                    str = str.TrimEnd() + Environment.NewLine;
            }

            return str.Trim();
        }

        public static string GetValorIdEntidad(this EntidadPOCO entidad)
        {
            // Shortens the type's full name using GetWordCount and LastWordsString, then appends
            // the CSV of the identifier values in quotes after a comma.
            var tipo = entidad.Type.FullName;
            var npnt = tipo.GetWordCount(".");

            tipo = tipo.LastWordsString(npnt - 2, ".");

            return tipo + ",'" + entidad.GetCsvValoresPropIdEntidad() + "'";
        }

        public static string ToStringSeparated(this IEnumerable<string> value, string separator) =>
            string.Join(separator, value);

        /// <summary>
        /// Invariant culture always uses '.' as the decimal separator, so 1234.5 never becomes
        /// "1234,5" in SQL text.
        /// </summary>
        public static string ToStrSql(this decimal value) => value.ToString(CultureInfo.InvariantCulture);

        public static string Une(this IEnumerable<string> value)
        {
            return string.Join("", value);
        }

        public static int GetWeek(this DateTime fyh)
        {
           // The week rule and first day come from the machine's installed UI culture, so results
           // can differ between machines.
           DateTimeFormatInfo dfi = CultureInfo.InstalledUICulture.DateTimeFormat;
            return dfi.Calendar.GetWeekOfYear(fyh, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);
        }

        public static int GetDaysSince(this DateTime fyh, DateTime moment)
        {
            // Returns whole days truncated toward zero; the result is negative when fyh is earlier
            // than moment.
            return (fyh - moment).Days;
        }

        public static int GetWeeksSince(this DateTime fyh, DateTime moment)
        {
            // Integer division: a difference of 13 days gives 1.
            return (fyh - moment).Days/7;
        }

        public static int GetMonthsSince(this DateTime fyh, DateTime moment)
        {
            // Ignores the day of the month: Jan 31 to Feb 1 counts as 1 month.
            return (fyh.Year - moment.Year)*12 + fyh.Month - moment.Month;
        }

        /// <summary>
        /// Counts how many times fyh's weekday has occurred from the 1st of its month up to fyh,
        /// starting from Ninguno. The walk goes day by day until it hits that weekday and then
        /// jumps by weeks. If the 1st is a Monday and fyh is Thursday the 18th, it counts the 4th,
        /// 11th and 18th, so Ninguno is advanced by 3.
        /// </summary>
        public static Automatizacion.OrdinalDayOfWeek GetOrdinalDayOfWeek(this DateTime fyh)
        {
            var numDiaSemana = Automatizacion.OrdinalDayOfWeek.Ninguno;
            var diaSemana = fyh.DayOfWeek;
            var aux = new DateTime(fyh.Year, fyh.Month, 1);
            while (aux <= fyh)
            {
                if (aux.DayOfWeek == diaSemana)
                {
                    numDiaSemana += 1;
                    aux = aux.AddDays(7);
                }
                else
                    aux = aux.AddDays(1);
            }
            return numDiaSemana;
        }

        public static double GetMinutesSince(this TimeSpan ts, TimeSpan lesser)
        {
            // Negative when lesser is greater than ts; the same holds for GetHoursSince.
            return ts.Subtract(lesser).TotalMinutes;
        }

        public static double GetHoursSince(this TimeSpan ts, TimeSpan lesser)
        {
            return ts.Subtract(lesser).TotalHours;
        }

        /// <summary>
        /// Returns the rows of dt that are absent from otherDT, compared by column values. When one
        /// table is null, the other instance itself is returned. When both are null, or no row
        /// differs, the result is a new DataTable with no columns.
        /// </summary>
        public static DataTable GetDifference(this DataTable dt, DataTable otherDT)
        {
            DataTable dtRetValue = new DataTable();

            if (otherDT != null)
            {
                if (dt == null)
                    dtRetValue = otherDT;
                else
                {
                    // Except has set semantics, so rows repeated within dt also appear only once.
                    var diff = dt.AsEnumerable().Except(otherDT.AsEnumerable(), DataRowComparer.Default);

                    // The Count check guards CopyToDataTable, which throws on an empty sequence.
                    if (diff.Count() > 0)
                        dtRetValue = diff.CopyToDataTable();
                }
            }
            else if (dt != null)
                dtRetValue = dt;
            return dtRetValue;
        }


        public static string ToStringXML(this DataTable dt)
        {
            // WriteXml needs a table name, so a blank one is set on the caller's table itself. The
            // schema is written alongside the data.
            if (String.IsNullOrWhiteSpace(dt.TableName))
                dt.TableName = "Tabla1";
            StringWriter sw = new StringWriter();
            dt.WriteXml(sw, XmlWriteMode.WriteSchema);

            return sw.ToString();
        }

        /// <summary>
        /// Collects Description texts in the order GetFields returns the fields. Members without a
        /// DescriptionAttribute, including the enum's value__ field, add nothing.
        /// </summary>
        public static IEnumerable<string> GetDescriptions(this Type enumType)
        {
            if (!enumType.IsEnum)
                throw new ArgumentException("El parámetro enumType debe ser tipo Enum. Tipo=" + enumType.FullName);

            List<string> names = new List<string>();
            var fields = enumType.GetFields();

            foreach (var field in fields)
            {
                var dests = field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>();
                if (dests.Any())
                    names.Add(dests.First().Description);
            }
            return names;
        }

        public static T GetEnumValueFromName<T>(this string name) where T : struct, IConvertible
        {
            // Matching ignores case, and Enum.TryParse also accepts numeric strings.
            if (Enum.TryParse<T>(name, true, out T value))
                return value;
            else
                throw new ArgumentException("El parámetro name debe ser algún Nombre la Enum=" + typeof(T).FullName);
        }

        /// <summary>
        /// Null becomes empty, and comparison uses trimmed upper-case text. Members with a
        /// Description match only on that text; members without one match on their name.
        /// </summary>
        public static IConvertible EnumValueFromDescription(this string description, Type type)
        {
            description = (description ?? "");
            description = description.Trim().ToUpper();
            if (!type.IsEnum) throw new InvalidOperationException();
            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description.Trim().ToUpper() == description) return (IConvertible)field.GetValue(null);
                }
                else
                {
                    if (field.Name.Trim().ToUpper() == description) return (IConvertible)field.GetValue(null);
                }
            }
            // Reached when no member matches.
            throw new ArgumentException("El parámetro description\r\ndebe ser alguna Description la Enum=" + type.FullName + "\r\nDescripcion=" + description);
        }

        public static T GetDefaultEnum<T>(this Type type) where T : struct, IConvertible
        {
            T value;
            if (type.IsEnum)
            {
                // GetEnumValues orders values by their underlying binary value, not by declaration
                // order, so this is the lowest value.
                value = (T)type.GetEnumValues().GetValue(0);
            }
            else
                throw new ArgumentException("El parámetro type debe ser de Tipo Enum." + Environment.NewLine + "Tipo=" + type.FullName);
            return value;
        }

        /// <summary>
        /// Each source element yields one result per matching inner element, or one result with
        /// default(TInner) when none matches. Evaluation is deferred.
        /// </summary>
        public static IEnumerable<TResult> LeftJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner,
    Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            IEnumerable<TResult> tResult = Enumerable.Empty<TResult>();
            tResult = source.GroupJoin(inner, s => pk(s), i => fk(i),
                (s, joinData) => new { s, joinData })
               .SelectMany(c => c.joinData.DefaultIfEmpty(), (c, left) => result(c.s, left));
            return tResult;
        }

        public static IEnumerable<TResult> RightJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner,
            Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            IEnumerable<TResult> tResult = Enumerable.Empty<TResult>();
            // Mirrors LeftJoin from the inner side; unmatched inner elements get default(TSource).
            tResult = inner.GroupJoin(source, i => fk(i), s => pk(s),
                (i, joinData) => new { i, joinData })
               .SelectMany(c => c.joinData.DefaultIfEmpty(), (c, right) => result(right,c.i));
            return tResult;
        }

        public static IEnumerable<TResult> FullOuterJoinJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source,
            IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            IEnumerable<TResult> left = source.LeftJoin(inner, pk, fk, result),
                           right = source.RightJoin(inner, pk, fk, result);
            // Union removes duplicates by TResult's default equality, so a matched pair collapses
            // into one row only when result produces values that compare equal.
            return left.Union(right);
        }

        private static bool EsIdentificadorDeTablaValido(PropertyInfo propInfo, Type parentType)
        {
            bool respuesta = false;

            // The first else binds to the EstaMapeadaEnDb check and the second to EsMapeableEnDb.
            // A non-collection [Identificador] property is therefore valid when it is not
            // mappable, or when it is mappable and mapped. When it is mappable but unmapped, it
            // throws. Anything else is false.
            if(!propInfo.EsColeccion())
            if( propInfo.EsIdentificador())
            if( propInfo.EsMapeableEnDb())
            if (propInfo.EstaMapeadaEnDb(parentType))
                respuesta = true;
            else
                throw new NotImplementedException(
                                    $"\r\nLa Propiedad {propInfo.Name} posee el " +
                                    "\r\nAtributo [Identificador] y es MapeableDb," +
                                    "\r\npero no posee el Atributo [ColumnaDb] o lo " +
                                    "\r\nposee pero tiene asignado un nombre de" +
                                    "\r\nColumna vacía o nulo!!!" +
                                    "\r\nEstablezca el Atributo [ColumnaDb] ó " +
                                    "\r\nquite el Atributo [Identificador]." +
                                    $"\r\nClase={propInfo.ReflectedType}");
            else 
                respuesta =  true;
            return respuesta;

        }

        public static bool EsAutonumerico(this PropertyInfo propInfo)
        {
            // Inherited attributes count; this holds for EsIdentificador and EsKey too.
            return propInfo.GetCustomAttributes(typeof(AutoNuméricoAttribute), true).Any();
        }

        public static bool EsBrowsable(this PropertyInfo propInfo)
        {
            // True unless a [Browsable(false)] attribute is present, so a property with no
            // attribute is browsable.
            var atributos = propInfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
            return !atributos.Contains(BrowsableAttribute.No);
        }

        public static bool EsIdentificador(this PropertyInfo propInfo)
        {
            return propInfo.GetCustomAttributes(typeof(IdentificadorAttribute), true).Any();
        }

        public static bool EsKey(this PropertyInfo propInfo)
        {
            return propInfo.GetCustomAttributes(typeof(KeyAttribute), true).Any();
        }

        public static bool EsPropiedadObjetoHidratable(this PropertyInfo propInfo)
        {
            var tipo = propInfo.PropertyType;
            // IsSubclassOf excludes EntidadPOCO and ModeloBase themselves; only derived types
            // qualify.
            return (tipo.IsSubclassOf( typeof(EntidadPOCO)) ||
                             tipo.IsSubclassOf( typeof(ModeloBase))) &&
                            propInfo.EsBrowsable(); ;
        }

        public static bool EsRotuloId(this PropertyInfo propInfo)
        {
            return propInfo.GetCustomAttributes( typeof(RotuloIdAttribute)).Any();
        }

        public static bool EstaMapeadaEnDb(this PropertyInfo propInfo, Type parentType)
        {
            var nomCol = propInfo.GetNombreColumnaDB();
            // Any parent type implementing IBaseEF counts as mapped regardless of column.
            // Otherwise the column name must be non-blank and differ from the sentinel literal.
            return typeof(CAPATAZ.Modelo.Base.EntityFramework.IBaseEF).IsAssignableFrom( parentType) ||
                           (!string.IsNullOrWhiteSpace(nomCol) &&
                            nomCol != "_#_@_NoMapeableEnDB_@_#_");
        }

        public static string GetNombreColumnaDB(this PropertyInfo propInfo)
        {
            var tipo = propInfo.ReflectedType;
            var nombrePropInfo = propInfo.Name;
            string nombreColumnaDB;
            try
            {
                // The [ColumnaDb] name wins; the mapper dictionary is consulted only when that
                // name is blank.
                nombreColumnaDB = propInfo.GetCustomAttribute<ColumnaDbAttribute>(true)?.Nombre;

                if (string.IsNullOrWhiteSpace(nombreColumnaDB))
                {
                    // Searches the reflected type for a non-public static GetDicMapper, including
                    // inherited ones per FlattenHierarchy. The entry for the property name is
                    // read, and a missing key yields null.
                    var metodoGetDicMapper = tipo.GetMethod("GetDicMapper",
                                                            BindingFlags.NonPublic | BindingFlags.Static |
                                                            BindingFlags.FlattenHierarchy);
                    if (metodoGetDicMapper != null)
                    {
                        var dic = (Dictionary<string, string>)metodoGetDicMapper.Invoke(null, null);
                        nombreColumnaDB = dic.FirstOrDefault(s => s.Key == propInfo.Name).Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the type and property names appended.
                throw new Exception($"{ex}\r\nPara la {tipo.Name}.{propInfo.Name}");
            }
            return nombreColumnaDB;
        }


        
        /// <summary>
        /// Finds the partner property in the same type: either the one named by pi's [ForeignKey],
        /// or one whose [ForeignKey] names pi. For example, Cliente with [ForeignKey("ClienteId")]
        /// finds ClienteId, and ClienteId finds Cliente. The result is null when there is no
        /// partner.
        /// </summary>
        public static PropertyInfo GetPropiedadFK(this PropertyInfo pi)
        {
            var miNombreFK = GetNombreForeignKey(pi);
            return pi.ReflectedType.GetProperties()
                .FirstOrDefault(p => !p.Equals(pi) && (p.Name == miNombreFK || pi.Name == GetNombreForeignKey(p)));

        }

        public static int GetOrden(this PropertyInfo propInfo)
        {
            // int.MaxValue when no [Identificador] is present, so such properties sort last in
            // GetPropsKeys; GetOrdenRotuloId applies the same rule to [RotuloId].
            var orden = int.MaxValue;
            IdentificadorAttribute[] cas = (IdentificadorAttribute[])propInfo.GetCustomAttributes(typeof(IdentificadorAttribute), true);
            if (cas.Any())
                orden = cas.Select(ca => ca.Orden).FirstOrDefault();

            return orden;
        }

        public static int GetOrdenRotuloId(this PropertyInfo propInfo)
        {
            var orden = int.MaxValue;
            RotuloIdAttribute[] cas = (RotuloIdAttribute[])propInfo.GetCustomAttributes(typeof(RotuloIdAttribute), true);
            if (cas.Any())
                orden = cas.Select(ca => ca.Orden).FirstOrDefault();

            return orden;
        }

        /// <summary>
        /// Resolves names duplicated by hiding among browsable public properties. Unique names are
        /// kept. For duplicates, the versions declared on tipo, or typed EstadoWfEf or EventoWfEf,
        /// are kept in lp1. lp2 adds versions declared on the immediate BaseType only when lp1
        /// holds no property of that name. For string, the result is empty.
        /// </summary>
        public static ICollection<PropertyInfo> GetPropertiesPrimerNivel(this Type tipo)
        {
            IEnumerable<PropertyInfo> props;

            if(tipo == typeof(string))
                props = Enumerable.Empty<PropertyInfo>();
            else
                 props = tipo.GetProperties(
                                            BindingFlags.Public |
                                            BindingFlags.Instance |
                                            BindingFlags.Static
                                            );
            var lp1 = props.Where(pi => pi.EsBrowsable())
                            .GroupBy(pi => pi.Name)
                            .SelectMany(g => g.Where(p => g.Count() == 1 || (g.Count() > 1 && p.DeclaringType == tipo) || (g.Count() > 1 && p.PropertyType == typeof(EstadoWfEf)) || (g.Count() > 1 && p.PropertyType == typeof(EventoWfEf))));

            var lp2 = props.Where(pi => pi.EsBrowsable())
                            .GroupBy(pi => pi.Name)
                            .SelectMany(g => g.Where(p => g.Count() > 1 && p.DeclaringType == tipo.BaseType))
                            .Where(p => !lp1.Select(x => x.Name).Contains(p.Name) ); // se remueven las que tienen el mismo nombre y pertenecen a la clase derivada y no a la base

            return lp1.Union(lp2).ToList();
        }


        public static IEnumerable<PropertyInfo> GetPropsKeys(this Type clase)
        {
            var propsInfo = clase.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);
            // Ordered by the Identificador Orden. EsIdentificadorDeTablaValido throws for a
            // mappable identifier without a column.
            var l = propsInfo.Where(pi => EsIdentificadorDeTablaValido(pi, clase))
                                       .OrderBy(p => p.GetOrden()).ToList();
            // Falls back to a property named "id", matched case-insensitively, when no identifier
            // qualifies; otherwise the list stays empty.
            if(!l.Any())
                if (propsInfo.Any(p => p.Name.ToLower() == "id"))
                    l.Add(propsInfo.FirstOrDefault(p => p.Name.ToLower() == "id"));
            return l;
        }

        /// <summary>
        /// Reads the DataAnnotations [ForeignKey] name, or null when the attribute is absent.
        /// </summary>
        internal static string GetNombreForeignKey(PropertyInfo p) =>
            p.GetCustomAttribute<ForeignKeyAttribute>(true)?.Name;
    }
}
