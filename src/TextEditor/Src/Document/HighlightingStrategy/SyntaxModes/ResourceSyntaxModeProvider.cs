/*
 * Reads syntax mode definitions from resources embedded in the assembly that defines SyntaxMode,
 * rather than from disk. The constructor loads the list once from an index resource, and
 * GetSyntaxModeFile opens the resource named by each mode's FileName.
 */
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes
{
	public class ResourceSyntaxModeProvider : ISyntaxModeFileProvider 
	{
		public ICollection<SyntaxMode> SyntaxModes {
			get {
				return syntaxModes;
			}
		}
		List<SyntaxMode> syntaxModes = null;
	
		public ResourceSyntaxModeProvider() 
		{
			Assembly myAssembly =typeof(SyntaxMode).Assembly;
			// If the index resource is absent, the provider exposes an empty list instead of null.
			Stream syntaxModeStream = myAssembly.GetManifestResourceStream("LORREVEX.Framework.TextEditor.Resources.SyntaxModes.xml");
			if (syntaxModeStream != null) {
				syntaxModes = SyntaxMode.GetSyntaxModes (syntaxModeStream);
			} else {
				syntaxModes = new List<SyntaxMode>();
			}
		}
	
		public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode) 
		{
			Assembly myAssembly = typeof(SyntaxMode).Assembly;
			// The resource name is the fixed namespace prefix followed directly by FileName, so
			// FileName must match the embedded resource's name suffix exactly.
			return new XmlTextReader(myAssembly.GetManifestResourceStream("LORREVEX.Framework.TextEditor.Resources." + syntaxMode.FileName));
		}
		
		public void UpdateSyntaxModeList() 
		{
			// resources don't update
		}
	}
}
