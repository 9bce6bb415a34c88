using System;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;

namespace PreAgentUpgradeChecker.Wz {
   /// <summary>
   /// Wizard base page that serves as an intermediate base class for all pages.
   /// </summary>
   public partial class BasePage : TocWzPage {
      /// <summary>
      /// Set only after activation, so a page hidden before it was activated raises no
      /// PageDeActive.
      /// </summary>
      private bool mIsActive;

      #region "Events"

      /// <summary>
      /// Event raised when the page creates and becomes active.
      /// </summary>
      public event EventHandler PageActive;

      /// <summary>
      /// Event raised when the page dactivated.
      /// </summary>
      public event EventHandler PageDeActive;

      #endregion

      /// <summary>
      /// Constructor. 
      /// </summary>
      public BasePage() {
         InitializeComponent();
         this.VisibleChanged += new EventHandler(BasePage_VisibleChanged);
      }

      #region "Event handlers"

      /// <summary>
      /// Raise the PageDeActive event when the page gets hidden while already 
      /// activated so the pages can clean up delegates.
      /// </summary>
      /// <param name="sender">Sender</param>
      /// <param name="e">Event argument</param>
      void BasePage_VisibleChanged(object sender, EventArgs e) {
         // Fires only on hide after activation, so each PageDeActive matches one earlier
         // PageActive.
         if (!Visible && mIsActive) {
            mIsActive = false;
            if (null != PageDeActive) {
               PageDeActive(this, null);
            }
         }
      }

      #endregion

      #region "Public"

      /// <summary>
      /// This method assigns the wizard for the page.
      /// </summary>
      /// <param name="wizard">Wizard component to assign to the page.</param>
      internal void SetWizard(TocWizard wizard) {
         this.mWizard = wizard;
      }

      /// <summary>
      /// Raises the PageActive event when the page is activated.
      /// </summary>
      public override void OnActivate() {
         // The base activation runs first, so PageActive handlers see the page already set up by
         // the wizard.
         base.OnActivate();
         if (null != PageActive) {
            PageActive(this, null);
         }
         // Set after the handlers run, so a handler that hides the page raises no PageDeActive.
         mIsActive = true;
      }

      #endregion
   }

}
