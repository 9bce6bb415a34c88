namespace PreAgentUpgradeChecker.Wz {
   partial class WelcomePage {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
	 this.label1 = new System.Windows.Forms.Label();
	 this.welcomeTitle = new System.Windows.Forms.Label();
	 this.SuspendLayout();
	 // 
	 // label1
	 // 
	 this.label1.AutoSize = true;
	 this.label1.Font = new System.Drawing.Font("Tahoma", 9F);
	 this.label1.Location = new System.Drawing.Point(35, 85);
	 this.label1.Name = "label1";
	 this.label1.Size = new System.Drawing.Size(71, 14);
	 this.label1.TabIndex = 0;
	 this.label1.Text = "ghghfghfgh";
	 // 
	 // welcomeTitle
	 // 
	 this.welcomeTitle.AutoSize = true;
	 this.welcomeTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
	 this.welcomeTitle.ForeColor = System.Drawing.Color.Black;
	 this.welcomeTitle.Location = new System.Drawing.Point(35, 40);
	 this.welcomeTitle.Name = "welcomeTitle";
	 this.welcomeTitle.Size = new System.Drawing.Size(45, 17);
	 this.welcomeTitle.TabIndex = 1;
	 this.welcomeTitle.Text = "dfdfg";
	 // 
	 // WelcomePage
	 // 
	 this.Controls.Add(this.welcomeTitle);
	 this.Controls.Add(this.label1);
	 this.Name = "WelcomePage";
	 this.Size = new System.Drawing.Size(506, 350);
	 this.ResumeLayout(false);
	 this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label welcomeTitle;
   }
}
