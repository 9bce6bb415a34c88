/*
 * Runs the check step of the wizard. Its properties read and write a Check Now button, a status
 * label, a progress bar and labels for the last host, the total, the scanned count and the error
 * count. The button's click event is passed through to callers.
 */
using System;
using System.Windows.Forms;


namespace PreAgentUpgradeChecker.Wz
{
   public partial class RunPage : BasePage
   {
      public RunPage()
      {
         InitializeComponent();

         mTocEntry = Strings.RunToc;
         mTitle = Strings.RunTitle;
         mSubtitle = Strings.RunSubtitle;
      }

      public event EventHandler CheckNowClicked
      {
         add { btnCheckNow.Click += value; }
         remove { btnCheckNow.Click -= value; }
      }

      public string StatusText
      {
         get { return mStatusLabel.Text; }
         set { mStatusLabel.Text = value; }
      }

      public bool CheckButtonEnabled
      {
         get { return btnCheckNow.Enabled; }
         set { btnCheckNow.Enabled = value; }
      }

      public string CheckButtonText
      {
         get { return btnCheckNow.Text; }
         set { btnCheckNow.Text = value; }
      }

      public int TotalHosts
      {
         get { return _progress.Maximum; }
         set
         {
            // Puts the progress bar and the scanned label back to 0, so a new total always starts
            // with nothing done.
            HostsCompleted = 0;
            _progress.Maximum = value;
            mTotalHosts.Text = value.ToString();
         }
      }

      public int HostsCompleted
      {
         get { return _progress.Value; }
         set
         {
            // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum..Maximum.
            // If it throws, the label is not updated.
            _progress.Value = value;
            mHostScaned.Text = value.ToString();
         }
      }

      public string LastHost
      {
         get { return mLastHostChecked.Text; }
         set { mLastHostChecked.Text = value; }
      }

      public int HostErrors
      {
         get
         {
            int errors = 0;

            // The count is read back from the label text. Text that does not parse gives 0.
            Int32.TryParse(mHostErrors.Text, out errors);

            return errors;
         }
         set { mHostErrors.Text = value.ToString(); }
      }
   }
}
