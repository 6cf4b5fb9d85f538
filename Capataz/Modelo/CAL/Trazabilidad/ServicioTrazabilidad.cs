/*
 * Maps a row of dbo.CZWEB_SERVICES, the connection settings for one company's web service: two
 * URLs, credentials, a CUIT and a deposit link. CompaniaId and CodigoDeposito are the foreign keys
 * behind the Compania and DepositoEx navigations, which are virtual so Entity Framework can load
 * them lazily.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.CAL.Trazabilidad
{
    [Table("dbo.CZWEB_SERVICES")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServicioTrazabilidad : BaseEntityCz, IEntidadImportable<ServicioTrazabilidad>, IEquatable<ServicioTrazabilidad>
    {
        [Key]
        [Column("id_webserv")]
        public override int Id { get; set; }

        /// <summary>
        /// Browsable(false) hides the raw key from property grids, and the SQL default 0 is used
        /// when no company is set.
        /// </summary>
        [SqlDefault(0)]
        [Browsable(false)]
        [Column("id_ws_comp")]
        [ForeignKey(nameof(Compania))]
        public int CompaniaId { get; set; }

        public virtual CompaniaTrazabilidad Compania { get; set; }

        [SqlDefault("''")]
        [Column("url1")]
        [MaxLength(1000)]
        [Required(AllowEmptyStrings=true)]
        public string Url1 { get; set; }

        [SqlDefault("''")]
        [Column("url2")]
        [MaxLength(1000)]
        [Required(AllowEmptyStrings=true)]
        public string Url2 { get; set; }

        [SqlDefault(0)]
        [Column("url_activa")]
        public short UrlActiva { get; set; }

        [SqlDefault("''")]
        [Column("usua_ws")]
        [MaxLength(100)]
        [Required(AllowEmptyStrings=true)]
        public string Usuario { get; set; }

        [SqlDefault("''")]
        [Column("pass_ws")]
        [MaxLength(100)]
        [Required(AllowEmptyStrings=true)]
        public string Password { get; set; }

        /// <summary>
        /// With no Column attribute, Entity Framework maps CodigoDeposito by convention to a column
        /// named after the property.
        /// </summary>
        [MaxLength(2)]
        public string CodigoDeposito { get; set; }

        /// <summary>
        /// Esta propiedad dispone de mayor especificidad en la definición
        /// del objeto, además dispone de propiedades calculadas.
        /// </summary>
        [ForeignKey(nameof(CodigoDeposito))]
        public virtual DepositoEx DepositoEx { get; set; }

        [MaxLength(20)]
        [Required(AllowEmptyStrings=true)]
        public string Cuit { get; set; }

        /// <summary>
        /// Two services are equal when company code, user, password and CUIT all match;
        /// Compania?.Codigo makes two services with no loaded company agree on that term, since
        /// null equals null.
        /// </summary>
        public bool Equals(ServicioTrazabilidad other) => CompararCon(other, o =>
            ((Compania?.Codigo == o.Compania?.Codigo) &&
             (Usuario == o.Usuario) &&
             (Password == o.Password) &&
             (Cuit == o.Cuit)));
    }
}
