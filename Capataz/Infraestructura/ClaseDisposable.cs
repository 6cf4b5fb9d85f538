using System;

namespace CAPATAZ.Infraestructura
{
	/// <summary>
	/// Base de las clases que liberan recursos con el patrón Dispose.
	/// </summary>
	public abstract class ClaseDisposable : IDisposable
	{
		/// <summary>
		/// Subclasses override Dispose(bool). Finalization is suppressed even though this class
		/// declares no finalizer.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
