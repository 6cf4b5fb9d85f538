namespace CAPATAZ.Modelo.VFP {
    using System;

    /// <summary>
	/// Enumerado para discriminar las excepciones.
	/// </summary>
	[Flags]public enum CreationModeExceptionCz {
		/// <summary>
		/// None is 0, so HasFlag(None) returns true for every value.
		/// </summary>
		None		=0, 
		InErrorRutine =0x1,
		WithException =0x2,
		FromError	 =0x4,
		FromThrow	 =0x8,
		/// <summary>
		/// = 3 = InErrorRutine con WithException 
		/// </summary>
		InWithException= 3,
		/// <summary>
		/// = 5 = InErrorRutine con FromError 
		/// </summary>
		InFromError= 5, 
		/// <summary>
		/// = 9 = InErrorRutine con FromThrow
		/// </summary>
		InFromThrow= 9,
	}
}
