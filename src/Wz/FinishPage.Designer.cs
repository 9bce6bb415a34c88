namespace PreAgentUpgradeChecker.Wz
{
   partial class FinishPage
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.finishPageTitle = new System.Windows.Forms.Label();
         this.finishPageText = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // finishPageTitle
         // 
         this.finishPageTitle.AutoSize = true;
         this.finishPageTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.finishPageTitle.Location = new System.Drawing.Point(24, 68);
         this.finishPageTitle.Name = "finishPageTitle";
         this.finishPageTitle.Size = new System.Drawing.Size(57, 17);
         this.finishPageTitle.TabIndex = 0;
         this.finishPageTitle.Text = "sdfsdfs";
         // 
         // finishPageText
         // 
         this.finishPageText.AutoSize = true;
         this.finishPageText.Font = new System.Drawing.Font("Tahoma", 9F);
         this.finishPageText.Location = new System.Drawing.Point(25, 109);
         this.finishPageText.Name = "finishPageText";
         this.finishPageText.Size = new System.Drawing.Size(34, 14);
         this.finishPageText.TabIndex = 1;
         this.finishPageText.Text = "dfsfg";
         // 
         // FinishPage
         // 
         this.Controls.Add(this.finishPageText);
         this.Controls.Add(this.finishPageTitle);
         this.Name = "FinishPage";
         this.Size = new System.Drawing.Size(486, 397);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Label finishPageTitle;
      private System.Windows.Forms.Label finishPageText;

      /// <summary>
      /// To set the Final page text when return from previous page
      /// after all the processings
      /// </summary>
      public string FinishPageText
      {
         set
         {
            this.finishPageText.Text = value;
         }
      }


   }
}
