using System.Collections.Generic;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	/// <summary>
	/// Names the language of a document. The editor shows plain text, so no word gets a colour
	/// and marking tokens changes nothing.
	/// </summary>
	public class DefaultHighlightingStrategy : IHighlightingStrategy
	{
		string name;
		Dictionary<string, string> properties = new Dictionary<string, string>();

		public DefaultHighlightingStrategy(string name)
		{
			this.name = name;
		}

		public string Name {
			get {
				return name;
			}
		}

		public string[] Extensions {
			get {
				return new string[0];
			}
		}

		public Dictionary<string, string> Properties {
			get {
				return properties;
			}
		}

		public HighlightColor GetColorFor(string name)
		{
			return null;
		}

		public void MarkTokens(IDocument document, List<LineSegment> lines)
		{
		}

		public void MarkTokens(IDocument document)
		{
		}
	}
}
