// Stand-in for the maker's VpxClientCommon.WizardFramework library, which no registry serves:
// a wizard form with a table of contents over the pages of the current thread, written from
// its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClientCommon.WizardFramework
{
   public enum PageValidationResult { SUCCESS, FAILURE }

   public class TocWzPage : UserControl
   {
      protected internal string mTocEntry = "";
      protected internal string mTitle = "";
      protected internal string mSubtitle = "";
      protected internal TocWizard mWizard;

      public virtual void OnActivate()
      {
      }

      public virtual PageValidationResult ValidateData()
      {
         return PageValidationResult.SUCCESS;
      }
   }

   /// <summary>
   /// The pages in the order added, and the thread: the pages that Next and Back walk through.
   /// </summary>
   public class WizardPages
   {
      private List<TocWzPage> mAll = new List<TocWzPage>();
      internal List<TocWzPage> mThread = new List<TocWzPage>();
      private TocWzPage mEnd;
      internal TocWzPage mCurrent;

      public void Preallocate( int count ) { mAll.Capacity = count; }

      public void Initialize() { ResetThread(); }

      public void AddPage( TocWzPage page ) { mAll.Add( page ); }

      public TocWzPage LastPage { get { return mAll[mAll.Count - 1]; } }

      public int FindPage( TocWzPage page ) { return mThread.IndexOf( page ); }

      public void SkipPage( TocWzPage page ) { mThread.Remove( page ); }

      /// <summary>
      /// The thread becomes every page again, up to the end page.
      /// </summary>
      public void ResetThread()
      {
         int end = mEnd == null ? mAll.Count - 1 : mAll.IndexOf( mEnd );
         mThread = mAll.GetRange( 0, end + 1 );
      }

      public void RethreadEndAt( TocWzPage page )
      {
         mEnd = page;
         int index = mThread.IndexOf( page );
         if ( index >= 0 ) {
            mThread.RemoveRange( index + 1, mThread.Count - index - 1 );
         }
      }

      /// <summary>
      /// Next from target goes straight to newNext.
      /// </summary>
      public void Rethread( TocWzPage target, TocWzPage newNext )
      {
         int from = mThread.IndexOf( target ) + 1;
         int to = mThread.IndexOf( newNext );
         if ( to < 0 ) {
            mThread.Insert( from, newNext );
         }
         else if ( to > from ) {
            mThread.RemoveRange( from, to - from );
         }
      }

      public void InjectPage( TocWzPage newPage, TocWzPage injectAfter )
      {
         mAll.Insert( mAll.IndexOf( injectAfter ) + 1, newPage );
         mThread.Insert( mThread.IndexOf( injectAfter ) + 1, newPage );
      }

      /// <summary>
      /// Makes target the current page; a page outside the thread is added after the current one.
      /// </summary>
      public void JumpTo( TocWzPage target, bool isLoop )
      {
         if ( !mThread.Contains( target ) ) {
            mThread.Insert( mThread.IndexOf( mCurrent ) + 1, target );
         }
         mCurrent = target;
      }
   }

   public class TocWizard : Form
   {
      protected TreeView tocTOC = new TreeView();
      protected Panel pnlHeading = new Panel();
      protected Label lblTitle = new Label();
      protected Label lblSubtitle = new Label();
      protected Label mGrayText = new Label();
      protected PictureBox picWatermark = new PictureBox();
      protected Panel pnlPage = new Panel();
      protected Panel pnlButtons = new Panel();
      protected Button btnBack = new Button();
      protected Button btnNext = new Button();
      protected Button BtnCancel = new Button();
      protected Button WzHelpButton = new Button();
      protected WizardPages mPages = new WizardPages();
      protected int mTocWidth = 160;
      protected string mHelpFileName = "";
      private string mNextText = "&Next >";

      public TocWizard()
      {
         ClientSize = new Size( 760, 500 );
         StartPosition = FormStartPosition.CenterScreen;
         pnlHeading.SetBounds( 0, 0, 760, 56 );
         pnlHeading.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         pnlHeading.BackColor = Color.White;
         lblTitle.Font = new Font( Font, FontStyle.Bold );
         lblTitle.SetBounds( 12, 8, 700, 18 );
         lblSubtitle.SetBounds( 24, 30, 700, 18 );
         pnlHeading.Controls.AddRange( new Control[] { lblTitle, lblSubtitle, mGrayText } );
         mGrayText.Visible = picWatermark.Visible = false;
         pnlButtons.SetBounds( 0, 456, 760, 44 );
         pnlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         btnBack.Text = "< &Back";
         btnNext.Text = mNextText;
         BtnCancel.Text = "Cancel";
         WzHelpButton.Text = "Help";
         Button[] buttons = { WzHelpButton, btnBack, btnNext, BtnCancel };
         for ( int i = 0; i < buttons.Length; i++ ) {
            buttons[i].SetBounds( 390 + i * 90, 10, 84, 24 );
            buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
         }
         pnlButtons.Controls.AddRange( buttons );
         BtnCancel.DialogResult = DialogResult.Cancel;
         CancelButton = BtnCancel;
         tocTOC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
         tocTOC.BeforeSelect += delegate( object s, TreeViewCancelEventArgs e ) { e.Cancel = true; };
         pnlPage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
         pnlPage.Padding = new Padding( 12 );
         Controls.AddRange( new Control[] { pnlPage, tocTOC, pnlButtons, picWatermark, pnlHeading } );
         btnBack.Click += delegate { GoTo( -1 ); };
         btnNext.Click += OnNext;
      }

      public virtual void AddPages()
      {
      }

      public bool NextEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
      public bool BackEnabled { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
      public bool CancelEnabled { get { return BtnCancel.Enabled; } set { BtnCancel.Enabled = value; } }

      /// <summary>
      /// Shows the first page and blocks until the wizard closes.
      /// </summary>
      public DialogResult Run( IWin32Window owner )
      {
         AddPages();
         int height = ClientSize.Height - pnlHeading.Height - pnlButtons.Height;
         tocTOC.SetBounds( 0, pnlHeading.Height, mTocWidth, height );
         pnlPage.SetBounds( mTocWidth, pnlHeading.Height, ClientSize.Width - mTocWidth, height );
         mPages.mCurrent = mPages.mThread[0];
         DoNewPage();
         return ShowDialog( owner );
      }

      /// <summary>
      /// Lists the pages of the current thread, the current one in bold.
      /// </summary>
      protected void RepopulateToc()
      {
         tocTOC.BeginUpdate();
         tocTOC.Nodes.Clear();
         foreach ( TocWzPage page in mPages.mThread ) {
            TreeNode node = tocTOC.Nodes.Add( page.mTocEntry );
            if ( page == mPages.mCurrent ) {
               node.NodeFont = new Font( tocTOC.Font, FontStyle.Bold );
            }
         }
         tocTOC.EndUpdate();
      }

      /// <summary>
      /// Puts the current page in the page panel and activates it.
      /// </summary>
      protected void DoNewPage()
      {
         TocWzPage page = mPages.mCurrent;
         foreach ( Control old in pnlPage.Controls ) {
            if ( old != page ) {
               old.Visible = false;
            }
         }
         pnlPage.Controls.Clear();
         page.Dock = DockStyle.Fill;
         pnlPage.Controls.Add( page );
         page.Visible = true;
         lblTitle.Text = page.mTitle;
         lblSubtitle.Text = page.mSubtitle;
         int index = mPages.FindPage( page );
         btnBack.Enabled = index > 0;
         btnNext.Enabled = true;
         btnNext.Text = index == mPages.mThread.Count - 1 ? "&Finish" : mNextText;
         page.OnActivate();
         RepopulateToc();
      }

      private void GoTo( int step )
      {
         int index = mPages.FindPage( mPages.mCurrent ) + step;
         if ( index >= 0 && index < mPages.mThread.Count ) {
            mPages.mCurrent = mPages.mThread[index];
            DoNewPage();
         }
      }

      private void OnNext( object sender, EventArgs e )
      {
         if ( mPages.mCurrent.ValidateData() != PageValidationResult.SUCCESS ) {
            return;
         }
         if ( mPages.FindPage( mPages.mCurrent ) == mPages.mThread.Count - 1 ) {
            // Mono reports a DialogResult close as the user's; an exit call is not redirected.
            Application.Exit();
         }
         else {
            GoTo( 1 );
         }
      }
   }
}
