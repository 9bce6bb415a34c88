/*
 * Wraps a HostInfo record as display properties plus a selection flag. The status code, cluster
 * membership and last-check time are turned into display text. A record is either wrapped as given
 * or built from separate values.
 */
using System;

namespace PreAgentUpgradeChecker.Data {

   public class HostItem {
      internal HostInfo mHostInfo;
      private bool mSelected;

      public HostItem( HostInfo hi ) {
         mHostInfo = hi;
      }

      /// <summary>
      /// Builds a fresh HostInfo with status ConnectionFail, so Status shows the connection-error
      /// text. IsClustered keeps its default, so ClusterName shows the no-cluster text, and
      /// UserName and ReportUrl are left unset.
      /// </summary>
      public HostItem( bool selected, string name, string ip, string hostversion, DateTime lastchecked ) {
         mHostInfo = new HostInfo();
         mSelected = selected;
         mHostInfo.Name = name;
         mHostInfo.LastCheckedTime = lastchecked;
         mHostInfo.Version = hostversion;
         mHostInfo.Ip = ip;
         mHostInfo.Status = HostStatus.ConnectionFail;
      }

      public bool Selected {
         get {
            return mSelected;
         }
         set {
            mSelected = value;
         }
      }

      public string Name {
         get {
            return mHostInfo.Name;
         }
      }

      public string Ip {
         get {
            return mHostInfo.Ip;
         }
      }

      public string UserName {
         get {
            return mHostInfo.UserName;
         }
      }

      /// <summary>
      /// Falls back to the localized no-cluster text whenever IsClustered is false, whatever
      /// ClusterName holds.
      /// </summary>
      public string ClusterName {
         get {
            if ( IsClustered ) {
               return mHostInfo.ClusterName;
            }
            return Strings.HostItem_NoClusterString;
         }
      }

      public HostStatus StatusCode {
         get {
            return mHostInfo.Status;
         }
      }

      public bool IsClustered {
         get {
            return mHostInfo.IsClustered;
         }
      }

      public string ReportUrl {
         get {
            return mHostInfo.ReportUrl;
         }
      }

      /// <summary>
      /// Maps the three end states to localized text; any other status, such as Connecting, yields
      /// a single space.
      /// </summary>
      public string Status {
         get {
            switch ( mHostInfo.Status ) {
               case HostStatus.ConnectionFail:
                  return Strings.HostItem_HostStatusConnectionError;
               case HostStatus.PrecheckFail:
                  return Strings.HostItem_HostStatusFailure;
               case HostStatus.Success:
                  return Strings.HostItem_HostStatusSuccess;
               default:
                  return " ";
            }
         }
      }

      public string HostVersion {
         get {
            return mHostInfo.Version;
         }
      }

      public DateTime HostLastCheckedTime {
         get {
            return mHostInfo.LastCheckedTime;
         }
      }

      /// <summary>
      /// DateTime.MinValue is the default for a DateTime that was never set, so a host with no
      /// check time gives an empty string instead of that date; other times use the current
      /// culture's format.
      /// </summary>
      public string HostLastCheckedTimeString {
         get {
            if ( mHostInfo.LastCheckedTime == DateTime.MinValue ) {
               return "";
            }
            return mHostInfo.LastCheckedTime.ToString();
         }
      }
   }

}
