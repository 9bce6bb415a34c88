/*
 * Extends the grid so that a left-button press on a tick-box cell, while more than one row is
 * selected, sets the Selected flag of every other selected host row to the opposite of the clicked
 * cell's current value. Group header rows and rows not bound to a HostItem are skipped.
 * Double-clicks run with group collapsing switched off.
 */
using System;
using System.Windows.Forms;
using VMware.CustomControls.GridViewEx.Columns;
using PreAgentUpgradeChecker.Data;

namespace PreAgentUpgradeChecker.Wz
{
    public class SelectHostsGridView : VMware.CustomControls.GridViewEx.GridViewEx
    {
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {   
            // Collapsing is off only while the base handler runs, and is then set back to true
            // whatever its earlier value.
            this.EnableGroupCollapsing = false;
            base.OnMouseDoubleClick(e);
            this.EnableGroupCollapsing = true;
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Left)
            {
                DataGridViewSelectedRowCollection sr = this.SelectedRows;
                DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
                if (cell is GridViewExCheckBoxCell && this.SelectedRows.Count > 1)
                {
                    // The value is read before the base handler runs. The other rows are set to
                    // its inverse so that they end up matching the clicked cell once it toggles.
                    bool selected = (bool)cell.Value;
                    foreach (DataGridViewRow row in sr)
                    {
                        if (row.Index != e.RowIndex && !this.IsCellGroupHeaderCell(row.Index))
                        {
                            HostItem dataObject = row.DataBoundItem as HostItem;
                            if (dataObject != null)
                                dataObject.Selected = !selected;
                        }
                    }
                }
            }
            base.OnCellMouseDown(e);
        }
    }
}
