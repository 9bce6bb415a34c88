/*
 * Shows a wizard page that lists hosts in a grid grouped by cluster and lets the user tick the
 * hosts to work on. Next is enabled only while at least one host is ticked. SetHostList turns the
 * host data into HostItem rows, groups them per cluster and binds them to the grid through a
 * filterable list. On the first activation, hosts that are not yet upgraded are ticked by default.
 * After that, tick-box edits, the header tick box and every activation update Next, and Selection
 * reads the ticked hosts back from the same filterable list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VMware.CustomControls.GridViewEx.Data;
using VMware.CustomControls.GridViewEx.Columns;
using VMware.CustomControls.GridViewEx.Controls;
using VMware.CustomControls.GridViewEx.Painters;
using PreAgentUpgradeChecker.Data;

namespace PreAgentUpgradeChecker.Wz {
    public class SelectHostsPage : BasePage
    {
        #region Private member variables
        private SortableBindingList<HostItem> mItemsBindingList = null;
        private FilterController controller = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label staticInfoPrompt;
        private System.Windows.Forms.BindingSource hostItemBindingSource;
        private System.Windows.Forms.Label staticNextPrompt;
        private SelectHostsGridView mHostsGridView;
        private GridViewExCheckBoxColumn mSelectedCol;
        private GridViewExTextImageColumn mNameCol;
        private GridViewExTextImageColumn mIpCol;
        private GridViewExTextImageColumn mClusterNameCol;
        private GridViewExTextImageColumn mHostVersionCol;
        private GridViewExLinkColumn mStatusCol;
        private GridViewExTextImageColumn mHostLastCheckedTimeCol;

        #region GroupDataSource member variables

        /// <summary>
        /// Holds one group per cluster, filled by SetHostList. It becomes the OriginalList of the
        /// filterable list, which is what Reset clears.
        /// </summary>
        private BindingGroupList<HostItem> hostItemBindingGroupList = new BindingGroupList<HostItem>();
        /// <summary>
        /// Becomes the grid's data source in SetHostList, replacing the designer's binding source.
        /// Selection and OnActivate enumerate it.
        /// </summary>
        private FilterableBindingList mFilterableHostItemBindingList = new FilterableBindingList();

        #endregion GroupDataSource member variables
        #endregion Private member variables

        #region Constructors & Destructors

        public SelectHostsPage()
        {
            this.InitializeComponent();

            this.mTocEntry = Strings.SelectToc;
            this.mTitle    = Strings.SelectTitle;
            this.mSubtitle = Strings.SelectSubtitle; 

            // A tick box edit marks the cell dirty before the value is committed, so the edit is
            // committed and the Next state rechecked here on each change.
            mHostsGridView.CurrentCellDirtyStateChanged += new EventHandler(HostList_CurrentCellDirtyStateChanged);
            mNameCol.DefaultImage = Images.Host;
            mSelectedCol.HeaderCheckBoxStateChanging += new System.EventHandler<VMware.CustomControls.GridViewEx.Columns.CheckBoxStateChangingEventArgs>(HostList_HeaderCheckBoxStateChanged);
            mStatusCol.LinkClicked += new EventHandler<GridViewExLinkClickedEventArgs>(mStatusCol_LinkClicked);
        }

        /// <summary>
        /// Opens the report page of the host whose status link was clicked. A row whose bound item
        /// is not a HostItem is ignored.
        /// </summary>
        void mStatusCol_LinkClicked(object sender, GridViewExLinkClickedEventArgs e)
        {
            HostItem item = mHostsGridView.Rows[e.LinkRowIndex].DataBoundItem as HostItem;
            if (item != null)
            {
                PrecheckController.ShowWebPage(item.ReportUrl);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructors & Destructors

        /// <summary>
        /// Handles the header tick box's changing event by reading the new state. Fully checked
        /// enables Next and fully unchecked disables it; any other state leaves Next as it was.
        /// </summary>
        private void HostList_HeaderCheckBoxStateChanged(object sender, VMware.CustomControls.GridViewEx.Columns.CheckBoxStateChangingEventArgs e)
        {
            if (e.NewState == System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal)
                mWizard.NextEnabled = true;
            else if (e.NewState == System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal)
                mWizard.NextEnabled = false;
        }

        #region Events

        private void HostList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing pushes the pending tick into HostItem.Selected, so Selection below sees
            // the new value rather than the old one.
            mHostsGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Both null and a zero-length array disable Next.
            if (Selection != null && Selection.Length > 0)
                mWizard.NextEnabled = true;
            else
                mWizard.NextEnabled = false;
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Groups are appended to the existing group list, one per run of equal cluster names. For
        /// example, clusters A, A, B give group A with two hosts when B is reached, and group B
        /// after the loop.
        /// </summary>
        public void SetHostList(IList<HostInfo> list)
        {
            // Group by cluster name.
            List<HostItem> interList = new List<HostItem>();
            foreach (HostInfo info in list)
            {
                interList.Add(new HostItem(info));
            }
            // List.Sort is not stable, so hosts in the same cluster may come out in any order.
            // Only the adjacency of equal cluster names matters for the loop below.
            interList.Sort(new HostClusterComparer());

            // "-1" marks that no host has been seen yet, so the first host starts a group instead
            // of closing an empty one.
            string lastClusterName = "-1";
            {
                SortableBindingList<HostItem> sortableBindingList = new SortableBindingList<HostItem>();
                foreach (HostItem item in interList)
                {
                    if (lastClusterName != item.ClusterName && lastClusterName != "-1")
                    {
                        // A copy is passed because the buffer is cleared and reused for the next
                        // cluster. With an empty host list, the group added after the loop is
                        // empty and named "-1".
                        this.hostItemBindingGroupList.AddBindingGroup(new BindingGroup<HostItem>(new SortableBindingList<HostItem>(sortableBindingList), lastClusterName));
                        sortableBindingList.Clear();
                    }
                    sortableBindingList.Add(item);
                    lastClusterName = item.ClusterName;
                }
                this.hostItemBindingGroupList.AddBindingGroup(new BindingGroup<HostItem>(new SortableBindingList<HostItem>(sortableBindingList), lastClusterName));
                this.mFilterableHostItemBindingList.OriginalList = this.hostItemBindingGroupList;

                {
                    StringPropertyFilter spf = new StringPropertyFilter();
                    this.mFilterableHostItemBindingList.Filter = spf;


                    mHostsGridView.DataSource = this.mFilterableHostItemBindingList;

                    // Filtering applies to the name and status columns only, through the same
                    // filter object set on the list above.
                    controller = new FilterController(mHostsGridView, spf);
                    controller.FilterVisible = true;
                    controller.SelectColumnsForFiltering(
                        mNameCol,
                        mStatusCol
                        );
                    mHostsGridView.Sort(this.mStatusCol, ListSortDirection.Descending);
                }
            }
        }

        /// <summary>
        /// Builds a new array on each read by walking every host item. In this code the result is
        /// never null, only possibly empty.
        /// </summary>
        public HostInfo[] Selection
        {
            get
            {
                List<HostInfo> selectedHostItems = new List<HostInfo>();
                // Group header rows are skipped, so only HostItem rows are counted. Ticked hosts
                // hidden by the filter are included, since this enumerator covers them.
                IEnumerator items = mFilterableHostItemBindingList.GetEnumeratorForAllItemsWithoutGroupHeaders();
                while (items.MoveNext())
                {
                    HostItem item = items.Current as HostItem;
                    if ((item != null) && item.Selected)
                        selectedHostItems.Add(item.mHostInfo);
                }
                return selectedHostItems.ToArray();
            }
        }

        public void Reset()
        {
            this.mFilterableHostItemBindingList.OriginalList.Clear();
        }

        #endregion Methods

        #region WIZARD EVENT OVERRIDES

        /// <summary>
        /// Makes sure the default ticks are applied once, so choices the user made are kept on
        /// later visits to the page.
        /// </summary>
        private bool mFirstActive = true;
        /// <summary>
        /// Called when this wizard page becomes active.
        /// NOTE: if you handle this method, be sure to call:
        /// base.OnActivate();
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            if (mFirstActive)
            {
                mFirstActive = false;
                IEnumerator items =  this.mFilterableHostItemBindingList.GetEnumeratorForAllItemsWithoutGroupHeaders();
                while (items.MoveNext())
                {
                    HostItem item = items.Current as HostItem;
                    // Hosts whose status is Upgraded are left as they were; every other host is
                    // ticked.
                    if ((item != null) && (item.mHostInfo.Status != HostStatus.Upgraded))
                        item.Selected = true;                
                }

                if (mItemsBindingList != null)
                    mItemsBindingList.ResetBindings();

                // The sort is repeated so the grid reflects the ticks just set in code.
                mHostsGridView.Sort(this.mStatusCol, ListSortDirection.Descending);
            }
            // Next is set on every visit because changing Selected in code does not raise the
            // grid's dirty-state event.
            if (Selection != null && Selection.Length > 0)
            {
                mWizard.NextEnabled = true;
            }
            else
            {
                mWizard.NextEnabled = false;
            }
        }

        #endregion WIZARD EVENT OVERRIDES

        #region ColExpansion

        /// <summary>
        /// A double-click on a group header flips the selection of each following row up to the
        /// next header or the last row. For example, with headers at rows 0 and 3, rows 1 and 2
        /// flip and the loop stops at row 3. Double-clicks on non-header rows do nothing here.
        /// </summary>
        private void mHostsGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (mHostsGridView.IsCellGroupHeaderCell(e.RowIndex) == false) return;

            if ((e.RowIndex + 1) < mHostsGridView.Rows.Count)
            {                
                DataGridViewRow r = mHostsGridView.Rows[e.RowIndex + 1];
                while (mHostsGridView.IsCellGroupHeaderCell(r.Index) == false && (r.Index < mHostsGridView.Rows.Count))
                {
                    r.Selected = !r.Selected;
                    // Stops at the last row so that Rows is never indexed past its end.
                    if ((r.Index + 1) >= mHostsGridView.Rows.Count) break;
                    r = mHostsGridView.Rows[r.Index + 1];
                }
            }
        }

        #endregion ColExpansion

        #region Component Designer generated code

        /// <summary>
        /// Columns read HostItem properties through DataPropertyName. The tick-box column is bound
        /// to Selected and is not sortable, and every other column is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectHostsPage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.staticInfoPrompt = new System.Windows.Forms.Label();
            this.mHostsGridView = new SelectHostsGridView();
            this.hostItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.staticNextPrompt = new System.Windows.Forms.Label();
            this.mSelectedCol = new GridViewExCheckBoxColumn();
            this.mNameCol = new GridViewExTextImageColumn();
            this.mIpCol = new GridViewExTextImageColumn();
            this.mClusterNameCol = new GridViewExTextImageColumn();
            this.mHostVersionCol = new GridViewExTextImageColumn();
            this.mStatusCol = new GridViewExLinkColumn();
            this.mHostLastCheckedTimeCol = new GridViewExTextImageColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHostsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItemBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.staticInfoPrompt, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mHostsGridView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.staticNextPrompt, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // staticInfoPrompt
            // 
            resources.ApplyResources(this.staticInfoPrompt, "staticInfoPrompt");
            this.staticInfoPrompt.MinimumSize = new System.Drawing.Size(0, 23);
            this.staticInfoPrompt.Name = "staticInfoPrompt";
            // 
            // mHostsGridView
            // 
            this.mHostsGridView.AllowUserToAddRows = false;
            this.mHostsGridView.AllowUserToDeleteRows = false;
            this.mHostsGridView.AllowUserToResizeRows = false;
            this.mHostsGridView.AutoGenerateColumns = false;
            this.mHostsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mHostsGridView.BackgroundColor = System.Drawing.Color.White;
            this.mHostsGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mHostsGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mHostsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.mHostsGridView, "mHostsGridView");
            this.mHostsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mSelectedCol,
            this.mNameCol,
            this.mIpCol,
            this.mClusterNameCol,
            this.mHostVersionCol,
            this.mStatusCol,
            this.mHostLastCheckedTimeCol});
            this.mHostsGridView.DataSource = this.hostItemBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mHostsGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.mHostsGridView.EnableGroupCollapsing = true;
            this.mHostsGridView.Name = "mHostsGridView";
            this.mHostsGridView.RowBackgroundColorActive = System.Drawing.SystemColors.Window;
            this.mHostsGridView.RowBackgroundColorDisabled = System.Drawing.SystemColors.Control;
            this.mHostsGridView.RowBackgroundColorInactive = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mHostsGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.mHostsGridView.RowHeadersVisible = false;
            this.mHostsGridView.RowSelectedBorderColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
            this.mHostsGridView.RowSelectedBorderColorInactive = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(134)))), ((int)(((byte)(183)))));
            this.mHostsGridView.RowTemplate.Height = 17;
            this.mHostsGridView.SelectedCellBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.mHostsGridView.SelectedRowBackgroundColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mHostsGridView.SelectedRowBackgroundColorInactive = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(247)))));
            this.mHostsGridView.SortColumnBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.mHostsGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mHostsGridView_CellMouseDoubleClick);
            // 
            // hostItemBindingSource
            // 
            this.hostItemBindingSource.DataSource = typeof(PreAgentUpgradeChecker.Data.HostItem);
            // 
            // staticNextPrompt
            // 
            resources.ApplyResources(this.staticNextPrompt, "staticNextPrompt");
            this.staticNextPrompt.Name = "staticNextPrompt";
            // 
            // mSelectedCol
            // 
            this.mSelectedCol.DataPropertyName = "Selected";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = false;
            this.mSelectedCol.DefaultCellStyle = dataGridViewCellStyle4;
            this.mSelectedCol.FillWeight = 17.11146F;
            resources.ApplyResources(this.mSelectedCol, "mSelectedCol");
            this.mSelectedCol.Name = "mSelectedCol";
            this.mSelectedCol.Sortable = false;
            // 
            // mNameCol
            // 
            this.mNameCol.DataPropertyName = "Name";
            this.mNameCol.FillWeight = 79.99609F;
            resources.ApplyResources(this.mNameCol, "mNameCol");
            this.mNameCol.ImagePosition = default(PaintPosition);
            this.mNameCol.Name = "mNameCol";
            this.mNameCol.ReadOnly = true;
            this.mNameCol.TextPosition = default(PaintPosition);
            // 
            // mIpCol
            // 
            this.mIpCol.DataPropertyName = "Ip";
            resources.ApplyResources(this.mIpCol, "mIpCol");
            this.mIpCol.ImagePosition = default(PaintPosition);
            this.mIpCol.Name = "mIpCol";
            this.mIpCol.ReadOnly = true;
            this.mIpCol.TextPosition = default(PaintPosition);
            // 
            // mClusterNameCol
            // 
            this.mClusterNameCol.DataPropertyName = "ClusterName";
            resources.ApplyResources(this.mClusterNameCol, "mClusterNameCol");
            this.mClusterNameCol.ImagePosition = default(PaintPosition);
            this.mClusterNameCol.Name = "mClusterNameCol";
            this.mClusterNameCol.ReadOnly = true;
            this.mClusterNameCol.TextPosition = default(PaintPosition);
            // 
            // mHostVersionCol
            // 
            this.mHostVersionCol.DataPropertyName = "HostVersion";
            this.mHostVersionCol.FillWeight = 79.99609F;
            resources.ApplyResources(this.mHostVersionCol, "mHostVersionCol");
            this.mHostVersionCol.ImagePosition = default(PaintPosition);
            this.mHostVersionCol.Name = "mHostVersionCol";
            this.mHostVersionCol.ReadOnly = true;
            this.mHostVersionCol.TextPosition = default(PaintPosition);
            // 
            // mStatusCol
            // 
            this.mStatusCol.DataPropertyName = "Status";
            this.mStatusCol.FillWeight = 79.99609F;
            resources.ApplyResources(this.mStatusCol, "mStatusCol");
            this.mStatusCol.ImagePosition = default(PaintPosition);
            this.mStatusCol.LinkColor = System.Drawing.Color.Blue;
            this.mStatusCol.LinksPosition = default(PaintPosition);
            this.mStatusCol.Name = "mStatusCol";
            this.mStatusCol.ReadOnly = true;
            // 
            // mHostLastCheckedTimeCol
            // 
            this.mHostLastCheckedTimeCol.DataPropertyName = "HostLastCheckedTimeString";
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHostLastCheckedTimeCol.DefaultCellStyle = dataGridViewCellStyle5;
            this.mHostLastCheckedTimeCol.FillWeight = 79.99609F;
            resources.ApplyResources(this.mHostLastCheckedTimeCol, "mHostLastCheckedTimeCol");
            this.mHostLastCheckedTimeCol.ImagePosition = default(PaintPosition);
            this.mHostLastCheckedTimeCol.Name = "mHostLastCheckedTimeCol";
            this.mHostLastCheckedTimeCol.ReadOnly = true;
            this.mHostLastCheckedTimeCol.TextPosition = default(PaintPosition);
            // 
            // SelectHostsPage
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SelectHostsPage";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHostsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItemBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Nested type: HostClusterComparer

        /// <summary>
        /// Compares cluster names with string.CompareTo, which is culture-sensitive. Equal names
        /// compare as 0, so they end up adjacent for the grouping loop in SetHostList.
        /// </summary>
        public class HostClusterComparer : IComparer<HostItem>
        {
            #region Methods

            public int Compare(HostItem x, HostItem y)
            {
                return x.ClusterName.CompareTo(y.ClusterName);
            }

            #endregion Methods
        }

        #endregion Nested type: HostClusterComparer

        
    }
}
