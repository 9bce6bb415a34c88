/*
 * Drives the precheck wizard: it attaches handlers to seven pages, prepares the tool files, opens
 * the database layer and runs the wizard modally, returning a process exit code. Run first takes
 * the tool location from the current directory or the command line, copies the tool files into
 * TEMP and then points AgentLocation at TEMP, so later steps use the copies. Host selection flows
 * from the mode and host pages into mSelectedHostsList, which a PrecheckRunner scans. Runner
 * status events update the run page, build and save the results once every host has reported, and
 * set the static return code. The API, the full host list and the return code live in static
 * members that other classes can read.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using VpxClientCommon.Util;

using VirtualInfrastructure.Utils;
using PreAgentUpgradeChecker.Wz;

namespace PreAgentUpgradeChecker
{
   /// <summary>
   /// This class takes care of the logic prompting the user for the errors
   /// and calling the PrecheckRunner to get the parameters from the various
   /// hosts
   /// </summary>
   public class PrecheckController
   {
      /// <summary>
      /// Starts as the tool-failure value, and within this class only Runner_Done changes it, so a
      /// session whose scan never finishes returns -1001 unless CurrentReturnCode is set from
      /// outside.
      /// </summary>
      static int mCurrentReturnCode = RCODE_TOOL_FAILED;

      /// <summary>
      /// Exit codes returned from Main: negative values mark kinds of failure, and 0 means every
      /// selected host was scanned with no errors.
      /// </summary>
      public const int RCODE_TOOL_FAILED = -1001;
      public const int RCODE_TOOL_RETURNED_ERRORS_ON_HOST = -1002;
      public const int RCODE_TOOL_NOHOSTS = -1003;
      public const int RCODE_TOOL_HOSTS_GOOD = 0;

      /// <summary>
      /// Defaults to en_us and may be replaced by -locale; it picks both the locale subfolder and
      /// the error-description file name that CopyOverFiles copies.
      /// </summary>
      public static string Locale { get { return mLocale; } set { mLocale = value; } }
      static string mLocale = "en_us";
      private string mAgentLocation = "";
      /// <summary>
      /// Stored trimmed, and a null assignment becomes an empty string, so readers never get null.
      /// </summary>
      public string AgentLocation
      {
         get
         {
            return mAgentLocation;
         }
         set
         {
            if (value != null)
            {
               mAgentLocation = value.Trim();
            }
            else
            {
               mAgentLocation = "";
            }
         }
      }

      /// <summary>
      /// Worker count handed to PrecheckRunner; -maxthreads replaces it only when its value parses
      /// as an int.
      /// </summary>
      int mThreadPoolSize = PrecheckRunner.DEFAULT_MAX_THREAD_POOL_SIZE;

      /// <summary>
      /// The wizard host and its pages are created along with the controller; the constructor
      /// attaches handlers to them and adds them in the order the wizard shows them.
      /// </summary>
      AgentPreUpgradeWz mWizard = new AgentPreUpgradeWz();
      WelcomePage mWelcomePage = new WelcomePage();
      SelectModePage mSelectModePage = new SelectModePage();
      SelectHostsPage mSelectHostsPage = new SelectHostsPage();
      RunPage mRunPage = new RunPage();
      ResultsPage mResultsPage = new ResultsPage();
      FinishPage mFinishPage = new FinishPage();

      VirtualInfrastructure.Utils.CommandLine mCommandLine;

      System.Windows.Forms.Form _mainForm;

      // Connection to VirtualCenter
      static IVCenterInfo vcApi;
      /// <summary>
      /// Server connection object; each PrecheckController constructor creates a new one and
      /// exposes it statically.
      /// </summary>
      public static IVCenterInfo vCenterApi { get { return vcApi; } }
      // Continuation of vcApi connection.  It does the per host configuring and parameter fetching
      static IPrecheckApi mApi;
      /// <summary>
      /// Assigned in Run as a PreAgentUpgradeImpl before the wizard starts; the runner, the results
      /// page and the details link all go through it.
      /// </summary>
      public static IPrecheckApi Api { get { return mApi; } }

      // Objects specific to the wizard flow
      static IList<HostInfo> mAllHostsList = null;
      /// <summary>
      /// Not assigned within this class; the mode page handler copies it in as the default
      /// selection.
      /// </summary>
      static public IList<HostInfo> AllHostsList { get { return mAllHostsList; } set { mAllHostsList = value; } }
      /// <summary>
      /// Hosts the next scan covers: set from the full list when the all-hosts mode applies, or
      /// from the host page's selection when that page is left.
      /// </summary>
      IList<HostInfo> mSelectedHostsList;
      /// <summary>
      /// Holds an array copy made when a scan completes, compared by name and order in
      /// RunPage_PageActive.
      /// </summary>
      IList<HostInfo> mPreviousHostsList; // Track if user changed the host list btw runs.  Has to rerun results if he did
      /// <summary>
      /// Null whenever no scan is prepared; Runner_Done clears it, so the next scan needs a new
      /// runner.
      /// </summary>
      PrecheckRunner mRunner;

      PreAgentUpgradeChecker.Wz.DBConnectionPage mDbConnectionPage;
      public static int CurrentReturnCode { get { return mCurrentReturnCode; } set { mCurrentReturnCode = value; } }

      /// <summary>
      /// Throws ArgumentNullException for a null command line, because ParseCommandLine reads it
      /// later from Run.
      /// </summary>
      public PrecheckController(VirtualInfrastructure.Utils.CommandLine commandLine)
      {
         if (commandLine == null)
         {
            throw new ArgumentNullException("commandLine");
         }

         mCommandLine = commandLine;

         ///
         /// Set up the pages' sequence and callbacks
         /// 
         mWelcomePage.PageActive += new EventHandler(WelcomePage_PageActive);
         mWelcomePage.PageDeActive += new EventHandler(WelcomePage_PageDeActive);

         // choose vsphere or vcenter
         vcApi = new vCenterInfo();

         //enter DB connection info
         mDbConnectionPage = new PreAgentUpgradeChecker.Wz.DBConnectionPage();
         mDbConnectionPage.PageActive += new EventHandler(SelectDBConnection_PageActive);


         // select the type of scan to perform
         mSelectModePage.PageActive += new EventHandler(SelectModePage_PageActive);
         mSelectModePage.PageDeActive += new EventHandler(SelectModePage_PageDeActive);
         // Changing the scan type skips or restores the host-selection page.
         mSelectModePage.ScanTypeChanged += new SelectModePage.ScanTypeChangeHandler(
            selectModePage_OnScanTypeChanged);

         // select the subset of hosts to be members for a particular scan
         mSelectHostsPage.PageActive += new EventHandler(SelectPage_PageActive);
         mSelectHostsPage.PageDeActive += new EventHandler(SelectPage_PageDeActive);

         // waiting for the precheck to be done
         mRunPage.PageActive += new EventHandler(RunPage_PageActive);
         mRunPage.CheckNowClicked += new EventHandler(RunPage_CheckNowClicked);

         // displays status about the precheck to be building at the moment
         mResultsPage.PageActive += new EventHandler(ResultsPage_PageActive);
         mResultsPage.DetailsLinkClicked += new EventHandler(ResultsPage_DetailsLinkClicked);

         // Page explaining to the user on how to research further the precheck results
         // with either the vi client or again using this tool
         mFinishPage.PageActive += new EventHandler(FinishPage_PageActive);
         mFinishPage.PageDeActive += new EventHandler(FinishPage_PageDeActive);

         ///
         /// Set up the wizard using the pages defined by the translation of the 
         /// work done by the PreAgentUpgradeLib 
         /// 
         mWizard.AddPage(mWelcomePage);
         // The order of these AddPage calls sets the page sequence: welcome, database connection,
         // mode, host selection, run, results, finish.
         mWizard.AddPage(mDbConnectionPage);
         mWizard.AddPage(mSelectModePage);
         mWizard.AddPage(mSelectHostsPage);
         mWizard.AddPage(mRunPage);
         mWizard.AddPage(mResultsPage);
         mWizard.AddPage(mFinishPage);
         mSelectHostsPage.SetWizard(mWizard);
      }
      /// <summary>
      /// Copies the checker executable, its .sig file, two report stylesheets and the locale's
      /// error-description file from AgentLocation into TEMP, keeping the locale\&lt;locale&gt;
      /// layout; with en_us the message file lands in TEMP\locale\en_us. Existing copies are
      /// overwritten. A failure is logged and shown in a dialog but not rethrown, so Run carries
      /// on.
      /// </summary>
      private void CopyOverFiles()
      {
         string sourcePath = AgentLocation;
         string locale = Locale;
         string message_file = PreAgentUpgradeImpl.PathCombine(sourcePath,
             PreAgentUpgradeImpl.PathCombine("locale",
             PreAgentUpgradeImpl.PathCombine(locale,
             "VMware-agentupgradechecker-error-descriptions-" + locale + ".txt")));
         string exe = PreAgentUpgradeImpl.PathCombine(sourcePath, "vmware-agentupgradechecker");
         string sig = PreAgentUpgradeImpl.PathCombine(sourcePath, "vmware-agentupgradechecker.sig");
         string report_css = PreAgentUpgradeImpl.PathCombine(sourcePath,
             "VMware-agentupgradechecker-report-template.css");
         string host_css = PreAgentUpgradeImpl.PathCombine(sourcePath,
             "VMware-agentupgradechecker-host-report-template.css");

         string destPath = System.Environment.GetEnvironmentVariable("TEMP");
         string new_message_file = PreAgentUpgradeImpl.PathCombine(destPath,
             PreAgentUpgradeImpl.PathCombine("locale",
             PreAgentUpgradeImpl.PathCombine(locale,
             "VMware-agentupgradechecker-error-descriptions-" + locale + ".txt")));
         string new_exe = PreAgentUpgradeImpl.PathCombine(destPath,
             "vmware-agentupgradechecker");
         string new_sig = PreAgentUpgradeImpl.PathCombine(destPath,
             "vmware-agentupgradechecker.sig");
         string new_report_css = PreAgentUpgradeImpl.PathCombine(destPath,
             "VMware-agentupgradechecker-report-template.css");
         string new_host_css = PreAgentUpgradeImpl.PathCombine(destPath,
             "VMware-agentupgradechecker-host-report-template.css");
         try
         {
            string newLocaleDir = PreAgentUpgradeImpl.PathCombine(destPath,
                PreAgentUpgradeImpl.PathCombine("locale", locale));
            // CreateDirectory builds every missing level of locale\<locale>, since File.Copy does
            // not create target folders.
            if (!System.IO.Directory.Exists(newLocaleDir))
            {
               System.IO.Directory.CreateDirectory(newLocaleDir);
            }
            // All five copies sit in one try block, so a failure on one skips every copy after it.
            System.IO.File.Copy(message_file, new_message_file, true);
            // we don't know what the read only state is on from exe's apr
            // and this file may already exist, so lets make sure our exe can 
            // overwrite without crashing.  If the EXE is bad, its opened in 
            // read only, causing multiple processes to use this independant
            // logic w/o error, then we want them to crash.  Otherwise
            // a successful copy might be trusted erroneously.
            System.IO.File.SetAttributes(new_message_file, System.IO.FileAttributes.Normal);
            System.IO.File.Copy(exe, new_exe, true);
            System.IO.File.SetAttributes(new_exe, System.IO.FileAttributes.Normal);
            System.IO.File.Copy(sig, new_sig, true);
            System.IO.File.SetAttributes(new_sig, System.IO.FileAttributes.Normal);
            System.IO.File.Copy(report_css, new_report_css, true);
            System.IO.File.SetAttributes(new_report_css, System.IO.FileAttributes.Normal);
            System.IO.File.Copy(host_css, new_host_css, true);
            System.IO.File.SetAttributes(new_host_css, System.IO.FileAttributes.Normal);
         }
         catch (Exception e)
         {
            Global.Log.Trace(e);
            Dialogs.ShowException(e);
         }
      }
      /// <summary>
      /// Returns true when both lists hold the same host names in the same order, or are the same
      /// reference, including both null. One null list, a different name or a different length
      /// gives false. Example: [a, b] against [a, b, c] leaves the loop with only the second
      /// enumerator still holding an item, so the result is false.
      /// </summary>
      bool CompareSelections(IList<HostInfo> list1, IList<HostInfo> list2)
      {
         if (list1 == list2)
         {
            return true;
         }
         if (list1 == null || list2 == null)
         {
            return false;
         }

         IEnumerator<HostInfo> hostIterator1 = list1.GetEnumerator();
         IEnumerator<HostInfo> hostIterator2 = list2.GetEnumerator();
         bool hasNext1 = hostIterator1.MoveNext();
         bool hasNext2 = hostIterator2.MoveNext();
         try
         {
            while (hasNext1 && hasNext2)
            {
               HostInfo host1 = hostIterator1.Current;
               HostInfo host2 = hostIterator2.Current;
               if (host1.Name != host2.Name)
               {
                  return false;
               }
               hasNext1 = hostIterator1.MoveNext();
               hasNext2 = hostIterator2.MoveNext();
            }
            // Equal only if both enumerators run out at the same step.
            return (hasNext1 == false && hasNext2 == false);
         }
         finally
         {
            // The enumerators are disposed even on the early return for a name mismatch.
            hostIterator1.Dispose();
            hostIterator2.Dispose();
         }
      }

      /// <summary>
      /// The welcome page shows the side bar instead of the table of contents; leaving it swaps
      /// them back, and the finish page uses the same pair.
      /// </summary>
      void WelcomePage_PageActive(object sender, EventArgs e)
      {
         mWizard.SideBarVisible = true;
         mWizard.TocBarVisible = false;
      }

      void WelcomePage_PageDeActive(object sender, EventArgs e)
      {
         mWizard.SideBarVisible = false;
         mWizard.TocBarVisible = true;
      }
      /// <summary>
      /// Entering the database page resets DBConnectionPage.loginLock and clears the shared
      /// credentials; FinishPage_PageActive sets the lock again when the wizard was interrupted.
      /// </summary>
      void SelectDBConnection_PageActive(object sender, EventArgs e)
      {
         DBConnectionPage.loginLock.Reset();
         DBConnectionInfo.clearDBConnectionInfo();
      }
      /// <summary>
      /// Runs only on the first visit: it unhooks itself, which works because delegates built from
      /// the same instance method compare equal.
      /// </summary>
      void SelectModePage_PageActive(object sender, EventArgs e)
      {
         // do not need to callback the pageactive anymore.  Keep the DSN for future wizard runs.
         mSelectModePage.PageActive -= new EventHandler(SelectModePage_PageActive);

         // Defaults to scanning every host, so the host page stays skipped until another scan type
         // is picked.
         mSelectedHostsList = mAllHostsList;
         mSelectHostsPage.SetHostList(mAllHostsList);

         mWizard.SkipPage(mSelectHostsPage);
         mWizard.RepopulateToc();
      }

      void SelectModePage_PageDeActive(object sender, EventArgs e)
      {
      }
      void selectModePage_OnScanTypeChanged(object sender, EventArgs e)
      {
         // AllHosts scans every host, so the host-selection page is skipped; any other type
         // reopens it through ResetThread.
         if (mSelectModePage.SelectedType == SelectModePage.ScanType.AllHosts)
         {
            mSelectedHostsList = mAllHostsList;
            mWizard.SkipPage(mSelectHostsPage);
         }
         else
         {
            mWizard.ResetThread();
         }
         mWizard.RepopulateToc();
      }

      void SelectPage_PageActive(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Leaving the host page records its current selection as the list to scan.
      /// </summary>
      void SelectPage_PageDeActive(object sender, EventArgs e)
      {
         mSelectedHostsList = mSelectHostsPage.Selection;
      }

      /// <summary>
      /// Next and the details link stay off unless the current selection matches the last completed
      /// scan. If it differs, the runner is dropped and Check Now is enabled; otherwise the earlier
      /// results still hold and navigation is enabled.
      /// </summary>
      void RunPage_PageActive(object sender, EventArgs e)
      {
         mWizard.NextEnabled = false;
         mResultsPage.DetailsLinkEnabled = false;

         if (CompareSelections(mSelectedHostsList, mPreviousHostsList) == false)
         {
            /// Rerun scan
            mRunner = null;
            mRunPage.CheckButtonEnabled = true;
         }
         else
         {
            /// ok to not rerun scan if options haven't changed
            mResultsPage.DetailsLinkEnabled = true;
            mWizard.NextEnabled = true;
         }

         // With no runner a fresh one is built; an existing one is pointed at the current
         // selection and reset so the run page total matches it.
         if (mRunner == null)
         {
            PrepareRunner();
         }
         else
         {
            mRunner.HostList = mSelectedHostsList;
            mRunner.Reset();
            mRunPage.TotalHosts = mRunner.Total;
            mWizard.NextEnabled = true;
            mResultsPage.DetailsLinkEnabled = true;
         }
      }

      /// <summary>
      /// Disables Check Now and Back while the scan runs; Runner_StatusChanged enables Back again
      /// once every host has reported.
      /// </summary>
      void RunPage_CheckNowClicked(object sender, EventArgs e)
      {
         mRunPage.CheckButtonEnabled = false;
         mWizard.BackEnabled = false;
         mRunPage.StatusText = Strings.RunStatus_InProgress;
         // Builds a runner here if none exists, for example after Runner_Done cleared it.
         if (mRunner == null)
         {
            PrepareRunner();
         }
         mRunner.Run();
      }

      /// <summary>
      /// Unhooks status updates, drops the runner and turns the run page counters into an exit
      /// code. Example: 10 of 10 hosts done with 0 errors gives 0; any errors give -1002; 8 of 10
      /// done with 0 errors gives -1001.
      /// </summary>
      void Runner_Done(object sender, EventArgs e)
      {
         mRunner.StatusChanged -= new PrecheckRunner.StatusChangedEventHandler(Runner_StatusChanged);
         mRunner = null;
         mRunPage.StatusText = Strings.RunStatus_Done;
         mRunPage.CheckButtonEnabled = false;
         if (mRunPage.TotalHosts == mRunPage.HostsCompleted &&
             mRunPage.HostErrors == 0)
         {
            mCurrentReturnCode = RCODE_TOOL_HOSTS_GOOD;
         }
         else if (mRunPage.HostErrors > 0)
         {
            mCurrentReturnCode = RCODE_TOOL_RETURNED_ERRORS_ON_HOST;
         }
         else
         {
            mCurrentReturnCode = RCODE_TOOL_FAILED;
         }
      }

      /// <summary>
      /// Called with running totals as hosts finish, and copies them onto the run page.
      /// </summary>
      void Runner_StatusChanged(HostInfo lastHost, int completed, int success, int fail)
      {
         mRunPage.HostsCompleted = completed;
         mRunPage.HostErrors = fail;
         mRunPage.LastHost = lastHost.Name;
         // Check if done
         if (completed == mRunner.Total)
         {
            try
            {
               mApi.CreateResultsPage(completed, success, fail);
               mResultsPage.DetailsLinkEnabled = true;
               mApi.Save();
            }
            catch (Exception x)
            {
               Dialogs.ShowException(x);
            }
            mWizard.BackEnabled = true;
            mWizard.NextEnabled = true;

            // Copies the selection into a new array, so later changes to the list's contents
            // cannot alter what CompareSelections checks next time.
            HostInfo[] hostList = new HostInfo[mSelectedHostsList.Count];
            mSelectedHostsList.CopyTo(hostList, 0);
            mPreviousHostsList = hostList;
         }
      }
      /// <summary>
      /// Builds a runner for the current selection from the tool location and thread count,
      /// subscribes to its events, and shows its host total with an empty status.
      /// </summary>
      void PrepareRunner()
      {
         mRunner = new PrecheckRunner(mApi, mSelectedHostsList, AgentLocation, mThreadPoolSize);

         mRunner.StatusChanged += new PrecheckRunner.StatusChangedEventHandler(Runner_StatusChanged);
         mRunner.Done += new EventHandler(Runner_Done);
         mRunPage.TotalHosts = mRunner.Total;
         mRunPage.StatusText = "";
      }

      void ResultsPage_PageActive(object sender, EventArgs e)
      {
         mResultsPage.SetHostList(mSelectedHostsList);
      }

      /// <summary>
      /// Opens the details page produced by mApi through ShowWebPage.
      /// </summary>
      void ResultsPage_DetailsLinkClicked(object sender, EventArgs e)
      {
         ShowWebPage(mApi.DetailsWebPage.ToString());
      }

      /// <summary>
      /// Opens a URL with the system handler by running rundll32 with url.dll's
      /// FileProtocolHandler; null or empty input does nothing. The URL is appended directly to the
      /// argument string, so any double quote raises ArgumentException and spaces become %20 to
      /// keep them from splitting it. If the process cannot start, the error is logged and shown;
      /// the Process object is disposed in every case.
      /// </summary>
      public static void ShowWebPage(String url)
      {
         if (String.IsNullOrEmpty(url))
         {
            return;
         }

         if (url.Contains("\""))
         {
            /// Not sure if it is exploitable at all, just restricting input
            throw new ArgumentException("The url should not contain quotes", "url");
         }

         url = url.Replace(" ", "%20");

         Process p = new Process();
         p.StartInfo.FileName = "rundll32.exe";
         p.StartInfo.Arguments = "url.dll, FileProtocolHandler " + url;
         p.StartInfo.UseShellExecute = false;
         try
         {
            p.Start();
         }
         catch (Exception x)
         {
            Log.Trace("Error openning Url: " + url, Log.TraceType.Forced);
            Dialogs.ShowException(x);
            return;
         }
         finally
         {
            p.Dispose();
         }
      }

      /// <summary>
      /// On an interrupted wizard it sets loginLock, shows the interrupted text and disables Back;
      /// otherwise it shows the success text. In both cases the side bar replaces the table of
      /// contents and Cancel is disabled.
      /// </summary>
      void FinishPage_PageActive(object sender, EventArgs e)
      {
         if (mWizard.wzInterrupted)
         {
            DBConnectionPage.loginLock.Set();
            mFinishPage.FinishPageText = Strings.FinishPage_TextInterrupted;
            mWizard.BackEnabled = false;
         }
         else
         {
            mFinishPage.FinishPageText = Strings.FinishPage_TextSuccess;
         }
         mWizard.SideBarVisible = true;
         mWizard.TocBarVisible = false;
         mWizard.CancelEnabled = false;
      }

      /// <summary>
      /// Undoes those settings and clears wzInterrupted and the finish text, so a later pass
      /// through the wizard does not start in the interrupted state.
      /// </summary>
      void FinishPage_PageDeActive(object sender, EventArgs e)
      {
         mWizard.SideBarVisible = false;
         mWizard.TocBarVisible = true;
         mWizard.CancelEnabled = true;
         mWizard.wzInterrupted = false;
         mFinishPage.FinishPageText = "";
      }

      /// <summary>
      /// Order matters: ParseCommandLine must settle the location before CopyOverFiles reads it,
      /// and AgentLocation must then switch to TEMP so the database page, the upgrade dialog,
      /// mApi.Init and the runner use the copies. If Init or Load fails, the message is shown and
      /// the current code is returned, still -1001 at that point unless it was set from outside.
      /// Otherwise the wizard runs until it is closed, the ODBC connection is closed and the last
      /// scan's code is returned.
      /// </summary>
      public int Run()
      {
         // The source for the copy defaults to the current directory; a location given on the
         // command line replaces it.
         AgentLocation = System.IO.Directory.GetCurrentDirectory();
         ParseCommandLine();

         CopyOverFiles();

         AgentLocation = System.Environment.GetEnvironmentVariable("TEMP");
         mDbConnectionPage.AgentLocation = AgentLocation;

         // Moved from the vCenterInfo class since I don't want it to have any knowledge
         // of the Agent story.
         mApi = new PreAgentUpgradeImpl();
         _mainForm = mWizard;
         // The upgrade dialog runs modally and is disposed before mApi.Init, which reads the same
         // location and locale.
         using (AgentUpgradeDlg dlg = new AgentUpgradeDlg(mApi, AgentLocation, Locale))
         {
            dlg.ShowDialog();
         }


         try
         {
            mApi.Init(AgentLocation, Locale);
            mApi.Load();
         }
         catch (Exception e)
         {
            Global.Log.Trace(e);
            Dialogs.ShowMessage(e.Message,
                                Strings.PreCheck_FailedToLoad);
            return mCurrentReturnCode;
         }

         mWizard.Run(null);

         _mainForm = null;
         mApi.CloseOdbcConnection();
         return mCurrentReturnCode;
      }

      /// <summary>
      /// Reads -maxthreads, -l/-location and -locale, then credentials. When GetBool returns a
      /// value for -v/-vc, server credentials are loaded and the DSN and user options are skipped;
      /// otherwise -d/-dsn, then -w/-win or -u/-user and -p/-pass fill the database page.
      /// </summary>
      void ParseCommandLine()
      {
         /// Parse the thread pool size setting
         string sMaxThreads = mCommandLine.GetFirstValue("maxthreads");

         int iTemp;

         if (String.IsNullOrEmpty(sMaxThreads) == false)
         {
            // A non-numeric value is ignored and the default pool size stays.
            if (int.TryParse(sMaxThreads, out iTemp))
            {
               mThreadPoolSize = iTemp;
            }
         }

         /// Parse the tool location setting
         string sLocation = mCommandLine.GetFirstValue(new string[] { "l", "location" });
         if (String.IsNullOrEmpty(sLocation) == false)
         {
            AgentLocation = sLocation;
         }

         /// Parse the locale setting
         string sLocale = mCommandLine.GetFirstValue("locale");
         if (String.IsNullOrEmpty(sLocale) == false)
         {
            Locale = sLocale;
         }

        bool? bPopVC = mCommandLine.GetBool(new string[] { "v" , "vc"});
         if (bPopVC != null)
         {
            mDbConnectionPage.PopulateVCCredentials();
         }
         else
         {
            /// Dsn takes precedence over Win/User/Pass
            string sDsn = mCommandLine.GetFirstValue(new string[] { "d", "dsn" });
            if (String.IsNullOrEmpty(sDsn) == false)
            {
               //Check if passed DSN is valid
               if (mDbConnectionPage.IsSystemDsn(Strings.Dsn64bit + sDsn))
               {
                  sDsn = Strings.Dsn64bit + sDsn;
               }
               else if (mDbConnectionPage.IsSystemDsn(Strings.Dsn32bit + sDsn))
               {
                  sDsn = Strings.Dsn32bit + sDsn;
               }
               else
               {
                  mDbConnectionPage.RestoreDefaults();
                  mDbConnectionPage.DisplayGenericStatus(Strings.DBconnectionPage_InvalidDsn);
                  return;
               }

               mDbConnectionPage.Dsn = sDsn;

            }

            // -w/-win uses Windows credentials and ignores -u and -p.
            bool? bPopWin = mCommandLine.GetBool(new string[] { "w", "win" });
            if (bPopWin != null)
            {
               mDbConnectionPage.PopulateWinCredentials();
            }
            else
            {
               /// Dsn takes precedence over Win/User/Pass
               string sUserName = mCommandLine.GetFirstValue(new string[] { "u", "user" });
               if (String.IsNullOrEmpty(sUserName) == false)
               {
                  mDbConnectionPage.UserName = sUserName;
               }

               string sPassword = mCommandLine.GetFirstValue(new string[] { "p", "pass" });
               if (String.IsNullOrEmpty(sPassword) == false)
               {
                  // The real password goes to ActualPassword, the visible box gets a placeholder,
                  // and the local copy is blanked.
                  mDbConnectionPage.ActualPassword = sPassword;
                  mDbConnectionPage.Password = Strings.DBConnectionPage_DummyPassword;
                  sPassword = "";
               }
            }
         }
      }
   }
}
