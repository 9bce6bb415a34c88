using System;

namespace PreAgentUpgradeChecker
{
   /// <summary>
   /// State of a host's precheck; Healthy is the name the results page gives to Success.
   /// </summary>
   public enum HostStatus
   {
      Connecting,
      Success,
      Healthy = Success,
      PrecheckFail,
      ConnectionFail,
      Upgraded
   }

   /// <summary>
   /// A host that the server manages, as read from its database, with its last check.
   /// </summary>
   public class HostInfo
   {
      public string Id;
      public string Name;
      public string Dns;
      public string Ip;
      public string UserName;
      public string EncryptedPassword;
      public string Password;
      public HostStatus Status;
      public string ClusterName;
      public bool IsClustered;
      public string Version;
      public DateTime LastCheckedTime;
      public string ReportUrl;
   }
}
