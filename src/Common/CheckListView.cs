using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Common
{
    /// <summary>
    /// A details ListView whose first column holds a check box per row and one in its header. Clicking the
    /// header check box checks or unchecks every row; clicking another column sorts by it when
    /// AllowManualSorting is set, a second click reversing the order.
    /// </summary>
    public class CheckListView : ListView
    {
        private SortOrder m_SortOrder = SortOrder.Ascending;

        public bool AllowManualSorting { get; set; }

        public CheckBoxState HeaderCheckbox { get; set; }

        public string RemoveCaption { get; set; }

        public string RemoveMessage { get; set; }

        public int SortColumn { get; set; }

        public bool UseRemoveColumn { get; set; }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (e.Column == 0 && CheckBoxes)
            {
                bool bChecked = HeaderCheckbox != CheckBoxState.CheckedNormal;
                HeaderCheckbox = bChecked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                foreach (ListViewItem item in Items)
                {
                    item.Checked = bChecked;
                }
                Refresh();
            }
            else if (AllowManualSorting)
            {
                // A click on the column already sorted by reverses the order; the first sort is ascending.
                m_SortOrder = (ListViewItemSorter != null && e.Column == SortColumn && m_SortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
                SortColumn = e.Column;
                ListViewItemSorter = new ListViewItemComparer(SortColumn, m_SortOrder);
                Sort();
            }
            base.OnColumnClick(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            if (e.ColumnIndex == 0 && CheckBoxes)
            {
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + (e.Bounds.Height - 13) / 2), HeaderCheckbox);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        // Rows are painted per column in OnDrawSubItem.
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            bool bSelected = e.Item.Selected && Enabled;
            e.Graphics.FillRectangle(bSelected ? SystemBrushes.Highlight : SystemBrushes.Window, e.Bounds);
            if (e.ColumnIndex == 0 && CheckBoxes)
            {
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + (e.Bounds.Height - 13) / 2),
                    e.Item.Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, bSelected ? SystemColors.HighlightText : (Enabled ? ForeColor : SystemColors.GrayText),
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
