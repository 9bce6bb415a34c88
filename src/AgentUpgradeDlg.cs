/*
 * Shows a small top-most dialog while a background worker asks the precheck API for the latest
 * version at the given location and locale. The constructor wires the handlers and starts the
 * first run at once. Each run hides the warning icon and retry button and starts the spinner. On
 * completion the dialog either hides itself or shows the warning icon, the error text and the
 * retry button. The apiResult field is written on the worker thread and read later in the
 * completion handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Util;

namespace PreAgentUpgradeChecker
{
   public partial class AgentUpgradeDlg : Form
   {
      VpxClientCommon.ImageAnimator warningAnimation = new VpxClientCommon.ImageAnimator();
      IPrecheckApi mApi;
      string mLocation= ".";
      //Set the default locale to "en_US" to be consistant with the host-side default.
      string mLocale = "en_US";

      //Variable to indicate whether GetVersion passed or not.
      bool apiResult = true;

      public AgentUpgradeDlg()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Chains to the parameterless constructor so InitializeComponent has created every control
      /// before the handlers are wired to them.
      /// </summary>
      public AgentUpgradeDlg( IPrecheckApi api, string location, string locale ) : this()
      {
         mWarningPictureBox.Image = SystemIcons.Warning.ToBitmap();
         Closing += new CancelEventHandler( AgentUpgradeDlg_Closing );
         btnRetry.Click += new EventHandler( btnRetry_Click );
         mApi = api;
         mLocation = location;
         mLocale  = locale;
         mWorker.DoWork += new DoWorkEventHandler( mWorker_DoWork );
         mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( mWorker_RunWorkerCompleted );
         // Comes last so every handler, including RunWorkerCompleted, is attached before the
         // worker can finish.
         RunWorker();
      }

      private void RunWorker()
      {
         btnRetry.Visible = false;
         mWarningPictureBox.Visible = false;
         btnCancel.Text = Strings.FormVpxConnect_EnableControls_Cancel;
         lblStatusDescription.Text = Strings.AgentUpgradeDlg_StatusDescriptionDownloading;
         mSpinner.Start();
         mSpinner.Visible = true;
         // RunWorkerAsync throws if the worker is still busy; retry can only start a new run after
         // completion, because its button stays hidden until then.
         mWorker.RunWorkerAsync();
      }

      void btnRetry_Click( object sender, EventArgs e )
      {
         RunWorker();
      }

      void AgentUpgradeDlg_Closing( object sender, CancelEventArgs e )
      {
         mSpinner.Stop();
         // CancelAsync only sets the worker's cancellation flag; DoWork does not read it, so a
         // GetLatestVersion call already under way runs on.
         mWorker.CancelAsync();
      }

      void mWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
      {
         mSpinner.Visible = false;
         // A fetch that threw failed as much as one that returned false.
         if ( apiResult && e.Error == null )
         {
            this.Hide();
            return;
         }
         mSpinner.Stop();
         lblStatusDescription.Text = Strings.AgentUpgradeDlg_StatusDescriptionError;
         mWarningPictureBox.Visible = true;
         btnRetry.Visible = true;
      }

      void mWorker_DoWork( object sender, DoWorkEventArgs e )
      {
            apiResult = mApi.GetLatestVersion( mLocation, mLocale );
      }
   }

}
