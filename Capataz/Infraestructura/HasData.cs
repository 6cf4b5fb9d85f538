using CAPATAZ.Attributes;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Infraestructura
{
    public abstract class HasData : IHasData
    {
        /// <summary>
        /// Se recomienda usar el "NotMappedAttribute" 
        /// en vez del en la forma tradicional: 
        /// 'public const string NoMapearEnDb'
        /// </summary>
        public const string NoMapearEnDb = "_#_@_NoMapeableEnDB_@_#_";
        

        /// <summary>
        /// NotMapped keeps Data out of the database, and the ColumnaDb marker flags it the same way
        /// for the project's own column mapping.
        /// </summary>
        [NotMapped]
        [ColumnaDb(NoMapearEnDb)]
        public object Data { get; set; }





        #region CONSTRUCTOR
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        protected HasData()
            : base()
        {
        }
        #endregion
    }
}
