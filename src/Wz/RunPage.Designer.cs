namespace PreAgentUpgradeChecker.Wz
{
   partial class RunPage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button btnCheckNow;
      private System.Windows.Forms.Label mStatusLabel;
      private System.Windows.Forms.Label staticLastHostChecked;
      private System.Windows.Forms.Label staticTotalHosts;
      private System.Windows.Forms.Label staticScanned;
      private System.Windows.Forms.Label staticHostWithErrors;
      private System.Windows.Forms.ProgressBar _progress;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
      private System.Windows.Forms.Label mLastHostChecked;
      private System.Windows.Forms.Label mTotalHosts;
      private System.Windows.Forms.Label mHostScaned;
      private System.Windows.Forms.Label mHostErrors;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunPage));
         this.btnCheckNow = new System.Windows.Forms.Button();
         this.mStatusLabel = new System.Windows.Forms.Label();
         this.staticLastHostChecked = new System.Windows.Forms.Label();
         this.staticTotalHosts = new System.Windows.Forms.Label();
         this.staticScanned = new System.Windows.Forms.Label();
         this.staticHostWithErrors = new System.Windows.Forms.Label();
         this._progress = new System.Windows.Forms.ProgressBar();
         this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
         this.mLastHostChecked = new System.Windows.Forms.Label();
         this.mTotalHosts = new System.Windows.Forms.Label();
         this.mHostScaned = new System.Windows.Forms.Label();
         this.mHostErrors = new System.Windows.Forms.Label();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.flowLayoutPanel1.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnCheckNow
         // 
         resources.ApplyResources(this.btnCheckNow, "btnCheckNow");
         this.btnCheckNow.Name = "btnCheckNow";
         this.btnCheckNow.UseVisualStyleBackColor = true;
         // 
         // mStatusLabel
         // 
         resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
         this.mStatusLabel.Name = "mStatusLabel";
         // 
         // staticLastHostChecked
         // 
         resources.ApplyResources(this.staticLastHostChecked, "staticLastHostChecked");
         this.staticLastHostChecked.Name = "staticLastHostChecked";
         // 
         // staticTotalHosts
         // 
         resources.ApplyResources(this.staticTotalHosts, "staticTotalHosts");
         this.staticTotalHosts.Name = "staticTotalHosts";
         // 
         // staticScanned
         // 
         resources.ApplyResources(this.staticScanned, "staticScanned");
         this.staticScanned.Name = "staticScanned";
         // 
         // staticHostWithErrors
         // 
         resources.ApplyResources(this.staticHostWithErrors, "staticHostWithErrors");
         this.staticHostWithErrors.Name = "staticHostWithErrors";
         // 
         // _progress
         // 
         resources.ApplyResources(this._progress, "_progress");
         this._progress.Name = "_progress";
         // 
         // flowLayoutPanel1
         // 
         resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
         this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
         this.flowLayoutPanel1.Controls.Add(this.staticLastHostChecked);
         this.flowLayoutPanel1.Controls.Add(this.mLastHostChecked);
         this.flowLayoutPanel1.Controls.Add(this.staticTotalHosts);
         this.flowLayoutPanel1.Controls.Add(this.mTotalHosts);
         this.flowLayoutPanel1.Controls.Add(this.staticScanned);
         this.flowLayoutPanel1.Controls.Add(this.mHostScaned);
         this.flowLayoutPanel1.Controls.Add(this.staticHostWithErrors);
         this.flowLayoutPanel1.Controls.Add(this.mHostErrors);
         this.flowLayoutPanel1.Name = "flowLayoutPanel1";
         // 
         // mLastHostChecked
         // 
         resources.ApplyResources(this.mLastHostChecked, "mLastHostChecked");
         this.flowLayoutPanel1.SetFlowBreak(this.mLastHostChecked, true);
         this.mLastHostChecked.Name = "mLastHostChecked";
         // 
         // mTotalHosts
         // 
         resources.ApplyResources(this.mTotalHosts, "mTotalHosts");
         this.flowLayoutPanel1.SetFlowBreak(this.mTotalHosts, true);
         this.mTotalHosts.Name = "mTotalHosts";
         // 
         // mHostScaned
         // 
         resources.ApplyResources(this.mHostScaned, "mHostScaned");
         this.flowLayoutPanel1.SetFlowBreak(this.mHostScaned, true);
         this.mHostScaned.Name = "mHostScaned";
         // 
         // mHostErrors
         // 
         resources.ApplyResources(this.mHostErrors, "mHostErrors");
         this.flowLayoutPanel1.SetFlowBreak(this.mHostErrors, true);
         this.mHostErrors.Name = "mHostErrors";
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this._progress, 0, 2);
         this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
         this.tableLayoutPanel1.Controls.Add(this.mStatusLabel, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.btnCheckNow, 0, 0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // RunPage
         // 
         this.Controls.Add(this.tableLayoutPanel1);
         this.Name = "RunPage";
         resources.ApplyResources(this, "$this");
         this.flowLayoutPanel1.ResumeLayout(false);
         this.flowLayoutPanel1.PerformLayout();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
