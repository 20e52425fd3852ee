namespace LORREVEX.Framework.Forms
{
    /// <summary>
    /// A named value that a card hands to the report.
    /// </summary>
    public class NameValueParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
