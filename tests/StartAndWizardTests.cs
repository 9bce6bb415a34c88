/*
 * Exercises the upgrade checker's start-up, update dialog, wizard and command-line handling
 * against files under the StandIns location. Tests reach private controller state by name through
 * Field and Call and find controls with Control, so renaming those members breaks these tests
 * without any compile error. The locale en_us is the one whose fetch succeeds, while xx is used to
 * force fetch and load failures. The last test runs the built executable under mono and stops it
 * once the expected file appears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PreAgentUpgradeChecker.Wz;
using VirtualInfrastructure.Utils;
using Xunit;
using static PreAgentUpgradeChecker.Tests.StandIns;

namespace PreAgentUpgradeChecker.Tests
{
   /// <summary>
   /// IClassFixture gives every test the same StandIns instance, so files one test writes under its
   /// Location stay there for later tests in this class.
   /// </summary>
   public class StartAndWizardTests : IClassFixture<StandIns>
   {
      private StandIns mStandIns;

      public StartAndWizardTests( StandIns standIns )
      {
         mStandIns = standIns;
         // Runs in the constructor because xunit builds a new instance of the class for every
         // Fact, and the forms context must exist before any dialog or wizard is created.
         UseFormsContext();
      }

      [Fact]
      public void StartCopiesAndUpdatesTheCheckerFilesAndLoadFailsWithoutTheLocaleDescriptions()
      {
         // Every checker file for en_us must already be at the location before any fetch is made.
         foreach ( string file in PreAgentUpgradeImpl.CheckerFiles( "en_us" ) )
         {
            Assert.True( File.Exists( Path.Combine( mStandIns.Location, file ) ) );
         }
         PreAgentUpgradeImpl api = new PreAgentUpgradeImpl();
         Assert.True( api.GetLatestVersion( mStandIns.Location, "en_us" ) );
         api.Init( mStandIns.Location, "en_us" );
         api.Load();

         // For xx the fetch reports failure, and Load then throws because no descriptions exist
         // for that locale.
         Assert.False( api.GetLatestVersion( mStandIns.Location, "xx" ) );
         api.Init( mStandIns.Location, "xx" );
         Assert.Throws<FileNotFoundException>( () => api.Load() );

         // A failed fetch leaves the files at hand as they were.
         File.WriteAllText( Path.Combine( mStandIns.Location, PreAgentUpgradeImpl.CheckerFiles( "xx" )[4] ), "E1\tat hand\n" );
         // Load succeeding afterwards depends on the tab-separated line written just above still
         // being in place after this failed call.
         Assert.False( api.GetLatestVersion( mStandIns.Location, "xx" ) );
         api.Load();

         // A copy that fails is shown, not only logged.
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         // This directory is never created under the location, so CopyOverFiles has nothing to
         // copy from.
         controller.AgentLocation = Path.Combine( mStandIns.Location, "missing" );
         Assert.True( Dismiss( () => Call( controller, "CopyOverFiles" ) ) );
      }

      [Fact]
      public void UpdateDialogClosesAfterAFetchAndOffersRetryAfterAFailure()
      {
         // A successful fetch for en_us should close the dialog by itself, so the test hands Pump
         // the condition that it is no longer visible.
         using ( AgentUpgradeDlg done = new AgentUpgradeDlg( new PreAgentUpgradeImpl(), mStandIns.Location, "en_us" ) )
         {
            done.Show();
            Pump( () => !done.Visible );
         }
         using ( AgentUpgradeDlg failed = new AgentUpgradeDlg( new PreAgentUpgradeImpl(), mStandIns.Location, "xx" ) )
         {
            failed.Show();
            // For xx the fetch fails, so the retry button, the warning picture and the error
            // status text must all become visible.
            Pump( () => Control<Button>( failed, "btnRetry" ).Visible );
            Assert.True( Control<PictureBox>( failed, "mWarningPictureBox" ).Visible );
            Assert.Equal( Text( "AgentUpgradeDlg.StatusDescriptionError" ), Control<Label>( failed, "lblStatusDescription" ).Text );
         }
      }

      [Fact]
      public void ClosingTheWizardShowsTheInterruptedFinishPageFirst()
      {
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         AgentPreUpgradeWz wizard = Field<AgentPreUpgradeWz>( controller, "mWizard" );
         wizard.AddPages();
         wizard.JumpTo( Field<WelcomePage>( controller, "mWelcomePage" ), false );
         wizard.Show();

         // The first Close is intercepted: the window stays open and the shared FinishPage
         // instance shows the interrupted text, and only the second Close hides the wizard.
         wizard.Close();
         Assert.True( wizard.Visible );
         Assert.True( FinishPage.instance.Visible );
         Assert.Equal( Text( "FinishPage.TextInterrupted" ), Control<Label>( FinishPage.instance, "finishPageText" ).Text );
         wizard.Close();
         Assert.False( wizard.Visible );
      }

      [Fact]
      public void AllHostsSkipsTheHostPageAndCustomShowsIt()
      {
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         AgentPreUpgradeWz wizard = Field<AgentPreUpgradeWz>( controller, "mWizard" );
         SelectModePage modePage = Field<SelectModePage>( controller, "mSelectModePage" );
         SelectHostsPage hostsPage = Field<SelectHostsPage>( controller, "mSelectHostsPage" );
         // AllHostsList is static, so this single host stays set after the test ends.
         PrecheckController.AllHostsList = new HostInfo[] { new HostInfo { Name = "h", ClusterName = "" } };
         wizard.AddPages();

         // After the mode page is activated in standard mode, the host page is absent; checking
         // either radio button must add or remove it at once, with no further activation.
         Call( controller, "SelectModePage_PageActive", modePage, null );
         Assert.False( wizard.PageExists( hostsPage ) );
         Field<RadioButton>( modePage, "mRadBtnCustom" ).Checked = true;
         Assert.True( wizard.PageExists( hostsPage ) );
         Field<RadioButton>( modePage, "mRadBtnStandard" ).Checked = true;
         Assert.False( wizard.PageExists( hostsPage ) );
      }

      [Fact]
      public void CommandLineFillsInTheConnectionPage()
      {
         // Both - and / prefixes are accepted, as -d, -u and /p show.
         PrecheckController controller = new PrecheckController( new CommandLine(
            new string[] { "-d", "vcdb", "-u", "vcuser", "/p", "secret", "-maxthreads", "7" } ) );
         DBConnectionPage page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
         Call( controller, "ParseCommandLine" );
         // vcdb is expected to be a 64-bit data source and vcdb32 a 32-bit one, as listed under
         // the two odbc.ini registry keys moved aside below.
         Assert.Equal( "64-bit: vcdb", page.Dsn );
         Assert.Equal( "vcuser", page.UserName );
         Assert.Equal( "secret", page.ActualPassword );
         // The page shows a fixed placeholder text and keeps the typed password only in
         // ActualPassword.
         Assert.Equal( Text( "DBConnectionPage.DummyPassword" ), page.Password );
         Assert.Equal( 7, Field<int>( controller, "mThreadPoolSize" ) );

         controller = new PrecheckController( new CommandLine( new string[] { "-dsn", "vcdb32", "-w" } ) );
         page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
         Call( controller, "ParseCommandLine" );
         Assert.Equal( "32-bit: vcdb32", page.Dsn );
         Assert.True( page.UseWindowsLogon );

         controller = new PrecheckController( new CommandLine( new string[] { "-vc" } ) );
         page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
         Call( controller, "ParseCommandLine" );
         // With -vc alone the user name still comes out as vcuser, so it does not come from the
         // command line.
         Assert.True( page.UseVCLogon );
         Assert.Equal( "vcuser", page.UserName );

         controller = new PrecheckController( new CommandLine( new string[] { "-d", "nosuch", "-u", "vcuser" } ) );
         page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
         Call( controller, "ParseCommandLine" );
         // An unknown DSN sets the invalid status and leaves the user name empty even though -u
         // was given.
         Assert.Equal( Text( "DBconnectionPage.InvalidDsn" ), page.StatusText );
         Assert.Equal( "", page.UserName );

         string[] keys = { "/etc/mono/registry/LocalMachine/software/odbc/odbc.ini",
                           "/etc/mono/registry/LocalMachine/software/wow6432node/odbc/odbc.ini" };
         // Moving both ODBC key folders aside leaves no data source at all, and the finally block
         // moves them back even if an assertion fails, so later tests still find them.
         foreach ( string key in keys ) Directory.Move( key, key + ".away" );
         try
         {
            controller = new PrecheckController( new CommandLine( new string[] { "-d", "vcdb", "-u", "vcuser" } ) );
            page = Field<DBConnectionPage>( controller, "mDbConnectionPage" );
            Call( controller, "ParseCommandLine" );
            Assert.Equal( Text( "DBconnectionPage.InvalidDsn" ), page.StatusText );
            Assert.Equal( Text( "DBConnectionPage.NoDsnDefaultMsg" ), page.Dsn );
         }
         finally
         {
            foreach ( string key in keys ) Directory.Move( key + ".away", key );
         }
      }

      [Fact]
      public void TheStartCopiesTheCheckerFilesFromTheLocationOnTheCommandLine()
      {
         // The update source has no descriptions for the locale xx: only the copy brings them.
         string location = Path.Combine( mStandIns.Location, "given" );
         string temp = Path.Combine( mStandIns.Location, "temp" );
         // The same relative path is written under the given location and looked for again under
         // temp.
         string descriptions = PreAgentUpgradeImpl.CheckerFiles( "xx" )[4];
         Directory.CreateDirectory( Path.GetDirectoryName( Path.Combine( location, descriptions ) ) );
         Directory.CreateDirectory( temp );
         File.WriteAllText( Path.Combine( location, descriptions ), "E1\tgiven\n" );
         // The executable path is quoted so that spaces in the build directory do not split the
         // argument.
         ProcessStartInfo start = new ProcessStartInfo( "mono", "\"" + Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "PreAgentUpgradeChecker.exe" ) +
                                                        "\" -l \"" + location + "\" -locale xx" );
         start.UseShellExecute = false;
         start.WorkingDirectory = temp;
         // The working directory and TEMP both point at temp, which is where the test expects the
         // copied descriptions file to appear.
         start.EnvironmentVariables["TEMP"] = temp;
         using ( Process program = Process.Start( start ) )
         {
            try
            {
               // The file must contain the text written to the given location, and Kill in finally
               // stops the program whether or not this wait succeeds.
               Pump( () => File.Exists( Path.Combine( temp, descriptions ) ) &&
                           File.ReadAllText( Path.Combine( temp, descriptions ) ).Contains( "given" ) );
            }
            finally
            {
               program.Kill();
            }
         }
      }
   }
}
