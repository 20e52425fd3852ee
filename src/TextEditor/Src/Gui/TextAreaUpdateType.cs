using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    /// <summary>
    /// Choose the narrowest type that covers a change. WholeTextArea repaints everything and costs
    /// the most.
    /// </summary>
    public enum TextAreaUpdateType
    {
        /// <summary>Repaint the whole text area.</summary>
        WholeTextArea, 
        /// <summary>Repaint a single line</summary>
        SingleLine,     
        /// <summary>Repaint position to line end, happens on InsertChar and DeleteChar operations.</summary>	
        SinglePosition, 
        /// <summary>Repaint from given position to the line end.<para>Ntype happens on ReplaceChar operations.</para></summary>	
        PositionToLineEnd, 
        /// <summary>Repaint from given position to the text area end.<para>Ntype happens on newline or delete multiple lines operations.</para></summary>	
        PositionToEnd, 
        /// <summary>Repaint all lines between given lines.</summary>	
        LinesBetween
    }
}
