/*
 * Tests the database connection page. Each test builds a fresh page through a new
 * PrecheckController, as the wizard does. It then sets a DSN, a user name and a password, and
 * checks what ValidateData returns, the page's status text and the host list the controller keeps
 * in a static field. The StandIns helpers reach the controller's private fields and handlers by
 * reflection. The tests that rename a registry key or empty a table put it back in a finally
 * block, so later tests still find six hosts.
 */
using System.IO;
using System.Threading;
using PreAgentUpgradeChecker.Utils.DB;
using PreAgentUpgradeChecker.Utils.Threading;
using PreAgentUpgradeChecker.Wz;
using VirtualInfrastructure.Utils;
using VpxClientCommon.WizardFramework;
using Xunit;
using static PreAgentUpgradeChecker.Tests.StandIns;

namespace PreAgentUpgradeChecker.Tests
{
   public class DbConnectionTests
   {
      private DBConnectionPage mPage;

      /// <summary>
      /// xUnit makes a new instance for every test, so each test starts with its own page and with
      /// a Windows Forms synchronization context set on its thread.
      /// </summary>
      public DbConnectionTests()
      {
         UseFormsContext();
         mPage = NewPage();
      }

      /// <summary>
      /// Replaces the controller's static mApi with a new PreAgentUpgradeImpl through SetField on
      /// the type. It then nulls the static AllHostsList, which would otherwise keep the list from
      /// an earlier test, so a later count reflects this page's own validation. Last, it calls the
      /// private page-active handler, as the wizard would when it shows the page.
      /// </summary>
      private static DBConnectionPage NewPage()
      {
         DB64Bit.StartDB64Accessor();
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         SetField( typeof( PrecheckController ), "mApi", new PreAgentUpgradeImpl() );
         PrecheckController.AllHostsList = null;
         DBConnectionPage page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
         Call( controller, "SelectDBConnection_PageActive", page, null );
         return page;
      }

      [Fact]
      public void UserCredentialsConnectAndListTheHosts()
      {
         // The prefix of each name gives the DSN's bitness. The other tests use these three names,
         // so all three must be listed as system DSNs.
         Assert.True( mPage.IsSystemDsn( "64-bit: vcdb" ) && mPage.IsSystemDsn( "64-bit: vcdb_win" ) &&
                      mPage.IsSystemDsn( "32-bit: vcdb32" ) );
         mPage.Dsn = "64-bit: vcdb";
         mPage.UserName = "vcuser";
         mPage.Password = "vcpassword";
         // A signal left by an earlier attempt's worker does not end this attempt's wait.
         DBConnectionPage.loginLock.Set();
         Assert.Equal( PageValidationResult.SUCCESS, mPage.ValidateData() );
         // Six is the number of rows in the hosts table. AnEmptyHostTableFailsWithTheNoHostsCode
         // empties that table and then refills it.
         Assert.Equal( 6, PrecheckController.AllHostsList.Count );
      }

      [Fact]
      public void TheConnectWorkersResultOrErrorReachesItsCallback()
      {
         // A plain SynchronizationContext posts its callbacks to the thread pool. Without it,
         // callbacks posted through the forms context set in the constructor would wait for a
         // message loop, which this test never pumps; it only blocks on WaitOne.
         SynchronizationContext.SetSynchronizationContext( new SynchronizationContext() );
         AutoResetEvent finished = new AutoResetEvent( false );
         object state = null;
         // This call passes the event for RunAsync to set once the callback has the result. The
         // second call passes no event, so its callback sets the event itself, and the thrown
         // exception is handed to the callback in place of a result.
         ThreadOps.RunAsync( () => 42, s => state = s, finished );
         Assert.True( finished.WaitOne( 10000 ) );
         Assert.Equal( 42, state );
         ThreadOps.RunAsync( () => { throw new IOException( "refused" ); }, s => { state = s; finished.Set(); } );
         Assert.True( finished.WaitOne( 10000 ) );
         Assert.IsType<IOException>( state );
      }

