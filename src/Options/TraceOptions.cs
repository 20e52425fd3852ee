/*
 * Holds a list of integer column widths, created empty in the constructor so it starts non-null.
 */
using System.Collections.Generic;

namespace LORREVEX.Framework.Options
{
    public class TraceOptions
    {
        List<int> columnWidth;
        public List<int> ColumnWidth { get { return columnWidth; } set { columnWidth = value; } }

        public TraceOptions()
        {
            ColumnWidth = new List<int>();
        }
    }
}
