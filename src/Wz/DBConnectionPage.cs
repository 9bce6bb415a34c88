/*
 * Wizard page that collects an ODBC DSN and database credentials, then tests the connection before
 * the wizard may advance. The constructor checks whether VC is installed and reads its encryption
 * type, hides the VC-credential option when either fails, and fills the DSN drop-down with a
 * placeholder at index 0. Switching the logon radio buttons runs OnLogonTypeChanged, which fills,
 * locks or resets the user name, password and DSN fields for user, Windows or VC credentials.
 * ActualPassword carries the real secret whenever the password box shows dummy text. ValidateData
 * copies the choices into DBConnectionInfo and checks required fields. It then connects on a
 * worker thread while the UI thread waits, and loads the host list into PrecheckController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;

using PreAgentUpgradeChecker.Data;
using PreAgentUpgradeChecker.Api.VCModel;
using PreAgentUpgradeChecker.Utils.Registry;
using PreAgentUpgradeChecker.Utils.Threading;

namespace PreAgentUpgradeChecker.Wz
{
   public partial class DBConnectionPage : BasePage
   {
      /// <summary>
      /// Result of the last ValidateData call; it starts as FAILURE and becomes SUCCESS only after
      /// both the connection and the host listing succeed.
      /// </summary>
      private PageValidationResult validationState;
      /// <summary>
      /// Real password, used whenever the password box shows the dummy text: empty in Windows mode,
      /// the string of the VC password blob in VC mode. In those cases ValidateData sends this
      /// value instead of the box contents.
      /// </summary>
      public string ActualPassword;
      public SqlSvrAuthType authType;
      public object driverName;
      public IList<HostInfo> mAllHostsList;

      /// <summary>
      /// Kept trimmed and never null; ValidateData passes it to Api.Init on the worker thread.
      /// </summary>
      private string agentLocation = "";
      /// <summary>
      /// Filled by SetEncryptionType; when it reads SSLCerts, a VC-credential connect passes true
      /// for its SSL flag.
      /// </summary>
      public EncryptionType encryption = EncryptionType.PlainText;
      /// <summary>
      /// Set by IsVCInstalled; SetEncryptionType and PopulateVCCredentials both read it, so
      /// IsVCInstalled must run first.
      /// </summary>
      public string InstalledVCVersion = "";
      public static int doneConnect = 0;
      /// <summary>
      /// Filled by PopulateDsn through the ref argument of QueryVCSupportedODBCDsn.
      /// </summary>
      public ArrayList dsnList = new ArrayList();

      /// <summary>
      /// Index 0 of the combo box always holds a placeholder, either the "select a DSN" prompt or
      /// the "no DSN" message, so real DSNs start at index 1. The setter searches the whole list and
      /// falls back to the placeholder when the name is not found.
      /// </summary>
      public string Dsn
      {
         // Returns the placeholder text while index 0 is selected, so callers compare against the
         // placeholder strings, as ValidateUserInput does.
         get { return dsnComboBox.SelectedItem.ToString(); }
         set
         {
            int indx = -1;
            if ((indx = dsnComboBox.FindStringExact( value, -1 )) >= 0)
            {
               dsnComboBox.SelectedIndex = indx;
            }
            else
            {
               dsnComboBox.SelectedIndex = 0;
            }
         }
      }

      public string UserName
      {
         // Trimmed on read but stored raw, so a name of only spaces counts as empty in
         // ValidateUserInput.
         get { return dbUserNameText.Text.Trim(); }
         set { dbUserNameText.Text = value; }
      }

      public string ShortUserName
      {
         get
         {
            // A 25-character name keeps its first 20 characters plus "...", 23 in all;
            // ValidateData puts this into the connect-failure message.
            return ( UserName.Length > 20 ) ?
               UserName.Substring( 0, 20 ) + "..." : UserName;
         }
      }

      public string Password
      {
         get { return dbPasswordText.Text; }
         set { dbPasswordText.Text = value; }
      }

      public bool UseWindowsLogon
      {
         get { return winRadioButton.Checked; }
         set { winRadioButton.Checked = value; }
      }

      public bool UseVCLogon
      {
         get { return vcRadioButton.Checked; }
         set { vcRadioButton.Checked = value; }
      }

      public bool UseUserLogon
      {
         get { return userRadioButton.Checked; }
         set { userRadioButton.Checked = value; }
      }

      public string StatusText
      {
         get { return mStatus.Text; }
         set { mStatus.Text = value; }
      }

      public string AgentLocation
      {
         get { return agentLocation; }
         set
         {
            // null becomes an empty string, so readers never see null.
            if (value != null)
            {
               agentLocation = value.Trim();
            }
            else
            {
               agentLocation = "";
            }
         }
      }


      public void DisplayWaitStatus( bool enableWaitStatus )
      {
         if ( enableWaitStatus )
         {
            mStatus.Visible = true;
            mStatus.Text = Strings.FormVpxConnect_Connecting;
         }
         else
         {
            mStatus.Visible = false;
            mStatus.Text = "";
         }
      }
      /// <summary>
      /// Also sets the link to its hide text, since the message is now visible;
      /// mStatusLink_LinkClicked decides its toggle from this text.
      /// </summary>
      public void DisplayGenericStatus( string statusMessage )
      {
         mStatusLink.Visible = true;
         mStatusLink.Text = Strings.DBConnectionPage_HideMessageLink;
         mStatus.Visible = true;
         mStatus.Text = statusMessage;
      }
      public void DisableMessageStatus()
      {
         mStatusLink.Visible = false;
         mStatus.Text = "";
         mStatus.Visible = false;
      }

      /// <summary>
      /// Resets to the placeholder at index 0, re-enables every field and clears both the shown and
      /// the actual password; the fallback paths of each credential mode end here.
      /// </summary>
      public void RestoreDefaults()
      {
         dsnComboBox.SelectedIndex = 0;
         EnableTextControls( true, true );
         UserName = "";
         Password = "";
         ActualPassword = "";
      }

      private void EnableTextControls( bool textFields, bool dsnDropDown )
      {
         dbUserNameText.Enabled = textFields;
         dbPasswordText.Enabled = textFields;
         dsnComboBox.Enabled = dsnDropDown;
      }

      /// <summary>
      /// Next and Back share the nextButton flag. The text boxes are toggled only in
      /// user-credential mode, so fields that Windows and VC modes disabled stay disabled after a
      /// connect attempt.
      /// </summary>
      private void EnableControls( bool nextButton, bool textFields, bool waitCursor )
      {
         if ( waitCursor )
         {
            AgentPreUpgradeWz.objectInstance.Cursor = Cursors.WaitCursor;
         }
         else
         {
            AgentPreUpgradeWz.objectInstance.Cursor = Cursors.Default;
         }

         if ( UseUserLogon )
         {
            dbUserNameText.Enabled = textFields;
            dbPasswordText.Enabled = textFields;
         }

         AgentPreUpgradeWz.objectInstance.NextEnabled = nextButton;
         AgentPreUpgradeWz.objectInstance.BackEnabled = nextButton;
      }

      public DBConnectionPage()
      {
         InitializeComponent();

         mTocEntry = Strings.DBConnectionPage_TocLink;
         mTitle = Strings.DBConnectionPage_Title;
         mSubtitle = Strings.DBConnectionPage_Subtitle;

         // Short-circuit: SetEncryptionType runs only when IsVCInstalled succeeded, and it needs
         // the InstalledVCVersion that call stored.
         if ( !IsVCInstalled() || !SetEncryptionType() )
         {
            // VC is not installed or its encryption type cannot be read
            vcRadioButton.Visible = false;
            // The Windows and user options move up into the slots at 141 and 164, closing the gap
            // left by the hidden VC option.
            winRadioButton.Location = new System.Drawing.Point( 108, 141 );
            userRadioButton.Location = new System.Drawing.Point( 108, 164 );
         }

         DisableMessageStatus();

         // The handlers are attached after this, so checking the user option here does not run
         // OnLogonTypeChanged.
         userRadioButton.Checked = true;
         userRadioButton.CheckedChanged += new EventHandler( OnLogonTypeChanged );
         vcRadioButton.CheckedChanged += new EventHandler( OnLogonTypeChanged );
         winRadioButton.CheckedChanged += new EventHandler( OnLogonTypeChanged );

         validationState = PageValidationResult.FAILURE;
         // Populate the ODBC DSN List from the registry.
         PopulateDsn();
      }

      public bool IsDsnListEmpty()
      {
         // PopulateDsn always adds exactly one placeholder, so a count of 1 means no real DSN and
         // any real DSN makes the count at least 2.
         return dsnComboBox.Items.Count == 1;
      }

      public bool IsVCInstalled()
      {
         bool isInstalled = false;
         string vcVersion = "";
         string errorMsg = "";
         // The query must succeed and also return a non-empty version for VC to count as
         // installed.
         if ( PrecheckController.vCenterApi.QueryVCInstallationState( ref vcVersion, ref errorMsg ) == true )
         {
            if ( string.IsNullOrEmpty( vcVersion ) == false )
            {
               InstalledVCVersion = vcVersion;
               isInstalled = true;
            }
         }
         return isInstalled;
      }

      public void PopulateDsn()
      {
         string errorMsg = "";
         // Get the list of ODBC DSN and add them to the combo-box.
         if ( PrecheckController.vCenterApi.QueryVCSupportedODBCDsn( ref dsnList, ref errorMsg ) == true )
         {
            foreach ( string dsn in dsnList )
            {
               dsnComboBox.Items.Add( dsn.Trim() );
            }
         }
         else
         {
            // Could not find DSN list from registry. Expect User name/password
            // to based login.
            DisplayGenericStatus( Strings.DBConnectionPage_FailedToReadRegistry );
         }

         // Add the default place holder also.
         if ( dsnComboBox.Items.Count == 0 )
         {
            // Reached when the query failed or returned no DSNs; the no-DSN message then sits
            // alone at index 0.
            dsnComboBox.Items.Add( Strings.DBConnectionPage_NoDsnDefaultMsg );
         }
         else
         {
            // With DSNs A and B the items become prompt, A, B, so real DSNs start at index 1.
            dsnComboBox.Items.Insert( 0, Strings.DBConnectionPage_SelectDsn );
         }
         dsnComboBox.SelectedIndex = 0;
      }

      public bool IsWinAuthDsn( string dsn )
      {
         string errorMsg = "";
         return PrecheckController.vCenterApi.IsWindowsAuthDsn( dsn, ref errorMsg );
      }
      public bool IsSystemDsn( string dsn )
      {
         bool isDsn = false;
         // The search covers the whole list and requires a result greater than 0, so matching the
         // placeholder text never counts as a DSN.
         if ( dsnComboBox.FindStringExact( dsn.Trim(), -1 ) > 0 )
         {
            isDsn = true;
         }
         return isDsn;
      }

      public override PageValidationResult ValidateData()
      {
         bool useSSLCerts = false;
         string precheckLocation = AgentLocation;
         validationState = PageValidationResult.FAILURE;

         // For a Windows-auth DSN the user name and password in DBConnectionInfo are left as they
         // were.
         DBConnectionInfo.DbDsn = Dsn.Trim();
         if ( IsWinAuthDsn( DBConnectionInfo.DbDsn ) == false )
         {
            DBConnectionInfo.DbUserName = UserName.Trim();
            // Dummy text in the box means the visible password is not real, so ActualPassword is
            // sent instead.
            if ( UseVCLogon == true || Password == Strings.DBConnectionPage_DummyPassword )
            {
               DBConnectionInfo.DbPassword = ActualPassword;
            }
            else
            {
               DBConnectionInfo.DbPassword = Password;
            }
         }
         // Runs after DBConnectionInfo is filled, so the DSN and credentials are stored even when
         // this check fails.
         if ( ValidateUserInput() == false )
         {
            DisplayGenericStatus( Strings.DBConnectionPage_InputValidationFailed );
            return PageValidationResult.FAILURE;
         }

         // Each attempt has its own result, so a worker left from a timed-out attempt can't pass
         // this one as connected.
         PageValidationResult connectResult = PageValidationResult.FAILURE;
         RunItemDelegate connectOp = delegate
         {
            PrecheckController.Api.Init( precheckLocation, PrecheckController.Locale );
            // Windows logon, or a DSN set up for Windows authentication, takes precedence over the
            // VC and user modes.
            if ( UseWindowsLogon || IsWinAuthDsn( DBConnectionInfo.DbDsn ) == true )
            {
               PrecheckController.Api.ConnectToDbWithWindowsCredentials( DBConnectionInfo.DbDsn );
            }
            else if ( UseVCLogon == true )
            {
               if ( encryption == EncryptionType.SSLCerts )
               {
                  useSSLCerts = true;
               }
               PrecheckController.Api.ConnectToDbWithVCCredentials( DBConnectionInfo.DbDsn,
                                                                        DBConnectionInfo.DbUserName,
                                                                        DBConnectionInfo.DbPassword,
                                                                        useSSLCerts );
            }
            else if ( UseUserLogon == true)
            {
               PrecheckController.Api.ConnectToDb( DBConnectionInfo.DbDsn,
                                                   DBConnectionInfo.DbUserName,
                                                   DBConnectionInfo.DbPassword );
            }
            // Reached only when the connect call returns without throwing.
            connectResult = PageValidationResult.SUCCESS;
            return null;
         };

         // Wait cursor on and Next and Back off while this UI thread blocks below.
         EnableControls( false, false, true );

         // The connect delegate runs on another thread and signals loginLock, a new event for each
         // attempt, when it finishes. This UI thread blocks for up to 60 seconds. If the wait times
         // out or the delegate throws, connectResult stays FAILURE.
         loginLock = new AutoResetEvent( false );
         ThreadOps.RunAsync( connectOp, null, loginLock );
         // wait a max of 60 seconds for the login to return before unlocking
         loginLock.WaitOne( 60000, true );
         validationState = connectResult;

         // Controls come back whether the attempt succeeded, failed or timed out.
         EnableControls( true, true, false );

         if ( validationState != PageValidationResult.SUCCESS )
         {
            DisplayGenericStatus( string.Format(  Strings.DBConnectionPage_FailedToConnect,
                                                       ShortUserName ) );
         }
         else
         {
            // Done with the connection, remove all the warnings.
            DisableMessageStatus();
            try
            {
               // A successful connect is not enough: listing the hosts must also succeed for the
               // page to pass.
               PrecheckController.AllHostsList = PrecheckController.Api.GetHostList();
               validationState = PageValidationResult.SUCCESS;
            }
            catch ( Exception e )
            {
               ///We do not allow precheck if number of host are zero.
               if ( e is PreAgentUpgradeChecker.Data.NoHostsException )
               {
                  // Having no hosts sets its own return code without a dialog; any other error
                  // shows its message and sets the failed code. Both paths log and fail the page.
                  PrecheckController.CurrentReturnCode = PrecheckController.RCODE_TOOL_NOHOSTS;
               }
               else
               {
                  Dialogs.ShowMessage( e.Message, Strings.FormVpxConnect_Error_Caption );
                  PrecheckController.CurrentReturnCode = PrecheckController.RCODE_TOOL_FAILED;
               }
               Global.Log.Trace( "Error occured when listing hosts connected to VC " + e );
               validationState = PageValidationResult.FAILURE;
            }
         }
         return validationState;
      }

      private bool SetEncryptionType()
      {
         string errorMsg = "";
         return PrecheckController.vCenterApi.QueryVCEncryptiontype(InstalledVCVersion,ref encryption, ref errorMsg );
      }

      /// <summary>
      /// Replaced at each attempt, so a delegate that finishes after a timed-out wait sets an event
      /// that no later wait uses.
      /// </summary>
      public static AutoResetEvent loginLock = new AutoResetEvent( false );

      /// <summary>
      /// CheckedChanged fires on both the button being cleared and the one being set, so this can
      /// run twice per switch; it branches on the current states, so every run fills the same
      /// selected mode.
      /// </summary>
      private void OnLogonTypeChanged( object obj, EventArgs e )
      {
         // Clears any message left from the previous mode before the new mode may show its own.
         DisableMessageStatus();
         if ( UseUserLogon )
         {
            PopulateUserCredentials();
         }

         if ( UseWindowsLogon )
         {
            PopulateWinCredentials();
         }

         if ( UseVCLogon )
         {
            PopulateVCCredentials();
         }
      }

      public void PopulateUserCredentials()
      {
         RestoreDefaults();
         if ( IsDsnListEmpty() )
         {
            DisplayGenericStatus( Strings.DBConnectionPage_NoDsnDefaultMsg );
         }
      }

      public void PopulateWinCredentials()
      {
         // With no DSN to choose, the page falls back to the user-credential defaults and shows
         // the no-DSN message.
         if ( IsDsnListEmpty() == true )
         {
            RestoreDefaults();
            DisplayGenericStatus( Strings.DBConnectionPage_NoDsnDefaultMsg );
         }
         else
         {
            // Shows the current Windows identity and the dummy password with the text fields
            // locked; ActualPassword stays empty so no password is sent.
            EnableTextControls( false, true );
            UserName = WindowsIdentity.GetCurrent().Name;
            Password = Strings.DBConnectionPage_DummyPassword;
            ActualPassword = "";

            // When reached from OnLogonTypeChanged the button is already checked, so this raises
            // no further CheckedChanged.
            winRadioButton.Checked = true;
         }
      }

      public void PopulateVCCredentials()
      {
         string vcDsn = "";
         string vcDbUserName = "";
         string vcPassword = "";
         object vcPasswordBlob = new object();
         int i = -1;

         if ( IsDsnListEmpty() == true )
         {
            RestoreDefaults();
            DisplayGenericStatus( Strings.DBConnectionPage_NoDsnDefaultMsg );
         }
         else
         {
            // In VC mode the DSN comes from the VC settings, so even the drop-down is locked; each
            // fallback below calls RestoreDefaults, which unlocks everything again.
            EnableTextControls( false, false );
            // Fallbacks in order: VC not installed, its DSN settings unreadable, or its DSN absent
            // from the list; each shows its message, then resets.
            if (String.IsNullOrEmpty(InstalledVCVersion) == true)
            {
               DisplayGenericStatus( Strings.DBConnectionPage_VCNotInstalled);
               RestoreDefaults();
            }
            else if ( PrecheckController.vCenterApi.QueryVCDsnInfo( ref vcDsn,
                                                                 ref vcDbUserName,
                                                                 ref vcPasswordBlob,
                                                                 ref vcPassword ) == false )
            {
               DisplayGenericStatus( Strings.DBConnectionPage_DbRegCorrupted );
               RestoreDefaults();
            }
            else if ( IsSystemDsn( vcDsn ) == false )
            {
               DisplayGenericStatus( Strings.DBConnectionPage_VCDsnRemoved );
               RestoreDefaults();
            }
            else
            {
               // IsSystemDsn just found this DSN at an index above 0, so this selects a real DSN,
               // not the placeholder.
               i = dsnComboBox.FindStringExact( vcDsn.Trim(), -1 );
               dsnComboBox.SelectedIndex = i;

               Dsn = dsnComboBox.SelectedItem.ToString();
               UserName = vcDbUserName;
               // An empty VC database user name means Windows authentication: the current Windows
               // identity is shown and authType becomes NT.
               if ( string.IsNullOrEmpty(UserName) == true )
               {
                  UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                  authType = SqlSvrAuthType.NT;
               }

               Password = Strings.DBConnectionPage_DummyPassword;
               // ValidateData sends this value because the box holds only the dummy text.
               ActualPassword = vcPasswordBlob.ToString();

               vcRadioButton.Checked = true;
            }
         }
      }

      private bool ValidateUserInput()
      {
         bool reqFieldEmpty = false;

         // Selecting either placeholder counts as no DSN chosen.
         if ( dsnComboBox.SelectedItem.ToString().Equals( Strings.DBConnectionPage_SelectDsn ) == true ||
             dsnComboBox.SelectedItem.ToString().Equals( Strings.DBConnectionPage_NoDsnDefaultMsg ) == true )
         {
            _errorProvider.SetError( dsnComboBox, Strings.DbConnect_RequiredFieldError );
            reqFieldEmpty = true;
         }
         // A user name is required only when the DSN is not set up for Windows authentication.
         if ( string.IsNullOrEmpty( UserName ) == true && IsWinAuthDsn( dsnComboBox.SelectedItem.ToString() ) == false )
         {
            _errorProvider.SetError( dbUserNameText, Strings.DbConnect_RequiredFieldError );
            reqFieldEmpty = true;
         }

         // Both checks run before returning so both error icons can show together.
         if ( reqFieldEmpty == true )
         {
            return false;
         }

         return true;
      }

      private void mStatusLink_LinkClicked( object sender,
                                             LinkLabelLinkClickedEventArgs e )
      {
         // The link text records whether the message is shown; focus goes back to the DSN list
         // after either toggle.
         if ( mStatusLink.Text.Equals( Strings.DBConnectionPage_ShowMessageLink ) == true )
         {
            mStatus.Visible = true;
            mStatusLink.Text = Strings.DBConnectionPage_HideMessageLink;
            dsnComboBox.Focus();
         }
         else if ( mStatusLink.Text.Equals( Strings.DBConnectionPage_HideMessageLink ) == true )
         {
            mStatus.Visible = false;
            mStatusLink.Text = Strings.DBConnectionPage_ShowMessageLink;
            dsnComboBox.Focus();
         }
      }

      private void dbUserNameText_TextChanged( object sender, EventArgs e )
      {
         // Clear removes every error the provider holds, not only this box's, so any edit hides
         // all required-field marks.
         _errorProvider.Clear();
      }

      private void dsnComboBox_SelectedIndexChanged( object sender, EventArgs e )
      {
         _errorProvider.Clear();
      }

      private void dbPasswordText_TextChanged( object sender, EventArgs e )
      {
         _errorProvider.Clear();
      }

   }
}
