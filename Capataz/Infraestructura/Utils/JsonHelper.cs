/*
 * Converts objects to and from JSON with Newtonsoft.Json and limits how deep nested objects are
 * written. ToJson links a writer that counts object nesting to a contract resolver whose
 * per-property check reads that count. Properties of objects nested past maxDepth are therefore
 * skipped, and those objects come out as {}. The output is then patched as a string to null or
 * drop those empty objects. Both directions share the same serializer settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Converters;

namespace CAPATAZ.Infraestructura.Utils
{
    public static class JsonHelper
    {
        private class CustomJsonTextWriter : JsonTextWriter
        {
            public CustomJsonTextWriter(TextWriter textWriter) : base(textWriter) { }

            /// <summary>
            /// The depth rises before the opening brace and falls after the closing one. While an
            /// object's properties are written it equals that object's nesting level, with the root
            /// object at 1. Arrays do not change it.
            /// </summary>
            public int CurrentDepth { get; private set; }

            public override void WriteEndObject()
            {
                base.WriteEndObject();
                CurrentDepth--;
            }

            public override void WriteStartObject()
            {
                CurrentDepth++;
                base.WriteStartObject();
            }
        }

        private class CustomContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Counts the properties approved for output in this resolver's single ToJson call;
            /// once it reaches 99999, no further property is written.
            /// </summary>
            private int elementos = 0;
            private int nivelPrevio = 0;
            private readonly string[] tipo = new string[10];


            public CustomContractResolver(CustomJsonTextWriter jsonWriter, Func<bool> includeProperty)
            {
                JsonWriter = jsonWriter;
                IncludeProperty = includeProperty;
            }

            

            /// <summary>
            /// Compiled into DEBUG builds only. It joins the type names stored in tipo for the
            /// levels below the current depth into a dotted chain. It stores the object's type name
            /// at the current depth when the depth differs from the last one seen or the last one
            /// was 0.
            /// </summary>
            [Conditional("DEBUG")]
            void Log(object obj, JsonProperty property)
            {
                var padre = "";
                for (var i = 0; i < JsonWriter.CurrentDepth; i++)
                {
                    var p = tipo[i];
                    if (!string.IsNullOrWhiteSpace(p))
                    {
                        if (string.IsNullOrWhiteSpace(padre)) padre = p + ".";
                        else padre = padre + p + ".";
                    }
                }

                var tipoHijo = obj.GetTypeSinDynamicProxy().Name;
                var enlace = "--->   " + padre + tipoHijo + "." + property.PropertyName + $"   {obj}" +
                             $"   Nivel:{JsonWriter.CurrentDepth} Elemento:{elementos,5:F0}";
                if ((JsonWriter.CurrentDepth != nivelPrevio) || (nivelPrevio == 0))
                {
                    nivelPrevio = JsonWriter.CurrentDepth;
                    tipo[nivelPrevio] = tipoHijo;
                }
            }

            protected override JsonProperty CreateProperty(global::System.Reflection.MemberInfo member,
                MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);

                // The predicate set by the base resolver is kept and still applied, inside the
                // depth and count limits.
                var shouldSerialize = property.ShouldSerialize;
                property.ShouldSerialize = obj =>
                {
                    var seSerializa = IncludeProperty() && (elementos < 99999) &&
                                      ((shouldSerialize == null) || shouldSerialize(obj));
                    if (seSerializa)
                    {
                        elementos++;
                    }

                    return seSerializa;
                };

                return property;
            }

            public Func<bool> IncludeProperty { get; }
            public CustomJsonTextWriter JsonWriter { get; }
        }

        private static JsonSerializerSettings GetSettings(bool indented)
        {
            // Reference loops are skipped instead of failing, no $id/$ref metadata is emitted,
            // null values are omitted, and enums are written by name.
            var settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = indented ? Formatting.Indented : Formatting.None
            };
            settings.Converters.Add(new StringEnumConverter());
            return settings;
        }

        /// <summary>
        /// Plain string replacement: a property whose value is {} becomes null, and empty objects
        /// are removed from arrays. For "l":[{},{"x":1}] the second step gives "l":[,{"x":1}] and
        /// the last step gives "l":[{"x":1}]; "l":[{},{}] ends as "l":[].
        /// </summary>
        private static string QuitaObjetosVacios(string js)
        {
            js = js.Replace(":{},", ":null,");
            js = js.Replace(":[{},", ":[,");
            js = js.Replace(",{}", "");
            js = js.Replace(":[,", ":[");

            return js;
        }

        public static T GetObjectFromJson<T>(this string json) where T : class, new()
        {
            // A null string returns null instead of reaching the deserializer.
            if (json == null)
                return null;
            return JsonConvert.DeserializeObject<T>(json, GetSettings(false));
        }

        /// <summary>
        /// The default limit is 5 levels of nested objects.
        /// </summary>
        public static string ToJson<T>(this T objeto) where T : class => ToJson(objeto, 5);
        public static string ToJson<T>(this T objeto, int maxDepth) where T : class => ToJson(objeto, maxDepth, false);

        public static string ToJson<T>(this T objeto, bool indented) where T : class => ToJson(objeto, 5, indented);

        public static string ToJson<T>(T objeto, int maxDepth, bool indented) where T : class
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonWriter = new CustomJsonTextWriter(stringWriter))
                {
                    // The predicate reads the writer's depth at the moment each property is
                    // considered, so the limit follows the live nesting during serialization.
                    var resolver = new CustomContractResolver(jsonWriter, () => jsonWriter.CurrentDepth <= maxDepth);

                    var serializer = JsonSerializer.Create(GetSettings(indented));
                    serializer.ContractResolver = resolver;
                    serializer.Serialize(jsonWriter, objeto);
                }

                // Read after the JSON writer's using block ends, by which point its output has
                // been flushed to the StringWriter.
                return QuitaObjetosVacios(stringWriter.ToString());
            }
        }
    }
}
