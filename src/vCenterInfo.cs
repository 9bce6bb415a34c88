/*
 * Reads the registry on behalf of the database connection page: the server's installation key and
 * the 64-bit and 32-bit ODBC DSN keys. DSNs are shown with a Strings.Dsn64bit or Strings.Dsn32bit
 * prefix; RegisteredDsn strips that prefix and picks the matching key, and PreAgentUpgradeImpl
 * uses it as well to open the connection. The query methods return their results through ref
 * parameters and give false on failure, with the exception's message in errorMsg, except
 * QueryVCDsnInfo, which has no message parameter.
 */
using System;
using System.Collections;
using PreAgentUpgradeChecker.Api.VCModel;
using PreAgentUpgradeChecker.Utils.Registry;

namespace PreAgentUpgradeChecker
{
   /// <summary>
   /// What the DB connection page learns from the registry about the server and the ODBC DSNs.
   /// </summary>
   public interface IVCenterInfo
   {
      bool QueryVCInstallationState( ref string version, ref string errorMsg );
      bool QueryVCSupportedODBCDsn( ref ArrayList dsnList, ref string errorMsg );
      bool IsWindowsAuthDsn( string dsn, ref string errorMsg );
      bool QueryVCEncryptiontype( string version, ref EncryptionType encryption, ref string errorMsg );
      bool QueryVCDsnInfo( ref string dsn, ref string userName, ref object passwordBlob, ref string password );
   }

   public class vCenterInfo : IVCenterInfo
   {
      /// <summary>
      /// The server installation's key: Version, EncryptionType, DSN, DbUser, DbPassword and, for
      /// SSLCerts, SSLCertificate (the PKCS#12 file whose private key decrypts DbPassword).
      /// </summary>
      public const string SERVER_KEY = @"SOFTWARE\VirtualCenter";
      public const string ODBC_KEY_64 = @"SOFTWARE\ODBC\ODBC.INI";
      public const string ODBC_KEY_32 = @"SOFTWARE\Wow6432Node\ODBC\ODBC.INI";

      /// <summary>
      /// The registered name of a DSN as listed, and the key that holds it.
      /// </summary>
      public static string RegisteredDsn( string dsn, out string odbcKey )
      {
         odbcKey = ODBC_KEY_64;
         // The 32-bit prefix is tested first; a name with the 64-bit prefix or no prefix maps to
         // the 64-bit key. For example, Dsn32bit + " Server DB" gives "Server DB" under
         // ODBC_KEY_32.
         if ( dsn.StartsWith( Strings.Dsn32bit ) )
         {
            odbcKey = ODBC_KEY_32;
            return dsn.Substring( Strings.Dsn32bit.Length ).Trim();
         }
         return dsn.StartsWith( Strings.Dsn64bit ) ? dsn.Substring( Strings.Dsn64bit.Length ).Trim() : dsn.Trim();
      }

      public bool QueryVCInstallationState( ref string version, ref string errorMsg )
      {
         try
         {
            // A missing Version value gives "" and still returns true; only an exception gives
            // false.
            version = RegistryReader.Read( SERVER_KEY, "Version" ) ?? "";
            return true;
         }
         catch ( Exception e )
         {
            errorMsg = e.Message;
            return false;
         }
      }

      public bool QueryVCSupportedODBCDsn( ref ArrayList dsnList, ref string errorMsg )
      {
         try
         {
            // 64-bit names are listed before 32-bit ones; a missing key adds nothing.
            AddDsns( dsnList, ODBC_KEY_64, Strings.Dsn64bit );
            AddDsns( dsnList, ODBC_KEY_32, Strings.Dsn32bit );
            return true;
         }
         catch ( Exception e )
         {
            errorMsg = e.Message;
            return false;
         }
      }

      private static void AddDsns( ArrayList dsnList, string odbcKey, string prefix )
      {
         using ( Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( odbcKey ) )
         {
            if ( key != null )
            {
               foreach ( string name in key.GetSubKeyNames() )
               {
                  // Under ODBC.INI this subkey lists the DSN names instead of being a DSN itself,
                  // so it is skipped.
                  if ( name != "ODBC Data Sources" )
                  {
                     dsnList.Add( prefix + name );
                  }
               }
            }
         }
      }

      public bool IsWindowsAuthDsn( string dsn, ref string errorMsg )
      {
         try
         {
            string odbcKey;
            string name = RegisteredDsn( dsn, out odbcKey );
            // Only a Trusted_Connection value of "Yes", in any case, counts; a missing value gives
            // false without setting errorMsg.
            return "Yes".Equals( RegistryReader.Read( odbcKey + @"\" + name, "Trusted_Connection" ),
                                 StringComparison.OrdinalIgnoreCase );
         }
         catch ( Exception e )
         {
            errorMsg = e.Message;
            return false;
         }
      }

      public bool QueryVCEncryptiontype( string version, ref EncryptionType encryption, ref string errorMsg )
      {
         try
         {
            string value = RegistryReader.Read( SERVER_KEY, "EncryptionType" );
            // A missing value gives false. When parsing fails, TryParse sets encryption to its
            // default, PlainText. The parse is case-sensitive and also accepts a number string.
            return value != null && Enum.TryParse( value, out encryption );
         }
         catch ( Exception e )
         {
            errorMsg = e.Message;
            return false;
         }
      }

      /// <summary>
      /// The DSN comes back as listed: with the 32-bit prefix when only the 32-bit key holds it,
      /// else with the 64-bit prefix.
      /// </summary>
      public bool QueryVCDsnInfo( ref string dsn, ref string userName, ref object passwordBlob, ref string password )
      {
         try
         {
            string name = RegistryReader.Read( SERVER_KEY, "DSN" );
            string stored = RegistryReader.Read( SERVER_KEY, "DbPassword" );
            // A missing DSN or DbPassword gives false, with the ref arguments left as they were.
            if ( string.IsNullOrEmpty( name ) || stored == null )
            {
               return false;
            }
            // The 64-bit prefix is used unless only the 32-bit key has a Driver value for the
            // name, so a name found under neither key also gets the 64-bit prefix.
            bool only32 = RegistryReader.Read( ODBC_KEY_64 + @"\" + name, "Driver" ) == null &&
                          RegistryReader.Read( ODBC_KEY_32 + @"\" + name, "Driver" ) != null;
            dsn = ( only32 ? Strings.Dsn32bit : Strings.Dsn64bit ) + name;
            userName = RegistryReader.Read( SERVER_KEY, "DbUser" ) ?? "";
            passwordBlob = stored;
            // Both outputs are the stored text; for SSLCerts it is still encrypted, and
            // ConnectToDbWithVCCredentials decrypts it.
            password = stored;
            return true;
         }
         catch ( Exception )
         {
            return false;
         }
      }
   }
}
