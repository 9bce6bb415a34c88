/*
 * Builds HostInfo records filled with random names, addresses, credentials and cluster choices.
 * All randomness comes from one shared Random, and every use of it happens inside a lock on that
 * instance. The helpers take the same lock again from inside CreateRandom, which Monitor allows on
 * the same thread. About half the records are marked as failed prechecks with a check time.
 */
using System;
using System.Text;

namespace PreAgentUpgradeChecker {
   public static class HostFactory {
      private static readonly string[] clusterList = new string[] { "Not in Cluster",
                                                           "Cluster A",
                                                           "Cluster B",
                                                           "Cluster C" };
      static private Random _rand = new Random();

      private static string RandomString( int len ) {
         StringBuilder builder = new StringBuilder( len );

         lock ( _rand ) {
            for ( int i = 0; i < len; i++ ) {
               // 65 is 'A' in ASCII and Next(26) yields 0 to 25, so each character is an uppercase
               // letter from A to Z.
               char ch = (char)( 65 + _rand.Next( 26 ) );
               builder.Append( ch );
            }
         }

         return builder.ToString();
      }

      private static string RandomString() {
         string str = null;

         lock ( _rand ) {
            // Next(10, 20) excludes 20, so lengths run from 10 to 19.
            str = RandomString( _rand.Next( 10, 20 ) );
         }

         return str;
      }
      private static string RandomIp() {
         string str;

         lock ( _rand ) {
            str = string.Format("{0}.{1}.{2}.{3}", _rand.Next(128), _rand.Next(128),
               _rand.Next(128),_rand.Next(128));
         }

         return str;
      }
      private static string RandomCluster() {
         string str;

         lock ( _rand ) {
            // The upper bound is exclusive, so any entry of the list can be chosen.
            str = clusterList[_rand.Next(0,clusterList.Length)];
         }

         return str;
      }

      public static HostInfo CreateRandom() {
         HostInfo h;

         
         lock ( _rand ) {
            h = new HostInfo();
            h.Id = _rand.Next().ToString();

            h.Name = RandomString() + ".hosts.example";
            h.Dns = "dns0.hosts.example";
            h.Ip = RandomIp();
            h.UserName = RandomString();
            h.EncryptedPassword = RandomString( 20 );
            h.Password = RandomString( 20 );

            h.Status = HostStatus.Connecting;
            h.ClusterName = RandomCluster();
            // The first list entry stands for no cluster and IsClustered is set by comparing
            // against it, so reordering clusterList changes which name counts as unclustered.
            if (h.ClusterName == clusterList[0]) {
               h.IsClustered = false;
            }
            else
                h.IsClustered = true;            
            
            h.Version = "esx-3.5.0";
            // Next(0, 2) gives 0 or 1. About half the hosts therefore move from Connecting to
            // PrecheckFail with the current time, and the rest keep Connecting and a default
            // LastCheckedTime.
            if ( _rand.Next( 0, 2 ) > 0 ) {
               h.LastCheckedTime = DateTime.Now;
               h.Status = HostStatus.PrecheckFail;
               h.ReportUrl = "http://www.google.com";
            }            
         }
         return h;
      }
   }
}
