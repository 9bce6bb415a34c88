using Microsoft.Win32;

namespace PreAgentUpgradeChecker.Utils.Registry
{
   public static class RegistryReader
   {
      /// <summary>
      /// A value under HKEY_LOCAL_MACHINE as text, or null when the key or the value is missing.
      /// </summary>
      public static string Read( string keyPath, string name )
      {
         using ( RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( keyPath ) )
         {
            object value = ( key == null ) ? null : key.GetValue( name );
            return ( value == null ) ? null : value.ToString();
         }
      }
   }
}
