/*
 * Per-user session token pairing a Usuario with the license snapshot, token type and a dictionary;
 * user and certificate are required, while the dictionary may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;
using caplogon;

namespace CAPATAZ.Modelo.Infraestructura
{
    public sealed class UserToken : IUserToken, IEquatable<UserToken>
    {
        [RotuloId(0)]
        public Guid Guid { get; } = Guid.NewGuid();

        internal UserToken(Usuario usuario, CertificadoDeLicenciaTg certificadoDeLicenciaTg, TipoToken tipoToken, IDiccionario diccionario)
        {
            Usuario = usuario ?? throw new ArgumentNullException("usuario");
            CertificadoDeLicenciaTg = certificadoDeLicenciaTg ?? throw new ArgumentNullException("certificadoDeLicenciaTg");
            TipoToken = tipoToken;
            Diccionario = diccionario;
        }
        public Usuario Usuario { get; }
        public CertificadoDeLicenciaTg CertificadoDeLicenciaTg { get; }
        public TipoToken TipoToken { get; }
        public IDiccionario Diccionario { get; }
        public bool Equals(UserToken other) => Guid.Equals(other?.Guid);
    }
}
