using System.Threading;

namespace LORREVEX.ZENDARO
{
   /// <summary>
   /// The COM server of ZENDARO: counts the locks its objects hold.
   /// </summary>
   public class ZendaroComServer
   {
      private static readonly ZendaroComServer instance = new ZendaroComServer();
      private int lockCount;

      public static ZendaroComServer Instance
      {
         get { return instance; }
      }

      public int Lock()
      {
         return Interlocked.Increment(ref lockCount);
      }

      public int Unlock()
      {
         return Interlocked.Decrement(ref lockCount);
      }
   }
}
