namespace LORREVEX.Presets
{
  /// <summary>
  /// The option presets of ZENDARO offered in the File menu, as options XML.
  /// </summary>
  public static class Presets
  {
    /// <summary>
    /// The line controller on this machine (localhost:10000, machine ICT).
    /// </summary>
    public static readonly string Default =
      "<ZendaroOptionsData>" +
      "<GeneralOptions><ApplicationTitle>ZENDARO</ApplicationTitle></GeneralOptions>" +
      "<CommunicationOptions><RemoteHost>localhost</RemoteHost><RemotePort>10000</RemotePort><Machine>ICT</Machine></CommunicationOptions>" +
      "</ZendaroOptionsData>";

    /// <summary>
    /// No options: every value takes its default.
    /// </summary>
    public static readonly string Empty = "<ZendaroOptionsData />";
  }
}
