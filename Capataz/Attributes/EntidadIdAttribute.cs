#region NameSpaces...
using System;
using JetBrains.Annotations;
using CAPATAZ;
#endregion

namespace CAPATAZ.Attributes {
    /// <summary>
    /// Anotación para indicar a CAPATAZ la posición de la propiedad en:
    /// - OdbcBase.KeyDelDiccionario (indexar el Ódbc por esta propiedad).
    /// - BaseExportableImportable.KeySerialize (intercambiar entidades por esta propiedad).
    /// En una misma clase, se pueden anotar varias propiedades, indicando el orden de cada una.
    /// Si lo siguiente no se requiere, NO es necesario anotar la propiedad Id de la tabla Odbc.
    /// <b>SOBRECARGAS:</b>
    /// - todas se definen internamente llamando a su hermana que tiene como mínimo un argumento.
    /// </summary>
    public class EntidadIdAttribute : Attribute {

        /// <summary>
        /// Delegates to the int overload, so an annotation without an argument gets order 0.
        /// </summary>
        public EntidadIdAttribute()
            : this(0) {
        }

        public EntidadIdAttribute(int ordenKey) {
            this.Orden = ordenKey;
        }

        /// <summary>
        /// Position of this property among the annotated key properties of the class; only the
        /// constructor sets it.
        /// </summary>
        public int Orden { get; private set; }
    }

} //nameSpace CAPATAZ.Attributes...
