using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
	[NotMapped] // Casi lo mismo q Empresa pero sin la rotura de bola de las conexiones que se cierran y hay que recomponerlas. Una "Copia" de Empresa que no es IDisposable. Livianito!!
	public sealed class CompanyToken : IEquatable<CompanyToken>
	{
		[RotuloId]
		public Guid Guid { get;} = Guid.NewGuid();
		internal CompanyToken(IUserToken userToken, Empresa empresa, CertificadoDeLicencia certificadoDeLicencia, TipoToken tipoToken)
		{
			// Each null argument throws ArgumentNullException; only tipoToken is optional.
			UserToken = userToken ?? throw new ArgumentNullException("userToken");
			Empresa = empresa ?? throw new ArgumentNullException("empresa");
			CertificadoDeLicencia = certificadoDeLicencia ?? throw new ArgumentNullException("certificadoDeLicencia");
			TipoToken = tipoToken;
		}
		public IUserToken UserToken { get; }
		public Empresa Empresa { get; }
		public CertificadoDeLicencia CertificadoDeLicencia { get; }
		public TipoToken TipoToken { get; }
		// Equals
        public bool Equals(CompanyToken other) => Guid.Equals(other?.Guid);
	}
}
