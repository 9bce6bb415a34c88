/*
 * Hosts the upgrade-check wizard as a TocWizard form and gives its pages thin public wrappers over
 * the inherited page list, so they can add, skip, inject, rethread and jump between pages. The
 * constructor stores itself in a static field, which is how pages reach the wizard. A user close
 * and a confirmed Cancel both redirect to the finish page instead of closing straight away.
 * wzInterrupted records that redirect, so a later user close is allowed through.
 */
namespace PreAgentUpgradeChecker.Wz

{
    using PreAgentUpgradeChecker;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VpxClientCommon.WizardFramework;

    public class AgentPreUpgradeWz : TocWizard
    {
        /// <summary>
        /// Each constructor call overwrites this with the newest instance, giving pages a way to
        /// reach the wizard without being handed a reference.
        /// </summary>
        public static AgentPreUpgradeWz objectInstance;
        /// <summary>
        /// Set once the user cancels or closes; after that, a further user close is no longer
        /// intercepted.
        /// </summary>
        public bool wzInterrupted;
        private IContainer components;
        private PictureBox sideBarPicture;

        public AgentPreUpgradeWz()
        {
            this.InitializeComponent();
            this.mPages.Preallocate(20);
            this.mTocWidth = 200;
            this.Icon = Images.Notify;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.mHelpFileName = "";
            // With DialogResult.None, clicking Cancel does not close the form by itself, leaving
            // BtnCancel_Click to decide what happens.
            this.BtnCancel.DialogResult = DialogResult.None;
            this.WzHelpButton.Hide();
            this.sideBarPicture.Visible = false;
            objectInstance = this;
        }

        public bool SideBarVisible
        {
            get
            {
                return this.sideBarPicture.Visible;
            }
            set
            {
                this.sideBarPicture.Visible = value;
            }
        }

        public bool TocBarVisible
        {
            get
            {
                return this.tocTOC.Visible;
            }
            set
            {
                this.tocTOC.Visible = value;
            }
        }

        public override void AddPages()
        {
            this.mPages.Initialize();
            this.mPages.RethreadEndAt(this.mPages.LastPage);
        }

        /// <summary>
        /// Links the page back to this wizard before appending it to the page list.
        /// </summary>
        public void AddPage(BasePage page)
        {
            page.SetWizard(this);
            this.mPages.AddPage(page);
        }

        public void SkipPage(BasePage page)
        {
            this.mPages.SkipPage(page);
        }

        /// <summary>
        /// FindPage yields an index, and any value above -1 counts as the page being present.
        /// </summary>
        public bool PageExists(BasePage page)
        {
            return this.mPages.FindPage(page) > -1;
        }

        public void RethreadPage(BasePage target, BasePage newNext)
        {
            this.mPages.Rethread(target, newNext);
        }

        public void RethreadToEnd(BasePage endpage)
        {
            this.mPages.RethreadEndAt(endpage);
        }

        public void InjectPage(BasePage newPage, BasePage injectAfter)
        {
            this.mPages.InjectPage(newPage, injectAfter);
        }

        public void ResetThread()
        {
            this.mPages.ResetThread();
        }

        /// <summary>
        /// Hides the inherited RepopulateToc with a public method that simply calls the base
        /// version.
        /// </summary>
        public new void RepopulateToc()
        {
            base.RepopulateToc();
        }

        /// <summary>
        /// The page list is repositioned first and only then is DoNewPage called; isLoop is passed
        /// through unchanged.
        /// </summary>
        public void JumpTo(BasePage target, bool isLoop)
        {
            this.mPages.JumpTo(target, isLoop);
            this.DoNewPage();
        }

        /// <summary>
        /// A first user close is cancelled and turned into a jump to the finish page. Once
        /// wzInterrupted is set, the early return skips the base handler and leaves e.Cancel
        /// untouched. Closes for other reasons go straight to the base.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.wzInterrupted)
                {
                    return;
                }
                e.Cancel = true;
                this.wzInterrupted = true;
                this.JumpTo(FinishPage.instance, true);
            }
            base.OnFormClosing(e);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter keeps the wizard running. Only Yes
            // marks it interrupted and jumps to the finish page, and the form stays open.
            if (MessageBox.Show(Strings.ExitMessagebox_message, Strings.MessageBox_Exit, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.wzInterrupted = true;
                this.JumpTo(FinishPage.instance, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AgentPreUpgradeWz));
            this.sideBarPicture = new PictureBox();
            ((ISupportInitialize)this.picWatermark).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)this.sideBarPicture).BeginInit();
            this.SuspendLayout();
            // 
            // picWatermark
            // 
            resources.ApplyResources(this.picWatermark, "picWatermark");
            // 
            // tocTOC
            // 
            resources.ApplyResources(this.tocTOC, "tocTOC");
            this.tocTOC.LineColor = Color.Black;
            // 
            // pnlHeading
            // 
            resources.ApplyResources(this.pnlHeading, "pnlHeading");
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            // 
            // lblSubtitle
            // 
            resources.ApplyResources(this.lblSubtitle, "lblSubtitle");
            // 
            // mGrayText
            // 
            resources.ApplyResources(this.mGrayText, "mGrayText");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // pnlPage
            // 
            resources.ApplyResources(this.pnlPage, "pnlPage");
            // 
            // sideBarPicture
            // 
            this.sideBarPicture.Image = Images.welcome;
            resources.ApplyResources(this.sideBarPicture, "sideBarPicture");
            this.sideBarPicture.InitialImage = Images.welcome;
            this.sideBarPicture.Name = "sideBarPicture";
            this.sideBarPicture.TabStop = false;
            // 
            // AgentPreUpgradeWz
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sideBarPicture);
            this.Name = "AgentPreUpgradeWz";
            this.Controls.SetChildIndex(this.sideBarPicture, 0);
            this.Controls.SetChildIndex(this.tocTOC, 0);
            this.Controls.SetChildIndex(this.pnlPage, 0);
            this.Controls.SetChildIndex(this.picWatermark, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.pnlHeading, 0);
            ((ISupportInitialize)this.picWatermark).EndInit();
            this.pnlHeading.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)this.sideBarPicture).EndInit();
            this.ResumeLayout(false);
        }
    }
}
