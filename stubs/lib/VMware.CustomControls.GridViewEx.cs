// Stand-in for the maker's grid library (grid, columns, filter box), which no registry serves:
// a DataGridView with group header rows, a header tick box, link and image columns, and a
// filter box, written from their callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using VMware.CustomControls.GridViewEx.Data;

namespace VMware.CustomControls.GridViewEx.Painters
{
   public enum PaintPosition { Left, Right }
}

namespace VMware.CustomControls.GridViewEx
{
   public class GridViewEx : DataGridView
   {
      public bool EnableGroupCollapsing { get; set; }
      public Color RowBackgroundColorActive { get; set; }
      public Color RowBackgroundColorDisabled { get; set; }
      public Color RowBackgroundColorInactive { get; set; }
      public Color RowSelectedBorderColorActive { get; set; }
      public Color RowSelectedBorderColorInactive { get; set; }
      public Color SelectedCellBorderColor { get; set; }
      public Color SelectedRowBackgroundColorActive { get; set; }
      public Color SelectedRowBackgroundColorInactive { get; set; }
      public Color SortColumnBackgroundColor { get; set; }

      public GridViewEx()
      {
         SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      }

      public bool IsCellGroupHeaderCell( int rowIndex )
      {
         return rowIndex >= 0 && rowIndex < Rows.Count && Rows[rowIndex].DataBoundItem is IBindingGroup;
      }

      /// <summary>
      /// A tick raises the dirty-state event before its edit is committed, as .NET's grid does and
      /// Mono's does not; the edit is committed when the cell is left, or by a handler of the event.
      /// </summary>
      protected override void OnCellMouseUp( DataGridViewCellMouseEventArgs e )
      {
         base.OnCellMouseUp( e );
         if ( e.RowIndex < 0 || e.ColumnIndex < 0 || IsCellGroupHeaderCell( e.RowIndex ) ||
              !( this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell ) ) {
            return;
         }
         OnCurrentCellDirtyStateChanged( EventArgs.Empty );
         Invalidate();
      }

      /// <summary>
      /// Mono changes the selection before it raises a cell's mouse-down, .NET after: here too the
      /// cell's mouse-down comes first, so it sees the rows selected before the click.
      /// </summary>
      protected override void OnMouseDown( MouseEventArgs e )
      {
         HitTestInfo hit = HitTest( e.X, e.Y );
         if ( hit.Type == DataGridViewHitTestType.Cell ) {
            OnCellMouseDown( new DataGridViewCellMouseEventArgs( hit.ColumnIndex, hit.RowIndex, e.X, e.Y, e ) );
         }
         base.OnMouseDown( e );
      }

      /// <summary>
      /// A header row is drawn as one band with the group's name and its fold mark.
      /// </summary>
      protected override void OnRowPrePaint( DataGridViewRowPrePaintEventArgs e )
      {
         IBindingGroup group = Rows[e.RowIndex].DataBoundItem as IBindingGroup;
         if ( group == null ) {
            base.OnRowPrePaint( e );
            return;
         }
         Rectangle band = e.RowBounds;
         e.Graphics.FillRectangle( SystemBrushes.Control, band );
         string text = ( group.Collapsed ? "+ " : "- " ) + group.Name;
         using ( Font bold = new Font( Font, FontStyle.Bold ) ) {
            TextRenderer.DrawText( e.Graphics, text, bold, band, ForeColor,
                                   TextFormatFlags.VerticalCenter | TextFormatFlags.Left );
         }
         e.Handled = true;
      }

      protected override void OnMouseDoubleClick( MouseEventArgs e )
      {
         int row = HitTest( e.X, e.Y ).RowIndex;
         FilterableBindingList list = DataSource as FilterableBindingList;
         if ( EnableGroupCollapsing && list != null && IsCellGroupHeaderCell( row ) ) {
            IBindingGroup group = (IBindingGroup)Rows[row].DataBoundItem;
            group.Collapsed = !group.Collapsed;
            list.Refresh();
         }
         base.OnMouseDoubleClick( e );
      }
   }
}

namespace VMware.CustomControls.GridViewEx.Columns
{
   using VMware.CustomControls.GridViewEx.Painters;
   using Grid = VMware.CustomControls.GridViewEx.GridViewEx;

