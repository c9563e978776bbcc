/*
 * Dialog offering the device default or the performance profile's value. The caller sets both
 * button labels, shows the form, then reads DPV_GetSelection; each choice button records its
 * option and closes.
 */
using System;
using System.Windows.Forms;
using Intel.PROSet.CommonInterface;

namespace Intel.Network
{
    /// <summary>
    /// Asks which default Use Default applies when the device default and the profile value differ.
    /// Closing it without a choice gives CANCEL.
    /// </summary>
    public partial class DefaultPerformanceValue : Form
    {
        /// <summary>
        /// Starts as CANCEL, so the Cancel button, Escape through CancelButton, or the close box
        /// all report it.
        /// </summary>
        private DEFAULT_OPTION_SELECTION m_Selection = DEFAULT_OPTION_SELECTION.CANCEL;

        public DefaultPerformanceValue()
        {
            InitializeComponent();

            Text = OutputMessages.ACUUseDefaultText;
            DPVMessage.Text = OutputMessages.ACUChooseDefaultText;
            DPVCancel.Text = OutputMessages.ACUCancelText;
        }

        /// <summary>
        /// Label reads, e.g., "Device Default: 9014" for "9014".
        /// </summary>
        public void DPV_SetStrDefaulValueLabel(string strDefaultValue)
        {
            DPVDeviceDefault.Text = OutputMessages.ACUDeviceDefaultText + OutputMessages.Colon + " " + strDefaultValue;
        }

        public void DPV_SetStrPerfProfileValueLabel(string strPerfProfileValue)
        {
            DPVProfileValue.Text = OutputMessages.ACUProfileDefaultText + OutputMessages.Colon + " " + strPerfProfileValue;
        }

        public DEFAULT_OPTION_SELECTION DPV_GetSelection()
        {
            return m_Selection;
        }

        /// <summary>
        /// Set before Close so the choice is in place when the caller reads it.
        /// </summary>
        private void DPVDeviceDefault_Click(object sender, EventArgs e)
        {
            m_Selection = DEFAULT_OPTION_SELECTION.INF_DEVICE_DEFAULT;
            Close();
        }

        private void DPVProfileValue_Click(object sender, EventArgs e)
        {
            m_Selection = DEFAULT_OPTION_SELECTION.PERF_PROF_DEFAULT;
            Close();
        }
    }
}
