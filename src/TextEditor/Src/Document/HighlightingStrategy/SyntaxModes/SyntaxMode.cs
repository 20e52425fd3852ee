using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes
{
	/// <summary>
	/// One entry of a syntax mode list: the file that defines the mode.
	/// </summary>
	public class SyntaxMode
	{
		string fileName;

		public string FileName {
			get {
				return fileName;
			}
		}

		public SyntaxMode(string fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// Reads a list of Mode elements, taking each one's file attribute.
		/// </summary>
		public static List<SyntaxMode> GetSyntaxModes(Stream xmlSyntaxModeStream)
		{
			List<SyntaxMode> syntaxModes = new List<SyntaxMode>();
			using (XmlTextReader reader = new XmlTextReader(xmlSyntaxModeStream)) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "Mode") {
						syntaxModes.Add(new SyntaxMode(reader.GetAttribute("file")));
					}
				}
			}
			return syntaxModes;
		}
	}
}
