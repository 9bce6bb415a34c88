namespace PreAgentUpgradeChecker
{
   partial class AgentUpgradeDlg {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if ( disposing && ( components != null ) ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AgentUpgradeDlg ) );
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.lblStatusDescription = new System.Windows.Forms.Label();
         this.btnRetry = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.panel1 = new System.Windows.Forms.Panel();
         this.mWarningPictureBox = new System.Windows.Forms.PictureBox();
         this.mSpinner = new VpxClientCommon.ImageAnimator();
         this.mWorker = new System.ComponentModel.BackgroundWorker();
         this.tableLayoutPanel1.SuspendLayout();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mWarningPictureBox)).BeginInit();
         this.SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
         this.tableLayoutPanel1.Controls.Add( this.lblStatusDescription, 1, 1 );
         this.tableLayoutPanel1.Controls.Add( this.btnRetry, 2, 2 );
         this.tableLayoutPanel1.Controls.Add( this.btnCancel, 3, 2 );
         this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 1 );
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // lblStatusDescription
         // 
         resources.ApplyResources( this.lblStatusDescription, "lblStatusDescription" );
         this.tableLayoutPanel1.SetColumnSpan( this.lblStatusDescription, 3 );
         this.lblStatusDescription.Name = "lblStatusDescription";
         // 
         // btnRetry
         // 
         resources.ApplyResources( this.btnRetry, "btnRetry" );
         this.btnRetry.Name = "btnRetry";
         this.btnRetry.UseVisualStyleBackColor = true;
         // 
         // btnCancel
         // 
         resources.ApplyResources( this.btnCancel, "btnCancel" );
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         // 
         // panel1
         // 
         this.panel1.Controls.Add( this.mWarningPictureBox );
         this.panel1.Controls.Add( this.mSpinner );
         resources.ApplyResources( this.panel1, "panel1" );
         this.panel1.Name = "panel1";
         // 
         // mWarningPictureBox
         // 
         resources.ApplyResources( this.mWarningPictureBox, "mWarningPictureBox" );
         this.mWarningPictureBox.Name = "mWarningPictureBox";
         this.mWarningPictureBox.TabStop = false;
         // 
         // mSpinner
         // 
         this.mSpinner.DitherOffset = 1;
         resources.ApplyResources( this.mSpinner, "mSpinner" );
         this.mSpinner.FrameWidth = 16;
         this.mSpinner.Image = global::PreAgentUpgradeChecker.Images.Misc_Spinner;
         this.mSpinner.Name = "mSpinner";
         this.mSpinner.NumFrames = 7;
         this.mSpinner.TimerInterval = 100;
         // 
         // mWorker
         // 
         this.mWorker.WorkerSupportsCancellation = true;
         // 
         // AgentUpgradeDlg
         // 
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.ControlBox = false;
         this.Controls.Add( this.tableLayoutPanel1 );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "AgentUpgradeDlg";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.TopMost = true;
         this.tableLayoutPanel1.ResumeLayout( false );
         this.tableLayoutPanel1.PerformLayout();
         this.panel1.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.mWarningPictureBox)).EndInit();
         this.ResumeLayout( false );

      }

      #endregion

      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.Label lblStatusDescription;
      private System.Windows.Forms.Button btnRetry;
      private System.Windows.Forms.Button btnCancel;
      private VpxClientCommon.ImageAnimator mSpinner;
      private System.ComponentModel.BackgroundWorker mWorker;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.PictureBox mWarningPictureBox;
   }
}
