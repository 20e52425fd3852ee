using LORREVEX.Framework.Options;

namespace LORREVEX.Options
{
   /// <summary>
   /// The options of ZENDARO: the framework's plus the communication with the line controller.
   /// </summary>
   public class ZendaroOptionsData : OptionsData
   {
      public ZendaroOptionsData()
      {
         GeneralOptions.ApplicationTitle = "ZENDARO";
         CommunicationOptions = new CommunicationOptions();
      }

      public CommunicationOptions CommunicationOptions { get; set; }
   }
}
