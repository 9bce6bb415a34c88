namespace PreAgentUpgradeChecker.Properties
{
   internal sealed partial class Settings
   {
      /// <summary>
      /// Where GetLatestVersion fetches the newest checker files from.
      /// </summary>
      [global::System.Configuration.ApplicationScopedSettingAttribute()]
      [global::System.Configuration.DefaultSettingValueAttribute( "http://localhost:8631/" )]
      public string UpdateSource
      {
         get { return (string)this["UpdateSource"]; }
      }
   }
}