   public class CheckBoxStateChangingEventArgs : EventArgs
   {
      public CheckBoxState NewState { get; set; }
   }

   public class GridViewExCheckBoxCell : DataGridViewCheckBoxCell
   {
   }

   /// <summary>
   /// A tick box column with a tick box in its header that ticks or clears every row.
   /// </summary>
   public class GridViewExCheckBoxColumn : DataGridViewCheckBoxColumn
   {
      public event EventHandler<CheckBoxStateChangingEventArgs> HeaderCheckBoxStateChanging;

      public GridViewExCheckBoxColumn()
      {
         CellTemplate = new GridViewExCheckBoxCell();
      }

      public bool Sortable
      {
         get { return SortMode != DataGridViewColumnSortMode.NotSortable; }
         set { SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable; }
      }

      protected override void OnDataGridViewChanged()
      {
         base.OnDataGridViewChanged();
         if ( DataGridView != null ) {
            DataGridView.CellPainting += OnCellPainting;
            DataGridView.ColumnHeaderMouseClick += OnHeaderClick;
         }
      }

      private bool AllTicked()
      {
         bool any = false;
         foreach ( DataGridViewRow row in DataGridView.Rows ) {
            if ( !( (Grid)DataGridView ).IsCellGroupHeaderCell( row.Index ) ) {
               any = true;
               if ( !true.Equals( row.Cells[Index].Value ) ) {
                  return false;
               }
            }
         }
         return any;
      }

      private void OnCellPainting( object sender, DataGridViewCellPaintingEventArgs e )
      {
         if ( e.RowIndex == -1 && e.ColumnIndex == Index ) {
            e.PaintBackground( e.ClipBounds, false );
            Rectangle box = new Rectangle( e.CellBounds.X + ( e.CellBounds.Width - 13 ) / 2,
                                           e.CellBounds.Y + ( e.CellBounds.Height - 13 ) / 2, 13, 13 );
            ControlPaint.DrawCheckBox( e.Graphics, box, AllTicked() ? ButtonState.Checked : ButtonState.Normal );
            e.Handled = true;
         }
      }

      private void OnHeaderClick( object sender, DataGridViewCellMouseEventArgs e )
      {
         if ( e.ColumnIndex != Index ) {
            return;
         }
         bool tick = !AllTicked();
         DataGridView.EndEdit();
         foreach ( DataGridViewRow row in DataGridView.Rows ) {
            object item = row.DataBoundItem;
            if ( item != null && !( (Grid)DataGridView ).IsCellGroupHeaderCell( row.Index ) ) {
               TypeDescriptor.GetProperties( item )[DataPropertyName].SetValue( item, tick );
            }
         }
         if ( HeaderCheckBoxStateChanging != null ) {
            CheckBoxStateChangingEventArgs args = new CheckBoxStateChangingEventArgs();
            args.NewState = tick ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            HeaderCheckBoxStateChanging( this, args );
         }
         DataGridView.Invalidate();
      }
   }

   /// <summary>
   /// A text cell with the column's image drawn before the text.
   /// </summary>
   public class GridViewExTextImageCell : DataGridViewTextBoxCell
   {
      protected override void Paint( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                     DataGridViewElementStates cellState, object value, object formattedValue,
                                     string errorText, DataGridViewCellStyle cellStyle,
                                     DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts )
      {
         Image image = ( (GridViewExTextImageColumn)OwningColumn ).DefaultImage;
         if ( image == null ) {
            base.Paint( graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                        cellStyle, advancedBorderStyle, paintParts );
            return;
         }
         base.Paint( graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                     cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground );
         int size = Math.Min( 16, cellBounds.Height - 2 );
         graphics.DrawImage( image, cellBounds.X + 2, cellBounds.Y + ( cellBounds.Height - size ) / 2, size, size );
         Rectangle text = new Rectangle( cellBounds.X + size + 4, cellBounds.Y, cellBounds.Width - size - 4, cellBounds.Height );
         bool selected = ( cellState & DataGridViewElementStates.Selected ) != 0;
         TextRenderer.DrawText( graphics, formattedValue as string, cellStyle.Font, text,
                                selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor,
                                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
      }
   }

   public class GridViewExTextImageColumn : DataGridViewTextBoxColumn
   {
      public GridViewExTextImageColumn()
      {
         CellTemplate = new GridViewExTextImageCell();
      }