      [Fact]
      public void APasswordFromTheCommandLineIsTheOneSentNotThePlaceholder()
      {
         mPage.Dsn = "64-bit: vcdb";
         mPage.UserName = "vcuser";
         mPage.ActualPassword = "vcpassword";
         // The visible password equals the resource placeholder. A successful validation therefore
         // shows that the connection used ActualPassword.
         mPage.Password = Text( "DBConnectionPage.DummyPassword" );
         Assert.Equal( PageValidationResult.SUCCESS, mPage.ValidateData() );
      }

      [Fact]
      public void AWrongPasswordOrAMissingFieldFails()
      {
         mPage.Dsn = "32-bit: vcdb32";
         mPage.UserName = "vcuser";
         mPage.Password = "wrong";
         Assert.Equal( PageValidationResult.FAILURE, mPage.ValidateData() );
         // The failure message takes the user name as its format argument.
         Assert.Equal( string.Format( Text( "DBConnectionPage.FailedToConnect" ), "vcuser" ), mPage.StatusText );

         // A DSN equal to the prompt text counts as no DSN chosen. The page reports the
         // input-validation message instead of the connect-failure message.
         mPage.Dsn = Text( "DBConnectionPage.SelectDsn" );
         Assert.Equal( PageValidationResult.FAILURE, mPage.ValidateData() );
         Assert.Equal( Text( "DBConnectionPage.InputValidationFailed" ), mPage.StatusText );
      }

      [Fact]
      public void WindowsCredentialsConnectAsThisProcessUser()
      {
         mPage.Dsn = "64-bit: vcdb_win";
         mPage.PopulateWinCredentials();
         Assert.Equal( PageValidationResult.SUCCESS, mPage.ValidateData() );
         Assert.Equal( 6, PrecheckController.AllHostsList.Count );
      }

      [Fact]
      public void TheServersStoredCredentialsAreDecryptedWithItsCertificate()
      {
         mPage.PopulateVCCredentials();
         Assert.Equal( "64-bit: vcdb", mPage.Dsn );
         // The value read from the server's settings is not the plain password, yet the connection
         // with it succeeds.
         Assert.NotEqual( "vcpassword", mPage.ActualPassword );
         Assert.Equal( PageValidationResult.SUCCESS, mPage.ValidateData() );
      }

      [Fact]
      public void TheServersDsnRemovedIsReported()
      {
         // The registry is kept as folders under this path, so moving the folder removes the vcdb
         // DSN. The page is built after the move, and the finally block moves the folder back for
         // the other tests.
         string key = "/etc/mono/registry/LocalMachine/software/odbc/odbc.ini/vcdb";
         Directory.Move( key, key + ".away" );
         try
         {
            DBConnectionPage page = NewPage();
            page.PopulateVCCredentials();
            Assert.Equal( Text( "DBConnectionPage.VCDsnRemoved" ), page.StatusText );
         }
         finally
         {
            Directory.Move( key + ".away", key );
         }
      }

      [Fact]
      public void AnEmptyHostTableFailsWithTheNoHostsCode()
      {
         // The rows are first copied into hosts_saved. The finally block copies them back and
         // drops the copy, so six hosts remain for the other tests.
         Sql( "CREATE TABLE hosts_saved AS SELECT * FROM hosts; DELETE FROM hosts;" );
         try
         {
            mPage.Dsn = "64-bit: vcdb";
            mPage.UserName = "vcuser";
            mPage.Password = "vcpassword";
            Assert.Equal( PageValidationResult.FAILURE, mPage.ValidateData() );
            Assert.Equal( PrecheckController.RCODE_TOOL_NOHOSTS, PrecheckController.CurrentReturnCode );
         }
         finally
         {
            Sql( "INSERT INTO hosts SELECT * FROM hosts_saved; DROP TABLE hosts_saved;" );
         }
      }
   }
}
