/*
 * Orders ListView rows by the text in one column. Dot-separated parts are compared as numbers
 * where they parse, so version-like values sort numerically, and the result is reversed for
 * descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Linq;

namespace Common
{
    // Implements the manual sorting of items by columns.
    class ListViewItemComparer : IComparer
    {
        private int col;
        private SortOrder order;
        /// <summary>
        /// Defaults to the first column in ascending order.
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
            order = SortOrder.Ascending;
        }
        public ListViewItemComparer(int column, SortOrder order)
        {
            col = column;
            this.order = order;
        }
        public int Compare(object x, object y)
        {
            int returnVal = 0;

            ListViewItem item1 = (ListViewItem)x;
            ListViewItem item2 = (ListViewItem)y;
            Decimal Num1 = Decimal.MinusOne;
            Decimal Num2 = Decimal.MinusOne;
            // Splitting on dots lets "1.10" and "1.9" compare part by part: the first parts tie at
            // 1, then 10 against 9 is positive, so "1.10" sorts after "1.9".
            string[] Item1BreakDown = item1.SubItems[col].Text.Split('.');
            string[] Item2BreakDown = item2.SubItems[col].Text.Split('.');
            for (int i = 0; i < Math.Max(Item1BreakDown.Length, Item2BreakDown.Length); i++)
            {
                if (i < Item1BreakDown.Length && i < Item2BreakDown.Length && Decimal.TryParse(Item1BreakDown[i], out Num1) && Decimal.TryParse(Item2BreakDown[i], out Num2))
                {
                    returnVal = Decimal.Compare(Num1, Num2);
                }
                else
                {
                    // A non-numeric part, or either value having fewer parts, compares the whole
                    // texts instead.
                    returnVal = string.Compare(item1.SubItems[col].Text, item2.SubItems[col].Text);
                }
                // The first unequal part decides, and if every part ties the result stays zero.
                if (returnVal != 0)
                {
                    break;
                }
            }
            // Negating the ascending result flips the order, while a tie stays zero.
            if (order == SortOrder.Descending)
            {
                returnVal *= -1;
            }
            return returnVal;
        }
    }
}
