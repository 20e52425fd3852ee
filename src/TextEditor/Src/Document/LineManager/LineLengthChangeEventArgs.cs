namespace LORREVEX.Framework.TextEditor.Src.Document.LineManager {
    /// <summary>
    /// This event is fired when the length of a line has changed (only relative to the text
    /// length not the SetLengthOfLine method) 
    /// </summary>
    public class LineLengthChangeEventArgs : LineEventArgs
    {
    	int lengthDelta;
    	
    	public int LengthDelta {
    		get {
    			return this.lengthDelta;
    		}
    	}
    	
        /// <summary>
        /// The moved argument becomes LengthDelta unchanged. Nothing here limits its sign or size,
        /// and a shrinking line would be reported through it too.
        /// </summary>
        public LineLengthChangeEventArgs(IDocument document, LineSegment lineSegment, int moved) : base(document, lineSegment)
        {
        	this.lengthDelta = moved;
        }
        
        /// <summary>
        /// This reads the base properties rather than fields, because the document and segment are
        /// private to LineEventArgs.
        /// </summary>
        public override string ToString()
		{
			return string.Format("[LineLengthEventArgs Document={0} LineSegment={1} LengthDelta={2}]", Document, LineSegment, lengthDelta);
		}
    }
}
