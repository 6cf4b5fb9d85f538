/*
 * Declares a section/entry settings store that extends IReaderWriterString with typed boolean and
 * number reads and writes, reads with a default value, and access to an underlying string
 * reader-writer.
 */
namespace CAPATAZ.Infraestructura
{
	public interface IGestorDeParametros : IReaderWriterString
	{
		IReaderWriterString ReaderWriterString { get; }

		string Read(string section, string entry, string defaultValue);
		bool ReadBoolean(string section, string entry);
		bool ReadBoolean(string section, string entry, bool defaultValue);
		int ReadNumber(string section, string entry);
		int ReadNumber(string section, string entry, int defaultValue);
		void WriteBoolean(string section, string entry, bool value);
		void WriteNumber(string section, string entry, long value);
	}
}
