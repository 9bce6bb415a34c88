namespace PreAgentUpgradeChecker.Properties
{
   /// <summary>
   /// This class is implemented and designed by VS2005 IDE
   /// </summary>
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
   internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
   {
      public static Settings Default
      {
         get
         {
            return defaultInstance;
         }
      }

      private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());
   }
}
