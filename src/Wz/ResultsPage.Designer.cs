using VMware.CustomControls.GridViewEx.Painters;

namespace PreAgentUpgradeChecker.Wz
{
   partial class ResultsPage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private VMware.CustomControls.GridViewEx.GridViewEx mHostResultsGridView;
      private System.Windows.Forms.BindingSource hostItemBindingSource;
      private System.Windows.Forms.Label mResultStatusLabel;
      private System.Windows.Forms.Button staticViewReportBtn;
      private VMware.CustomControls.GridViewEx.Columns.GridViewExTextImageColumn nameColumn;
      private VMware.CustomControls.GridViewEx.Columns.GridViewExLinkColumn statusColumn;
      private VMware.CustomControls.GridViewEx.Columns.GridViewExTextImageColumn timeColumn;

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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPage));
         System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.mHostResultsGridView = new VMware.CustomControls.GridViewEx.GridViewEx();
         this.nameColumn = new VMware.CustomControls.GridViewEx.Columns.GridViewExTextImageColumn();
         this.statusColumn = new VMware.CustomControls.GridViewEx.Columns.GridViewExLinkColumn();
         this.timeColumn = new VMware.CustomControls.GridViewEx.Columns.GridViewExTextImageColumn();
         this.hostItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.mResultStatusLabel = new System.Windows.Forms.Label();
         this.staticViewReportBtn = new System.Windows.Forms.Button();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mHostResultsGridView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.hostItemBindingSource)).BeginInit();
         this.SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.mHostResultsGridView, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.mResultStatusLabel, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.staticViewReportBtn, 0, 2);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // mHostResultsGridView
         // 
         this.mHostResultsGridView.AllowUserToAddRows = false;
         this.mHostResultsGridView.AllowUserToDeleteRows = false;
         this.mHostResultsGridView.AllowUserToResizeRows = false;
         this.mHostResultsGridView.AutoGenerateColumns = false;
         this.mHostResultsGridView.BackgroundColor = System.Drawing.Color.White;
         this.mHostResultsGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.mHostResultsGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
         headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         headerCellStyle.BackColor = System.Drawing.Color.Transparent;
         headerCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
         headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.mHostResultsGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
         resources.ApplyResources(this.mHostResultsGridView, "mHostResultsGridView");
         this.mHostResultsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.statusColumn,
            this.timeColumn});
         this.tableLayoutPanel1.SetColumnSpan(this.mHostResultsGridView, 2);
         this.mHostResultsGridView.DataSource = this.hostItemBindingSource;
         defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
         defaultCellStyle.Font = new System.Drawing.Font("Arial", 8F);
         defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
         defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.mHostResultsGridView.DefaultCellStyle = defaultCellStyle;
         this.mHostResultsGridView.Name = "mHostResultsGridView";
         this.mHostResultsGridView.ReadOnly = true;
         this.mHostResultsGridView.RowBackgroundColorActive = System.Drawing.SystemColors.Window;
         this.mHostResultsGridView.RowBackgroundColorDisabled = System.Drawing.SystemColors.Control;
         this.mHostResultsGridView.RowBackgroundColorInactive = System.Drawing.SystemColors.Window;
         this.mHostResultsGridView.RowHeadersVisible = false;
         this.mHostResultsGridView.RowSelectedBorderColorActive = System.Drawing.Color.FromArgb(70, 130, 180);
         this.mHostResultsGridView.RowSelectedBorderColorInactive = System.Drawing.Color.FromArgb(76, 134, 183);
         this.mHostResultsGridView.RowTemplate.Height = 17;
         this.mHostResultsGridView.SelectedCellBorderColor = System.Drawing.Color.FromArgb(0, 0, 255);
         this.mHostResultsGridView.SelectedRowBackgroundColorActive = System.Drawing.Color.FromArgb(176, 196, 222);
         this.mHostResultsGridView.SelectedRowBackgroundColorInactive = System.Drawing.Color.FromArgb(235, 240, 247);
         this.mHostResultsGridView.SortColumnBackgroundColor = System.Drawing.Color.FromArgb(245, 245, 245);
         // 
         // nameColumn
         // 
         this.nameColumn.DataPropertyName = "Name";
         resources.ApplyResources(this.nameColumn, "nameColumn");
         this.nameColumn.ImagePosition = default(PaintPosition);
         this.nameColumn.Name = "nameColumn";
         this.nameColumn.ReadOnly = true;
         this.nameColumn.TextPosition = default(PaintPosition);
         // 
         // statusColumn
         // 
         this.statusColumn.DataPropertyName = "Status";
         resources.ApplyResources(this.statusColumn, "statusColumn");
         this.statusColumn.ImagePosition = default(PaintPosition);
         this.statusColumn.LinkColor = System.Drawing.Color.Blue;
         this.statusColumn.LinksPosition = default(PaintPosition);
         this.statusColumn.Name = "statusColumn";
         this.statusColumn.ReadOnly = true;
         // 
         // timeColumn
         // 
         this.timeColumn.DataPropertyName = "HostLastCheckedTimeString";
         resources.ApplyResources(this.timeColumn, "timeColumn");
         this.timeColumn.ImagePosition = default(PaintPosition);
         this.timeColumn.Name = "timeColumn";
         this.timeColumn.ReadOnly = true;
         this.timeColumn.TextPosition = default(PaintPosition);
         // 
         // hostItemBindingSource
         // 
         this.hostItemBindingSource.DataSource = typeof(PreAgentUpgradeChecker.Data.HostItem);
         // 
         // mResultStatusLabel
         // 
         resources.ApplyResources(this.mResultStatusLabel, "mResultStatusLabel");
         this.tableLayoutPanel1.SetColumnSpan(this.mResultStatusLabel, 2);
         this.mResultStatusLabel.Name = "mResultStatusLabel";
         // 
         // staticViewReportBtn
         // 
         this.tableLayoutPanel1.SetColumnSpan(this.staticViewReportBtn, 2);
         resources.ApplyResources(this.staticViewReportBtn, "staticViewReportBtn");
         this.staticViewReportBtn.Name = "staticViewReportBtn";
         this.staticViewReportBtn.UseVisualStyleBackColor = true;
         // 
         // ResultsPage
         // 
         this.Controls.Add(this.tableLayoutPanel1);
         this.Name = "ResultsPage";
         resources.ApplyResources(this, "$this");
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mHostResultsGridView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.hostItemBindingSource)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
