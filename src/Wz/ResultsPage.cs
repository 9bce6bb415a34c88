/*
 * Shows the result of a host check as a read-only grid with one row per host and a summary label
 * under it. SetHostList wraps each HostInfo in a HostItem, binds the list to the grid and sorts it
 * by status. It also counts the hosts that are not healthy and writes that count into the label.
 * Clicking a status link opens that host's report. The report button's click event and enabled
 * state are passed through to callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PreAgentUpgradeChecker.Data;
using VMware.CustomControls.GridViewEx.Data;

namespace PreAgentUpgradeChecker.Wz
{
   public partial class ResultsPage : BasePage
   {
      /// <summary>
      /// Replaced by a new list on each SetHostList call, and null until the first call.
      /// </summary>
      private SortableBindingList<HostItem> mHostItems;

      public ResultsPage()
      {
         InitializeComponent();
         mTocEntry = Strings.PreCheckToc;
         mTitle = Strings.PreCheckTitle;
         mSubtitle = Strings.PreCheckSubtitle;
         nameColumn.DefaultImage = Images.Host;
         statusColumn.LinkClicked += statusColumn_LinkClicked;
      }

      private void statusColumn_LinkClicked(object sender, VMware.CustomControls.GridViewEx.Columns.GridViewExLinkClickedEventArgs e)
      {
         // The host is read from the clicked row's bound item, so the right host is found even
         // after the grid has been sorted.
         HostItem host = mHostResultsGridView.Rows[e.LinkRowIndex].DataBoundItem as HostItem;

         if (host != null)
         {
            PrecheckController.ShowWebPage(host.ReportUrl);
         }
      }


      public void SetHostList(IList<HostInfo> list)
      {
         // A new binding source is attached below, which takes the place of the designer's
         // hostItemBindingSource as the grid's data source.
         mHostItems = new SortableBindingList<HostItem>();

         int error_hosts = 0;

         foreach (HostInfo info in list)
         {
            mHostItems.Add(new HostItem(info));
            // Any status other than Healthy counts: five hosts with two unhealthy ones put 2 into
            // the error label.
            if (info.Status != HostStatus.Healthy) ++error_hosts;
         }

         BindingSource bSource = new BindingSource();
         bSource.DataSource = mHostItems;
         mHostResultsGridView.DataSource = bSource;

         // Sorting must come after binding, because the grid sorts the rows of its current data
         // source.
         mHostResultsGridView.Sort(statusColumn, System.ComponentModel.ListSortDirection.Descending);

         // An empty list leaves the count at 0, so it shows the no-error text.
         if (error_hosts > 0)
         {
            mResultStatusLabel.Text = string.Format(Strings.ResultsPage_HostErrorLabel, error_hosts);
         }
         else
         {
            mResultStatusLabel.Text = Strings.ResultsPage_HostNoErrorLabel;
         }
      }

      public event EventHandler DetailsLinkClicked
      {
         // Handlers are attached straight to the button, so the sender they receive is the button.
         add { staticViewReportBtn.Click += value; }
         remove { staticViewReportBtn.Click -= value; }
      }

      public bool DetailsLinkEnabled
      {
         get { return staticViewReportBtn.Enabled; }
         set { staticViewReportBtn.Enabled = value; }
      }
   }
}
