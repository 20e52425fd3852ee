using System.IO;
using System.Text;

namespace LORREVEX.Framework.TextEditor.Src.Util
{
	public static class FileReader
	{
		/// <summary>
		/// Reads a text file. A byte order mark chooses the encoding; without one the file is read
		/// in defaultEncoding.
		/// </summary>
		public static string ReadFileContent(string fileName, Encoding defaultEncoding)
		{
			using (StreamReader reader = new StreamReader(fileName, defaultEncoding, true)) {
				return reader.ReadToEnd();
			}
		}
	}
}
