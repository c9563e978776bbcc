namespace Intel.Network {
    using System;
    using System.Windows.Forms;
    //==========================================================================================
    internal class MultiRowLabel : Label
    {
        private int iNumOfRows = 1;

        public int RowCount
        {
            get { return iNumOfRows; }
            set 
            {
                iNumOfRows = value;
                // Re-splits the current text, which already holds earlier breaks; setText strips
                // them first so rows are recomputed from scratch.
                setText(this.Text);
            }
        }
        public override string Text
        {
            get { return base.Text; }
            set { setText(value); }
        }

        /// <summary>
        /// Internal routine to set the passed string as the new text, using 
        /// the minimum number of carriage returns necessary to 
        /// split the string into the number of lines specified by iNumOfRows 
        /// </summary>
        /// <param name="strNewText">String to be displayed in label</param>
        private void setText(string strNewText)
        {
            // remove existing CRs
            strNewText = strNewText.Replace("\n", "");

            if (iNumOfRows > 1 && this.AutoSize)
            {
                // With 30 characters over 3 rows this is 10, so breaks are searched for from
                // positions 10 and 20. Text shorter than the row count gives 0 and gets no breaks.
                int iApproxLineLen = (strNewText.Length / iNumOfRows);
                if (iApproxLineLen != 0 && strNewText.Length != 0)
                {
                    for (int x = 1; x < iNumOfRows; x++)
                    {
                        // Positions count the breaks already inserted by earlier passes.
                        int iNextSpacePos = strNewText.IndexOf(" ", x * iApproxLineLen);
                        // A missing space (-1) or a leading space (0) adds no break, so fewer rows
                        // may result.
                        if (iNextSpacePos > 0)
                        {
                            // The break goes after the space, leaving the space at the end of the
                            // line.
                            strNewText = strNewText.Insert(iNextSpacePos + 1, "\n");
                        }
                    }
                }
            }
            base.Text = strNewText;
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { UpdateAutoSize(value); }
        }

        /// <summary>
        /// Updates the existing label instance to resize itself to fit 
        /// it's contents using the new bNewValue logical setting
        /// </summary>
        /// <param name="bNewValue">New setting for auto-sizing of label</param>
        private void UpdateAutoSize(bool bNewValue)
        {
            base.AutoSize = bNewValue;
            // Re-splits the text, because breaks are only added while AutoSize is on.
            this.setText(this.Text);
        }
    }
}