      public Image DefaultImage { get; set; }
      public PaintPosition ImagePosition { get; set; }
      public PaintPosition TextPosition { get; set; }
   }

   public class GridViewExLinkClickedEventArgs : EventArgs
   {
      public GridViewExLinkClickedEventArgs( int row )
      {
         LinkRowIndex = row;
      }

      public int LinkRowIndex { get; private set; }
   }

   /// <summary>
   /// A text cell whose text, when not blank, is drawn as a link.
   /// </summary>
   public class GridViewExLinkCell : DataGridViewTextBoxCell
   {
      protected override void Paint( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                     DataGridViewElementStates cellState, object value, object formattedValue,
                                     string errorText, DataGridViewCellStyle cellStyle,
                                     DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts )
      {
         base.Paint( graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                     cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground );
         using ( Font font = new Font( cellStyle.Font, FontStyle.Underline ) ) {
            TextRenderer.DrawText( graphics, formattedValue as string, font, cellBounds,
                                   ( (GridViewExLinkColumn)OwningColumn ).LinkColor,
                                   TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
         }
      }
   }

   public class GridViewExLinkColumn : DataGridViewTextBoxColumn
   {
      public event EventHandler<GridViewExLinkClickedEventArgs> LinkClicked;

      public GridViewExLinkColumn()
      {
         CellTemplate = new GridViewExLinkCell();
      }

      public Color LinkColor { get; set; }
      public PaintPosition ImagePosition { get; set; }
      public PaintPosition LinksPosition { get; set; }

      protected override void OnDataGridViewChanged()
      {
         base.OnDataGridViewChanged();
         if ( DataGridView != null ) {
            DataGridView.CellMouseClick += OnCellMouseClick;
         }
      }

      private void OnCellMouseClick( object sender, DataGridViewCellMouseEventArgs e )
      {
         if ( e.ColumnIndex == Index && e.RowIndex >= 0 && LinkClicked != null &&
              !string.IsNullOrEmpty( ( DataGridView[e.ColumnIndex, e.RowIndex].Value as string ?? "" ).Trim() ) ) {
            LinkClicked( this, new GridViewExLinkClickedEventArgs( e.RowIndex ) );
         }
      }
   }
}

namespace VMware.CustomControls.GridViewEx.Controls
{
   /// <summary>
   /// Shows a filter box above the grid; what is typed filters the rows on the chosen columns.
   /// </summary>
   public class FilterController
   {
      private DataGridView mGrid;
      private StringPropertyFilter mFilter;
      private TextBox mBox = new TextBox();
      private Panel mPanel;

      public FilterController( DataGridView grid, StringPropertyFilter filter )
      {
         mGrid = grid;
         mFilter = filter;
         mBox.Name = "filterBox";
         mBox.Dock = DockStyle.Top;
         mBox.TextChanged += delegate { mFilter.FilterText = mBox.Text; };
      }

      /// <summary>
      /// The grid is put in a panel, in its own place, with the filter box above it.
      /// </summary>
      public bool FilterVisible
      {
         get { return mPanel != null && mBox.Visible; }
         set
         {
            if ( value && mPanel == null ) {
               Control parent = mGrid.Parent;
               mPanel = new Panel();
               mPanel.Size = new Size( mGrid.Width, mGrid.Height + mBox.Height );
               mPanel.Dock = DockStyle.Fill;
               TableLayoutPanel table = parent as TableLayoutPanel;
               TableLayoutPanelCellPosition cell = table == null ? default( TableLayoutPanelCellPosition ) : table.GetCellPosition( mGrid );
               parent.Controls.Remove( mGrid );
               mGrid.Dock = DockStyle.Fill;
               mPanel.Controls.Add( mGrid );
               mPanel.Controls.Add( mBox );
               if ( table != null ) {
                  table.Controls.Add( mPanel, cell.Column, cell.Row );
               }
               else {
                  parent.Controls.Add( mPanel );
               }
            }
            mBox.Visible = value;
         }
      }

      public void SelectColumnsForFiltering( params DataGridViewColumn[] columns )
      {
         mFilter.PropertyNames.Clear();
         foreach ( DataGridViewColumn column in columns ) {
            mFilter.PropertyNames.Add( column.DataPropertyName );
         }
      }
   }
}
