namespace LORREVEX.Framework.Options
{
    /// <summary>
    /// Options of a user screen: its form as the designer's XML.
    /// </summary>
    public class UserScreenOptions : CardParameter
    {
        public UserScreenOptions()
        {
            Content = string.Empty;
        }

        public string Content { get; set; }
    }
}
