using System;

namespace PreAgentUpgradeChecker.Data
{
   /// <summary>
   /// The server's database lists no hosts.
   /// </summary>
   public class NoHostsException : Exception
   {
      public NoHostsException() : base( "The server manages no hosts." )
      {
      }
   }
}
