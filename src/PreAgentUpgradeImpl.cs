/*
 * Runs an external checker program against each host listed in the server's database and keeps
 * each host's last result between runs. The expected order is Init, Load, one of the ConnectToDb
 * methods, GetHostList, RunPrecheck for each host, CreateResultsPage, then Save; GetLatestVersion
 * can refresh the checker's files before Load. Load reads the problem descriptions and the saved
 * results from the folder, and GetHostList merges those saved results into the hosts it reads over
 * ODBC. RunPrecheck turns the checker's exit code and output into a status and an HTML report and
 * queues the host; CreateResultsPage summarises that queue, and Save folds it into the results
 * file.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PreAgentUpgradeChecker.Data;
using PreAgentUpgradeChecker.Utils.DB;
using PreAgentUpgradeChecker.Utils.Registry;
using VpxClientCommon.Util;

namespace PreAgentUpgradeChecker
{
   /// <summary>
   /// The work behind the wizard: the checker's files, the server's database, the checks and
   /// their reports.
   /// </summary>
   public interface IPrecheckApi
   {
      /// <summary>
      /// Only stores the folder and the locale; every later file path is built from them, so this
      /// must come first.
      /// </summary>
      void Init( string location, string locale );
      void Load();
      bool GetLatestVersion( string location, string locale );
      void ConnectToDb( string dsn, string userName, string password );
      void ConnectToDbWithWindowsCredentials( string dsn );
      void ConnectToDbWithVCCredentials( string dsn, string userName, string password, bool useSSLCerts );
      IList<HostInfo> GetHostList();
      void RunPrecheck( HostInfo host );
      void CreateResultsPage( int completed, int success, int fail );
      void Save();
      Uri DetailsWebPage { get; }
      void CloseOdbcConnection();
   }

   public class PreAgentUpgradeImpl : IPrecheckApi
   {
      /// <summary>
      /// All four names are relative to the checker folder given to Init; RESULTS_FILE is the
      /// tab-separated file that Load reads and Save writes.
      /// </summary>
      public const string CHECKER = "vmware-agentupgradechecker";
      public const string REPORT_CSS = "VMware-agentupgradechecker-report-template.css";
      public const string HOST_CSS = "VMware-agentupgradechecker-host-report-template.css";
      public const string RESULTS_FILE = "VMware-agentupgradechecker-results.txt";

      private string mLocation = "";
      private string mLocale = "";
      private OdbcConnection mConnection;
      /// <summary>
      /// Problem code to description, filled by Load; RunPrecheck looks up each output line of a
      /// failed check here.
      /// </summary>
      private Dictionary<string, string> mDescriptions = new Dictionary<string, string>();
      /// <summary>
      /// Last known result for each host, keyed by host name; filled by Load and Save, and read by
      /// GetHostList.
      /// </summary>
      private Dictionary<string, HostInfo> mSaved = new Dictionary<string, HostInfo>();
      /// <summary>
      /// Hosts checked since the last Save, in the order their checks finished; shared by
      /// RunPrecheck, CreateResultsPage and Save under a lock on the list itself.
      /// </summary>
      private List<HostInfo> mChecked = new List<HostInfo>();
      private Uri mDetailsWebPage;

      public static string PathCombine( string path1, string path2 )
      {
         return Path.Combine( path1, path2 );
      }

      /// <summary>
      /// The checker's files, relative to the folder that holds them.
      /// </summary>
      public static string[] CheckerFiles( string locale )
      {
         // Load reads index 4 as the descriptions file, so the order matters; for locale "en" the
         // last entry is under "locale/en/" and ends in "-en.txt".
         return new string[] { CHECKER, CHECKER + ".sig", REPORT_CSS, HOST_CSS,
            "locale/" + locale + "/VMware-agentupgradechecker-error-descriptions-" + locale + ".txt" };
      }

      public void Init( string location, string locale )
      {
         mLocation = location;
         mLocale = locale;
      }

      /// <summary>
      /// Reads the problem descriptions of the locale and the saved results; fails when the
      /// checker or the descriptions are missing.
      /// </summary>
      public void Load()
      {
         string checker = PathCombine( mLocation, CHECKER );
         if ( !File.Exists( checker ) )
         {
            throw new FileNotFoundException( "Could not find file '" + checker + "'." );
         }
         // A missing descriptions file makes File.ReadAllLines throw FileNotFoundException, so
         // this check and that read are the two ways Load fails on missing files.
         string descriptions = CheckerFiles( mLocale )[4];
         foreach ( string line in File.ReadAllLines( PathCombine( mLocation, descriptions ) ) )
         {
            // Splitting at the first tab only lets a description contain tabs; lines with no tab
            // are skipped, and a repeated code keeps its last description. Entries are never
            // cleared, so calling Load again merges files.
            string[] parts = line.Split( new char[] { '\t' }, 2 );
            if ( parts.Length == 2 )
            {
               mDescriptions[parts[0]] = parts[1];
            }
         }
         string results = PathCombine( mLocation, RESULTS_FILE );
         if ( File.Exists( results ) )
         {
            foreach ( string line in File.ReadAllLines( results ) )
            {
               // Each line must hold the four fields Save writes (name, status, ticks, report
               // URL), or the indexing below throws. Enum.Parse accepts either Success or Healthy,
               // since both names share one value.
               string[] parts = line.Split( '\t' );
               HostInfo host = new HostInfo();
               host.Name = parts[0];
               host.Status = (HostStatus)Enum.Parse( typeof( HostStatus ), parts[1] );
               // The time is stored as ticks, so it comes back exact, but its Kind is not stored
               // and reads back as Unspecified.
               host.LastCheckedTime = new DateTime( long.Parse( parts[2] ) );
               host.ReportUrl = parts[3];
               mSaved[host.Name] = host;
            }
         }
      }

      /// <summary>
      /// Fetches the checker's files from the update source into location; false on any failure.
      /// Each file is fetched whole before it replaces the one at hand, so a failed fetch leaves
      /// the files at hand as they were.
      /// </summary>
      public bool GetLatestVersion( string location, string locale )
      {
         try
         {
            using ( WebClient client = new WebClient() )
            {
               Uri source = new Uri( Properties.Settings.Default.UpdateSource );
               // Files are written in CheckerFiles order, so when one fetch throws, the files
               // written before it already hold the new content.
               foreach ( string file in CheckerFiles( locale ) )
               {
                  string target = PathCombine( location, file );
                  // Needed for the descriptions file, which sits in a locale subfolder that may
                  // not exist yet.
                  Directory.CreateDirectory( Path.GetDirectoryName( target ) );
                  // The relative name is resolved against the source URI: a base ending in a slash
                  // gets the name appended, while a base without one has its last segment
                  // replaced.
                  File.WriteAllBytes( target, client.DownloadData( new Uri( source, file ) ) );
               }
            }
            return true;
         }
         catch ( Exception e )
         {
            Global.Log.Trace( e );
            return false;
         }
      }

      /// <summary>
      /// Opens a DSN by its registered name; one listed with the 64-bit prefix through DB64Bit.
      /// </summary>
      private void Open( string dsn, string credentials )
      {
         // Only one connection is kept, so any earlier one is disposed before a new one is opened.
         CloseOdbcConnection();
         string odbcKey;
         // RegisteredDsn strips the listing prefix and reports which ODBC key holds the name; a
         // name with no prefix is treated as a 64-bit one.
         string connectionString = "DSN=" + vCenterInfo.RegisteredDsn( dsn, out odbcKey ) + ";" + credentials;
         if ( odbcKey == vCenterInfo.ODBC_KEY_64 )
         {
            // DB64Bit.Open throws InvalidOperationException unless StartDB64Accessor ran first;
            // the connection it returns also stays in its list until StopDB64Accessor.
            mConnection = DB64Bit.Open( connectionString );
         }
         else
         {
            mConnection = new OdbcConnection( connectionString );
            mConnection.Open();
         }
      }

      private static string Credentials( string userName, string password )
      {
         return "UID=" + userName + ";PWD=" + password;
      }

      public void ConnectToDb( string dsn, string userName, string password )
      {
         Open( dsn, Credentials( userName, password ) );
      }

      /// <summary>
      /// No user name or password: the DSN logs in as the identity of this process.
      /// </summary>
      public void ConnectToDbWithWindowsCredentials( string dsn )
      {
         Open( dsn, "" );
      }

      public void ConnectToDbWithVCCredentials( string dsn, string userName, string password, bool useSSLCerts )
      {
         if ( useSSLCerts )
         {
            X509Certificate2 certificate = new X509Certificate2(
               RegistryReader.Read( vCenterInfo.SERVER_KEY, "SSLCertificate" ), "", X509KeyStorageFlags.Exportable );
            // The SSLCertificate registry value is used as the path of a certificate file with an
            // empty password. DbPassword is Base64 RSA ciphertext with PKCS#1 v1.5 padding, and
            // the plain bytes are read as UTF-8.
            byte[] plain = certificate.GetRSAPrivateKey().Decrypt( Convert.FromBase64String( password ),
                                                                   RSAEncryptionPadding.Pkcs1 );
            password = Encoding.UTF8.GetString( plain );
         }
         Open( dsn, Credentials( userName, password ) );
      }

      public IList<HostInfo> GetHostList()
      {
         List<HostInfo> hosts = new List<HostInfo>();
         // Needs an open connection from one of the Connect methods. ORDER BY name fixes the order
         // of the returned list.
         using ( OdbcCommand command = new OdbcCommand(
            "SELECT id, name, dns, ip, user_name, password, version, cluster_name FROM hosts ORDER BY name",
            mConnection ) )
         using ( OdbcDataReader reader = command.ExecuteReader() )
         {
            while ( reader.Read() )
            {
               HostInfo host = new HostInfo();
               // GetValue with ToString accepts any column type for id; name, ip, user_name and
               // password must be non-null, or GetString throws.
               host.Id = reader.GetValue( 0 ).ToString();
               host.Name = reader.GetString( 1 );
               host.Dns = reader.IsDBNull( 2 ) ? "" : reader.GetString( 2 );
               host.Ip = reader.GetString( 3 );
               host.UserName = reader.GetString( 4 );
               host.EncryptedPassword = reader.GetString( 5 );
               // Password starts as the stored text; RunPrecheck sends whatever Password holds at
               // that point to the checker.
               host.Password = host.EncryptedPassword;
               host.Version = reader.IsDBNull( 6 ) ? "" : reader.GetString( 6 );
               // A host counts as clustered exactly when cluster_name is not null; otherwise
               // ClusterName is "".
               host.IsClustered = !reader.IsDBNull( 7 );
               host.ClusterName = host.IsClustered ? reader.GetString( 7 ) : "";
               HostInfo saved;
               // Matching is by name, so a host that was renamed starts with no saved status, time
               // or report.
               if ( mSaved.TryGetValue( host.Name, out saved ) )
               {
                  host.Status = saved.Status;
                  host.LastCheckedTime = saved.LastCheckedTime;
                  host.ReportUrl = saved.ReportUrl;
               }
               hosts.Add( host );
            }
         }
         // This is checked after the reader is closed, so an empty table throws NoHostsException
         // rather than returning an empty list.
         if ( hosts.Count == 0 )
         {
            throw new NoHostsException();
         }
         return hosts;
      }

      /// <summary>
      /// Runs the checker on the host (user name and password on its standard input): exit code 0
      /// is a pass, 1 a list of problem codes, anything else a host that could not be reached or
      /// logged in to. Writes the host's report.
      /// </summary>
      public void RunPrecheck( HostInfo host )
      {
         // The IP is quoted so it reaches the checker as one argument.
         ProcessStartInfo start = new ProcessStartInfo( PathCombine( mLocation, CHECKER ), "\"" + host.Ip + "\"" );
         start.UseShellExecute = false;
         start.CreateNoWindow = true;
         start.RedirectStandardInput = true;
         start.RedirectStandardOutput = true;
         List<string> lines = new List<string>();
         int exitCode;
         using ( Process checker = Process.Start( start ) )
         {
            checker.StandardInput.WriteLine( host.UserName );
            checker.StandardInput.WriteLine( host.Password );
            // Closing standard input gives the checker end of input after the two lines.
            checker.StandardInput.Close();
            string line;
            // All output is read before WaitForExit; waiting first could block forever if the
            // checker filled the output pipe.
            while ( ( line = checker.StandardOutput.ReadLine() ) != null )
            {
               lines.Add( line.Trim() );
            }
            checker.WaitForExit();
            exitCode = checker.ExitCode;
         }
         // For example, exit code 1 gives PrecheckFail, and 2 or -1 give ConnectionFail.
         host.Status = exitCode == 0 ? HostStatus.Success :
                       exitCode == 1 ? HostStatus.PrecheckFail : HostStatus.ConnectionFail;
         host.LastCheckedTime = DateTime.Now;

         StringBuilder body = new StringBuilder();
         foreach ( string line in lines )
         {
            string description;
            // Only on exit code 1 are lines treated as problem codes: a known code becomes a
            // code-and-description row. Any other non-empty line, including an unknown code,
            // becomes one wide row.
            if ( exitCode == 1 && mDescriptions.TryGetValue( line, out description ) )
            {
               body.AppendFormat( "<tr><td>{0}</td><td>{1}</td></tr>\n", Html( line ), Html( description ) );
            }
            else if ( line.Length > 0 )
            {
               body.AppendFormat( "<tr><td colspan=\"2\">{0}</td></tr>\n", Html( line ) );
            }
         }
         // The report is named after the host, so each run overwrites that host's previous report.
         string report = PathCombine( mLocation, host.Name + ".html" );
         WriteReport( report, HOST_CSS, host.Name, string.Format( "<p>{0} ({1})</p>\n<table>\n{2}</table>",
            Html( new HostItem( host ).Status ), host.LastCheckedTime, body ) );
         // A file URI to the report, which the results page links to and Save keeps.
         host.ReportUrl = new Uri( report ).AbsoluteUri;
         // Locked because CreateResultsPage and Save read and clear the same list under the same
         // lock.
         lock ( mChecked )
         {
            mChecked.Add( host );
         }
      }

      private static string Html( string text )
      {
         return WebUtility.HtmlEncode( text );
      }

      /// <summary>
      /// Only the title is encoded here; body goes in as is, so callers must encode what they put
      /// in it, and css goes into the href unencoded.
      /// </summary>
      private static void WriteReport( string path, string css, string title, string body )
      {
         File.WriteAllText( path, string.Format(
            "<html><head><title>{0}</title><link rel=\"stylesheet\" href=\"{1}\"></head>\n" +
            "<body><h1>{0}</h1>\n{2}\n</body></html>\n", Html( title ), css, body ) );
      }

      /// <summary>
      /// The summary report of the hosts checked since the last Save.
      /// </summary>
      public void CreateResultsPage( int completed, int success, int fail )
      {
         StringBuilder body = new StringBuilder();
         // The three counts come from the caller and are not derived from the checked list below.
         body.AppendFormat( "<p>Hosts checked: {0}. Passed: {1}. With errors: {2}.</p>\n<table>\n",
                            completed, success, fail );
         lock ( mChecked )
         {
            foreach ( HostInfo host in mChecked )
            {
               body.AppendFormat( "<tr><td>{0}</td><td><a href=\"{1}\">{2}</a></td><td>{3}</td></tr>\n",
                  Html( host.Name ), Html( host.ReportUrl ), Html( new HostItem( host ).Status ), host.LastCheckedTime );
            }
         }
         string report = PathCombine( mLocation, "VMware-agentupgradechecker-report.html" );
         WriteReport( report, REPORT_CSS, "Agent upgrade precheck report", body.Append( "</table>" ).ToString() );
         // DetailsWebPage is null until this has run once.
         mDetailsWebPage = new Uri( report );
      }

      public Uri DetailsWebPage
      {
         get { return mDetailsWebPage; }
      }

      /// <summary>
      /// Keeps each checked host's last result for the next start.
      /// </summary>
      public void Save()
      {
         StringBuilder text = new StringBuilder();
         lock ( mChecked )
         {
            // A host checked twice since the last Save is stored once, and the later result wins
            // because the list is in completion order.
            foreach ( HostInfo host in mChecked )
            {
               mSaved[host.Name] = host;
            }
            // Clearing here means the next results page lists only hosts checked after this Save.
            mChecked.Clear();
         }
         // Every saved host is written, not only this session's, so hosts missing from the
         // database keep their lines.
         foreach ( HostInfo host in mSaved.Values )
         {
            text.AppendFormat( "{0}\t{1}\t{2}\t{3}\n", host.Name, host.Status, host.LastCheckedTime.Ticks, host.ReportUrl );
         }
         File.WriteAllText( PathCombine( mLocation, RESULTS_FILE ), text.ToString() );
      }

      public void CloseOdbcConnection()
      {
         if ( mConnection != null )
         {
            // A connection opened through DB64Bit stays in that class's list after this and is
            // disposed again when the accessor stops.
            mConnection.Dispose();
            mConnection = null;
         }
      }
   }
}
