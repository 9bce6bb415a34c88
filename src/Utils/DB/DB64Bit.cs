using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace PreAgentUpgradeChecker.Utils.DB
{
   /// <summary>
   /// The accessor for DSNs listed with the 64-bit prefix: while it runs it opens their
   /// connections and keeps them, and stopping it closes every one still open.
   /// </summary>
   public static class DB64Bit
   {
      private static List<OdbcConnection> mConnections;

      public static void StartDB64Accessor()
      {
         mConnections = new List<OdbcConnection>();
      }

      public static OdbcConnection Open( string connectionString )
      {
         List<OdbcConnection> connections = mConnections;
         if ( connections == null )
         {
            throw new InvalidOperationException( "The 64-bit DB accessor is not running." );
         }
         OdbcConnection connection = new OdbcConnection( connectionString );
         connection.Open();
         lock ( connections )
         {
            connections.Add( connection );
         }
         return connection;
      }

      public static void StopDB64Accessor()
      {
         List<OdbcConnection> connections = mConnections;
         mConnections = null;
         lock ( connections )
         {
            foreach ( OdbcConnection connection in connections )
            {
               connection.Dispose();
            }
         }
      }
   }
}
