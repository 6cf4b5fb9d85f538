/*
 * Enums for mobile devices: the platform, the tag keys of a device registration and the
 * verification state of an account.
 */
using System;

namespace CAPATAZ.Modelo.Mobile {

	public enum PlataformasMob {

		Otro=0,
		/// <summary>
		/// Implicit values count up from Otro, so Android is 1 and Tizen is 13.
		/// </summary>
		Android,
		iOS,
		WindowsPhone,
		Windows,
		WindowsTablet,
		SurfaceHub,
		Xbox,
		IoT,
		Unknown,
		tvOS,
		watchOS,
		macOS,
		Tizen

	} // enum PlataformasMob

	public enum RegistrationTags {

		NroLlave,

		NomUsuario,

		MarcaModelo,

		Estado,

		Guid
	}

	public enum EstadosCuentasMobile {

		[System.ComponentModel.Description( "_#@DESCONOCIDA@_" )]
		Desconocida = 0,

		[System.ComponentModel.Description( "_#PEND#_" )]
		Pendiente,

		[System.ComponentModel.Description( "_@OK@_" )]
		Verificada
	}
}
