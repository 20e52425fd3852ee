/*
 * Lists known syntax modes, opens an XML reader for one of them, and rebuilds the list on request.
 */
using System.Collections.Generic;
using System.Xml;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes
{
    public interface ISyntaxModeFileProvider
    {
        ICollection<SyntaxMode> SyntaxModes { 
            get;
        }

		XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);
		void UpdateSyntaxModeList();
    }
}
