/*
 * Tests checking the hosts, the run page, the results page and the host-selection page with a real
 * PreAgentUpgradeImpl. All tests in the class share one StandIns fixture, whose Location folder
 * holds the checker's files and the saved results. Before each test the constructor loads the
 * latest checker version into that folder, deletes any saved results and connects to the database.
 * Run drives a controller through its private handlers, as the wizard pages would, and pumps
 * messages until the runner has finished. Hosts are found by the start of their names, esx01 to
 * esx06.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PreAgentUpgradeChecker.Utils.DB;
using PreAgentUpgradeChecker.Wz;
using VirtualInfrastructure.Utils;
using VMware.CustomControls.GridViewEx;
using Xunit;
using static PreAgentUpgradeChecker.Tests.StandIns;

namespace PreAgentUpgradeChecker.Tests
{
   public class HostsAndRunTests : IClassFixture<StandIns>
   {
      private StandIns mStandIns;
      private PreAgentUpgradeImpl mApi = new PreAgentUpgradeImpl();

      /// <summary>
      /// Deleting the results file before Load keeps results saved by an earlier test, such as
      /// TheNextStartShowsEachHostsLastCheck, from setting this test's host statuses.
      /// </summary>
      public HostsAndRunTests( StandIns standIns )
      {
         mStandIns = standIns;
         UseFormsContext();
         DB64Bit.StartDB64Accessor();
         Assert.True( mApi.GetLatestVersion( standIns.Location, "en_us" ) );
         File.Delete( Path.Combine( standIns.Location, PreAgentUpgradeImpl.RESULTS_FILE ) );
         mApi.Init( standIns.Location, "en_us" );
         mApi.Load();
         mApi.ConnectToDb( "64-bit: vcdb", "vcuser", "vcpassword" );
      }

      /// <summary>
      /// Matches on the start of the name and returns the first match in list order. First throws
      /// when no host matches.
      /// </summary>
      private static HostInfo Host( IList<HostInfo> hosts, string name )
      {
         return hosts.First( h => h.Name.StartsWith( name ) );
      }

      /// <summary>
      /// Check Now through the controller, as the run page does; returns when the runner is done.
      /// </summary>
      private PrecheckController Run( IList<HostInfo> hosts )
      {
         UseFormsContext();
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         SetField( typeof( PrecheckController ), "mApi", mApi );
         SetField( controller, "mSelectedHostsList", hosts );
         controller.AgentLocation = mStandIns.Location;
         Call( controller, "RunPage_PageActive", null, null );
         Call( controller, "RunPage_CheckNowClicked", null, null );
         Pump( () => Field<PrecheckRunner>( controller, "mRunner" ) == null );
         return controller;
      }

      [Fact]
      public void CheckNowChecksEachHostAndReportsItsProblems()
      {
         IList<HostInfo> hosts = mApi.GetHostList();
         PrecheckController controller = Run( hosts );

         // Hosts that fail their precheck and hosts that cannot be reached both count as errors.
         // That gives three passed and three with errors out of six, and the run page's counters
         // agree with the report.
         Assert.Equal( PrecheckController.RCODE_TOOL_RETURNED_ERRORS_ON_HOST, PrecheckController.CurrentReturnCode );
         Assert.Equal( HostStatus.Success, Host( hosts, "esx01" ).Status );
         Assert.Equal( HostStatus.PrecheckFail, Host( hosts, "esx03" ).Status );
         Assert.Equal( HostStatus.ConnectionFail, Host( hosts, "esx06" ).Status );
         // ReportUrl is a file URI; LocalPath turns it into a path that File can read.
         string report = File.ReadAllText( new Uri( Host( hosts, "esx03" ).ReportUrl ).LocalPath );
         Assert.Contains( "The host runs a version that the new agent does not support.", report );
         Assert.Contains( "let them finish before the upgrade", report );
         Assert.Contains( "Hosts checked: 6. Passed: 3. With errors: 3.", File.ReadAllText( mApi.DetailsWebPage.LocalPath ) );

         RunPage runPage = Field<RunPage>( controller, "mRunPage" );
         Assert.Equal( 3, runPage.HostErrors );
         Assert.Equal( 6, runPage.HostsCompleted );
      }

      [Fact]
      public void ARunWithNoErrorsExitsGoodAndALoginRefusedIsAConnectionFailure()
      {
         IList<HostInfo> hosts = mApi.GetHostList();
         // When every selected host passes, here two of them, the run ends with the hosts-good
         // code.
         Run( new List<HostInfo> { Host( hosts, "esx01" ), Host( hosts, "esx04" ) } );
         Assert.Equal( PrecheckController.RCODE_TOOL_HOSTS_GOOD, PrecheckController.CurrentReturnCode );

         HostInfo refused = Host( hosts, "esx05" );
         // A refused login gives ConnectionFail, not PrecheckFail.
         refused.Password = "wrong";
         mApi.RunPrecheck( refused );
         Assert.Equal( HostStatus.ConnectionFail, refused.Status );

         // Done ends a run, so that another may start, with no StatusChanged handler too.
         PrecheckRunner runner = new PrecheckRunner( mApi, new List<HostInfo> { Host( hosts, "esx01" ) }, mStandIns.Location );
         int done = 0;
         runner.Done += delegate { done++; };
         runner.Run();
         // Reset must come between the two runs. The second Pump needs Done to fire again, which
         // makes the count reach 2.
         Pump( () => done == 1 );
         runner.Reset();
         runner.Run();
         Pump( () => done == 2 );
      }

      [Fact]
      public void ResultsListTheHostsAndCountThoseWithErrors()
      {
         IList<HostInfo> hosts = mApi.GetHostList();
         Host( hosts, "esx01" ).Status = HostStatus.Success;
         Host( hosts, "esx02" ).Status = HostStatus.PrecheckFail;
         Host( hosts, "esx06" ).Status = HostStatus.ConnectionFail;
         ResultsPage page = new ResultsPage();
         // The page sits in a shown form, so its grid gets a binding context and builds its rows.
         using ( Form form = new Form() )
         {
            form.Controls.Add( page );
            form.Show();
            page.SetHostList( hosts.Take( 6 ).ToList() );
            GridViewEx grid = Field<GridViewEx>( page, "mHostResultsGridView" );
            Assert.Equal( 6, grid.Rows.Count );
            // Only esx01 is set to Success, yet the label gives 5 of the 6. So every host whose
            // status is not Success is counted, not only the two set to fail.
            Assert.Equal( string.Format( Text( "ResultsPage_HostErrorLabel" ), 5 ), Field<Label>( page, "mResultStatusLabel" ).Text );
         }
      }

      [Fact]
      public void TheNextStartShowsEachHostsLastCheck()
      {
         IList<HostInfo> hosts = mApi.GetHostList();
         mApi.RunPrecheck( Host( hosts, "esx02" ) );
         // Save writes the results into the shared Location. The new instance loads them from
         // there, even though it connects through the 32-bit DSN.
         mApi.CreateResultsPage( 1, 0, 1 );
         mApi.Save();

         PreAgentUpgradeImpl next = new PreAgentUpgradeImpl();
         next.Init( mStandIns.Location, "en_us" );
         next.Load();
         next.ConnectToDb( "32-bit: vcdb32", "vcuser", "vcpassword" );
         IList<HostInfo> again = next.GetHostList();
         Assert.Equal( HostStatus.PrecheckFail, Host( again, "esx02" ).Status );
         Assert.Equal( Host( hosts, "esx02" ).ReportUrl, Host( again, "esx02" ).ReportUrl );
         Assert.Equal( Host( hosts, "esx02" ).LastCheckedTime, Host( again, "esx02" ).LastCheckedTime );
         // esx01 was never checked, so it keeps the Connecting status.
         Assert.Equal( HostStatus.Connecting, Host( again, "esx01" ).Status );
      }

      [Fact]
      public void HostPageGroupsByClusterTicksAllButUpgradedFiltersAndSetsNextOnEachVisit()
      {
         IList<HostInfo> hosts = mApi.GetHostList();
         Host( hosts, "esx04" ).Status = HostStatus.Upgraded;
         PrecheckController controller = new PrecheckController( new CommandLine( new string[0] ) );
         SelectHostsPage page = Field<SelectHostsPage>( controller, "mSelectHostsPage" );
         using ( Form form = new Form() )
         {
            form.Controls.Add( page );
            form.Show();
            page.SetHostList( hosts );
            page.OnActivate();
            SelectHostsGridView grid = Field<SelectHostsGridView>( page, "mHostsGridView" );
            // Nine rows are the six hosts plus three group header rows, one per cluster. Headers
            // at rows 0 and 3 mean the first cluster has two hosts. Five of the six hosts are
            // ticked, because the upgraded esx04 is left out.
            Assert.Equal( 9, grid.Rows.Count );
            Assert.True( grid.IsCellGroupHeaderCell( 0 ) && grid.IsCellGroupHeaderCell( 3 ) && !grid.IsCellGroupHeaderCell( 1 ) );
            Assert.Equal( 5, page.Selection.Length );
            Assert.DoesNotContain( Host( hosts, "esx04" ), page.Selection );

            Control<TextBox>( form, "filterBox" ).Text = "esx02";
            // The filter leaves the matching host and its group header. Filtering changes only the
            // rows shown, not the selection.
            Assert.Equal( 2, grid.Rows.Count );
            Assert.Equal( 5, page.Selection.Length );
            Control<TextBox>( form, "filterBox" ).Text = "zzz";
            Assert.Equal( 0, grid.Rows.Count );
            Assert.Equal( 5, page.Selection.Length );

            // The header tick box ticks every host, then clears them; Back leaves Next on, and the
            // next visit turns it off.
            Control<TextBox>( form, "filterBox" ).Text = "";
            // Column 0 and row -1 make this a click on the column header. On the first click not
            // every host is ticked, since esx04 is not, so all six get ticked; the second click
            // clears them. NextEnabled is then forced on, to show that the next visit turns it
            // off.
            DataGridViewCellMouseEventArgs header = new DataGridViewCellMouseEventArgs( 0, -1, 1, 1, new MouseEventArgs( MouseButtons.Left, 1, 1, 1, 0 ) );
            Call( grid, "OnColumnHeaderMouseClick", header );
            Assert.Equal( 6, page.Selection.Length );
            Call( grid, "OnColumnHeaderMouseClick", header );
            AgentPreUpgradeWz wizard = Field<AgentPreUpgradeWz>( controller, "mWizard" );
            wizard.NextEnabled = true;
            page.OnActivate();
            Assert.Empty( page.Selection );
            Assert.False( wizard.NextEnabled );

            // Ticking the first host, then unticking it, sets Next from the tick just made. Mono
            // raises a click between the button's down and up.
            Rectangle box = grid.GetCellDisplayRectangle( 0, 1, false );
            MouseEventArgs click = new MouseEventArgs( MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0 );
            Action tick = () => { Call( grid, "OnMouseDown", click ); Call( grid, "OnMouseClick", click ); Call( grid, "OnMouseUp", click ); };
            tick();
            Assert.Single( page.Selection );
            Assert.True( wizard.NextEnabled );
            tick();
            Assert.Empty( page.Selection );
            Assert.False( wizard.NextEnabled );
         }
      }
   }
}
