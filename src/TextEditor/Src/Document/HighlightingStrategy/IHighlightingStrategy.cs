/*
 * Highlighting contract: a strategy names itself, lists its file extensions and properties, looks
 * up colours by name and marks tokens. The rule-set variant adds lookups by Span and by a range
 * inside a line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Gui;
using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
    public interface IHighlightingStrategy
    {
        string Name { get; }
        string[] Extensions { get; }
        Dictionary<string, string> Properties { get; }
        
        HighlightColor GetColorFor(string name);
        
        /// <summary>
        /// The first overload takes a list of lines; the second takes only the document.
        /// </summary>
        void MarkTokens(IDocument document, List<LineSegment> lines);
        void MarkTokens(IDocument document);
    }
    
    public interface IHighlightingStrategyUsingRuleSets : IHighlightingStrategy
    {
        HighlightRuleSet GetRuleSet(Span span);
        HighlightColor GetColor(IDocument document, LineSegment keyWord, int index, int length);
    }
}
