/*
 * Shows a wizard page with two radio buttons that choose between scanning all hosts and a custom
 * scan, with the standard choice preselected. SelectedType maps the standard button's state to a
 * ScanType. Every CheckedChanged from either button is forwarded as ScanTypeChanged, with the page
 * as sender and null event args.
 */
namespace PreAgentUpgradeChecker.Wz
{
    using VpxClientCommon.WizardFramework;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SelectModePage : BasePage
    {
        private ScanTypeChangeHandler scanTypeChanged;

        #region WINDOWS_GENERATED_CODE
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private RadioButton mRadBtnStandard;
        private Label staticStandardModeText;
        private RadioButton mRadBtnCustom;
        private Label staticCustomModeText;
        private TableLayoutPanel tableLayoutPanel1;


        #endregion

        /// <summary>
        /// The accessors combine and remove delegates on the backing field by hand, so a handler
        /// added twice is also called twice.
        /// </summary>
        public event ScanTypeChangeHandler ScanTypeChanged
        {  add {
                scanTypeChanged = (ScanTypeChangeHandler)Delegate.Combine(scanTypeChanged, value);
            }
            remove {
                scanTypeChanged = (ScanTypeChangeHandler)Delegate.Remove(scanTypeChanged, value);
            }
        }

        public ScanType SelectedType
        {
            get
            {
                // Whenever the standard button is unchecked, including when neither button is
                // checked, the result is Custom.
                return this.mRadBtnStandard.Checked ? ScanType.AllHosts : ScanType.Custom;
            }
        }

        public SelectModePage()
        {
            this.InitializeComponent();
            this.mTocEntry = Strings.SelectModeToc;
            this.mTitle = Strings.SelectModeTitle;
            this.mSubtitle = Strings.SelectModeSubtitle;
            // The default is set before the handlers attach, so the initial check raises no
            // ScanTypeChanged.
            this.mRadBtnStandard.Checked = true;
            // Both buttons share one container, so switching the choice fires CheckedChanged on
            // each of them, and listeners hear about a single switch twice.
            this.mRadBtnStandard.CheckedChanged += new EventHandler(this.OnScanTypeChanged);
            this.mRadBtnCustom.CheckedChanged += new EventHandler(this.OnScanTypeChanged);
        }

        private void OnScanTypeChanged(object sender, EventArgs e)
        {
            if (this.scanTypeChanged != null)
            {
                // Null is passed instead of EventArgs.Empty, so handlers cannot rely on e.
                this.scanTypeChanged(this, null);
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
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectModePage));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.mRadBtnStandard = new RadioButton();
            this.mRadBtnCustom = new RadioButton();
            this.staticStandardModeText = new Label();
            this.staticCustomModeText = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mRadBtnStandard, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mRadBtnCustom, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.staticStandardModeText, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.staticCustomModeText, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mRadBtnStandard
            // 
            resources.ApplyResources(this.mRadBtnStandard, "mRadBtnStandard");
            this.tableLayoutPanel1.SetColumnSpan(this.mRadBtnStandard, 2);
            this.mRadBtnStandard.Name = "mRadBtnStandard";
            this.mRadBtnStandard.TabStop = true;
            this.mRadBtnStandard.UseVisualStyleBackColor = true;
            // 
            // mRadBtnCustom
            // 
            resources.ApplyResources(this.mRadBtnCustom, "mRadBtnCustom");
            this.tableLayoutPanel1.SetColumnSpan(this.mRadBtnCustom, 2);
            this.mRadBtnCustom.Name = "mRadBtnCustom";
            this.mRadBtnCustom.TabStop = true;
            this.mRadBtnCustom.UseVisualStyleBackColor = true;
            // 
            // staticStandardModeText
            // 
            resources.ApplyResources(this.staticStandardModeText, "staticStandardModeText");
            this.staticStandardModeText.Name = "staticStandardModeText";
            // 
            // staticCustomModeText
            // 
            resources.ApplyResources(this.staticCustomModeText, "staticCustomModeText");
            this.staticCustomModeText.Name = "staticCustomModeText";
            // 
            // SelectModePage
            // 
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SelectModePage";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
	    }
	    
        public delegate void ScanTypeChangeHandler(object sender, EventArgs e);


        public enum ScanType
        {
            AllHosts,
            Custom
        }
    }
}
