namespace ZalteRex.Torbevan.Modelo
{
	using System;

	using Enums;
	using System.ComponentModel.DataAnnotations;

	/// <summary>
	/// Clase que agrupa los datos de un producto para cotizar, pero se considera que cualquier producto nuevo se considera actualizacion del previo.
	/// </summary>
	public class LicenciaCotizable
    {
		/// <summary>
		/// Costructor para crear una instancia de este producto.
		/// </summary>
		/// <param name="producto"></param>
		public LicenciaCotizable(Producto producto, byte puestos, TiposDeAccesorios tipoDeActualizacion)
		{
			// Not checked for null here; a null Producto only fails once Descripcion is read.
			Producto = producto;
			// Descripcion shows 1 as "Monousuario" and 5 as "5 Puestos". The Range attribute is
			// not applied here, so 0 is stored as given.
			Puestos = puestos;
			TipoActualizacion = tipoDeActualizacion;
		}

		/// <summary>
		/// El producto que ese desea.
		/// </summary>
		public Producto Producto { get; }
		/// <summary>
		/// La cantidad de puestos.
		/// </summary>
		[Range(1, 255)]
		public byte Puestos { get; }
		/// <summary>
		/// Informacion adicional del texto.
		/// </summary>
		public string Descripcion => Producto.Descripcion + " " + ((Puestos == 1)? "Monousuario": $"{Puestos} Puestos");
		/// <summary>
		/// El tipo de actualizacion o producto nuevo en baase a un producto previo.
		/// </summary>
		public TiposDeAccesorios TipoActualizacion { get; }

	}
}
