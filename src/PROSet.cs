/*
 * Drives the main window. On load it queries the physical adapters through one shared query
 * object, marks those in recovery mode and adds one tree node per adapter, tagged with its state
 * flags. Selecting a node drops pending edits, then shows either the error panel or that adapter's
 * settings. Apply hands the work to the settings panel, which reports back through
 * ProcessErrorMessages, the progress methods and the control helpers; these run their change on
 * the control's UI thread, so a worker thread may call them. The help pane switches between its
 * designer height and the full right panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Intel.PROSet.CommonInterface;
using Microsoft.Management.Infrastructure;

namespace Intel.Network
{
    /// <summary>
    /// Main window: the adapter tree on the left; on the right the settings of the selected adapter, or the
    /// error panel for an adapter in recovery mode, above the help pane; Apply, Discard and the progress
    /// bar at the bottom.
    /// </summary>
    public partial class PROSet : Form
    {
        /// <summary>
        /// This code has no teaming screen; the settings panel only asks whether teaming changes are pending.
        /// </summary>
        public class Teaming
        {
            public bool m_bPriorityChanged = false;
            public bool m_bTeamChanged = false;
        }

        /// <summary>
        /// One query object for the whole window; its CIM session opens on the first query, the
        /// adapter query in PROSet_Load.
        /// </summary>
        public IntelNetWMIQuery m_IntelNetQueryObject = new IntelNetWMIQuery(@"root\IntelNCS2");
        /// <summary>
        /// Adapter of the selected node, set in AdapterTree_AfterSelect; GetAdapterSettings reads
        /// its DeviceID, so it must be set before that call.
        /// </summary>
        public CimInstance m_SelectedMiniport = null;
        /// <summary>
        /// Settings whose ParentId matches the selected adapter, in the same order as the entries
        /// of the settings list; emptied for an adapter in recovery mode.
        /// </summary>
        public CimInstance[] m_AdapterSettingObjects = new CimInstance[0];
        public Teaming teaming = new Teaming();

        private CimInstance[] m_AdapterObjects = new CimInstance[0]; // adapters in tree order
        private List<object> m_ErrorObjects = new List<object>(); // adapters in recovery mode
        private int m_iHelpPanelHeight; // height of the help pane when it is down

        public PROSet()
        {
            InitializeComponent();

            Text = OutputMessages.ACUTitle;
            ApplyChanges.Text = OutputMessages.ACUApplyText;
            DiscardChanges.Text = OutputMessages.ACUDiscardText;
            HelpTitleLabel.Text = OutputMessages.ACUHelpText;
            m_ErrorAdapter.ErrorAdapterLabelText.Text = OutputMessages.ACURecoveryMode;
            HelpArrow.Image = Properties.Resources._076_up;
            // Taken after InitializeComponent, so it is the designer height; HelpArrow_Click
            // compares against it to tell whether the pane is down.
            m_iHelpPanelHeight = HelpPanel.Height;

            // Both get this form before InitializeHelp runs, so the help code has the window when
            // it initializes.
            m_AdapterSettings.SetPROSet(this);
            Help.SetPROSet(this);
            Help.InitializeHelp();
        }

        private void PROSet_Load(object sender, EventArgs e)
        {
            // A timeout of -1 keeps the service default; with no WHERE clause every physical
            // adapter is returned.
            m_AdapterObjects = m_IntelNetQueryObject.WQLSelectQuery("IANet_PhysicalEthernetAdapter", null, -1);
            List<CimInstance> AdapterList = m_AdapterObjects.ToList();
            // Runs before the nodes are built because GetMiniportState checks m_ErrorObjects.
            CommonCode.CheckForRecoveryMode(m_IntelNetQueryObject, m_ErrorObjects, AdapterList);

            foreach (CimInstance Adapter in m_AdapterObjects)
            {
                customTag Tag = new customTag();
                Tag.mState = GetMiniportState(Adapter);
                // Nodes are added in array order, so a node's index equals its adapter's index in
                // m_AdapterObjects.
                TreeNode Node = new TreeNode(Adapter.CimInstanceProperties["Caption"].Value.ToString());
                Node.Tag = Tag;
                // The tree colours only the selected node itself; the others keep this colour.
                if ((Tag.mState & MINIPORT_STATE.PHANTOM) == MINIPORT_STATE.PHANTOM)
                {
                    Node.ForeColor = SystemColors.GrayText;
                }
                AdapterTree.Nodes.Add(Node);
            }

            // Selecting the first node raises AfterSelect, which loads that adapter's settings;
            // with no adapters nothing is selected.
            if (AdapterTree.Nodes.Count != 0)
            {
                AdapterTree.SelectedNode = AdapterTree.Nodes[0];
            }
        }

        /// <summary>
        /// Flags add up: e.g. a disabled adapter in safe mode yields SAFE | DISABLED. Recovery
        /// comes from either the bitmask or membership in m_ErrorObjects.
        /// </summary>
        private MINIPORT_STATE GetMiniportState(CimInstance Adapter)
        {
            MINIPORT_STATE mState = MINIPORT_STATE.NORMAL;
            long lStateBitmask = CommonCode.GetAdapterStateBitmask(m_IntelNetQueryObject, Adapter);

            if (m_ErrorObjects.Contains(Adapter) || (lStateBitmask & Constants.NCS_ADAPTER_STATE_RECOVERY_MODE_BIT) != 0)
            {
                mState |= MINIPORT_STATE.RECOVERY;
            }
            if ((lStateBitmask & Constants.NCS_ADAPTER_STATE_ROLLBACK_MODE_BIT) != 0)
            {
                mState |= MINIPORT_STATE.ROLLBACK;
            }
            if ((lStateBitmask & Constants.NCS_ADAPTER_STATE_SAFE_MODE_BIT) != 0)
            {
                mState |= MINIPORT_STATE.SAFE;
            }
            if (CommonCode.IsDisabled(Adapter))
            {
                mState |= MINIPORT_STATE.DISABLED;
            }
            // A device whose hardware is missing is a phantom: installed but not present.
            if (Convert.ToInt32(Adapter.CimInstanceProperties["DeviceStatus"].Value) == Constants.HW_MISSING)
            {
                mState |= MINIPORT_STATE.PHANTOM;
            }
            return mState;
        }

        /// <summary>
        /// The cast throws for a node whose Tag is not a customTag; nodes built in PROSet_Load each
        /// carry one.
        /// </summary>
        public static MINIPORT_STATE GetNode_mState(TreeNode Node)
        {
            return ((customTag)Node.Tag).mState;
        }

        private void AdapterTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Changes pending on the adapter left behind are dropped.
            DropPendingChanges();

            // The node index works as an array index because the tree is flat and built in the
            // same order as m_AdapterObjects.
            m_SelectedMiniport = m_AdapterObjects[e.Node.Index];
            bool bRecovery = m_ErrorObjects.Contains(m_SelectedMiniport);
            SetControlVisible(m_ErrorAdapter, bRecovery);
            SetControlVisible(m_AdapterSettings, !bRecovery);
            if (bRecovery)
            {
                // Emptied so nothing reading the settings array sees the previous adapter's
                // settings.
                m_AdapterSettingObjects = new CimInstance[0];
                return;
            }
            GetAdapterSettings();
        }

        /// <summary>
        /// Reads the selected adapter's settings, lists them and loads the current performance profile.
        /// The setting selected before stays selected, else the first one is.
        /// </summary>
        public void GetAdapterSettings()
        {
            // May be called from a worker thread; it re-enters itself on the UI thread because it
            // touches the list box directly.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(GetAdapterSettings));
                return;
            }

            string strDeviceID = m_SelectedMiniport.CimInstanceProperties["DeviceID"].Value.ToString();
            // Every IANet_AdapterSetting is queried, then filtered in memory to those whose
            // ParentId equals this DeviceID.
            m_AdapterSettingObjects = CommonCode.GetObjectsByPropertyNameAndValue(
                m_IntelNetQueryObject.WQLSelectQuery("IANet_AdapterSetting", null, -1), "ParentId", strDeviceID);

            // The profile setting is found by keyword; the panel gets its RegistryValue as text,
            // or null when the adapter has none.
            CimInstance Profile = Array.Find(m_AdapterSettingObjects, x => x.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("PerformanceProfile"));
            m_AdapterSettings.AS_SetPerformanceProfileSettings(Profile == null ? null : Profile.CimInstanceProperties["RegistryValue"].Value.ToString());

            ListBox ASList = m_AdapterSettings.ASList;
            // Kept across Clear; items are display names, so the same setting is found again by
            // name once the list is refilled.
            object SelectedSetting = ASList.SelectedItem;
            ASList.Items.Clear();
            foreach (CimInstance Setting in m_AdapterSettingObjects)
            {
                ASList.Items.Add(Setting.CimInstanceProperties["DisplayName"].Value.ToString());
            }
            // When the name is gone, e.g. after switching to an adapter without that setting, the
            // first entry is selected; an empty list selects nothing.
            if (SelectedSetting != null && ASList.Items.Contains(SelectedSetting))
            {
                ASList.SelectedItem = SelectedSetting;
            }
            else if (ASList.Items.Count != 0)
            {
                ASList.SelectedIndex = 0;
            }
        }

        private void ApplyChanges_Click(object sender, EventArgs e)
        {
            // Closing and both buttons stay locked while ApplyAdapterSettings runs, which it does
            // before returning here.
            PROSetCloseButton.Enabled(this, false);
            SetControlEnabled(ApplyChanges, false);
            SetControlEnabled(DiscardChanges, false);

            // Its reboot flag is read only after it returns.
            m_AdapterSettings.ApplyAdapterSettings();

            PROSetCloseButton.Enabled(this, true);
            // The question is asked only when the panel flagged a restart; Yes restarts at once.
            if (m_AdapterSettings.m_bAdapterSettingsRebootRequired &&
                MessageBox.Show(this, OutputMessages.ACURebootRequired, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CommonCode.RestartMachine();
            }
        }

        private void DiscardChanges_Click(object sender, EventArgs e)
        {
            // Edits are dropped first, then the values are read again from the provider.
            DropPendingChanges();
            GetAdapterSettings();
        }

        /// <summary>
        /// Empties the panel's pending list and disables Apply and Discard; values already on
        /// screen are not reset here.
        /// </summary>
        private void DropPendingChanges()
        {
            m_AdapterSettings.m_ModifiedSettingList.Clear();
            SetControlEnabled(ApplyChanges, false);
            SetControlEnabled(DiscardChanges, false);
        }

        /// <summary>
        /// Shows the provider's messages for one setting. A stop message, or No to a question, leaves the
        /// setting unwritten, as does a setting the provider reports unchanged; rebootNeeded tells whether
        /// a message asks for a restart.
        /// </summary>
        public void ProcessErrorMessages(CimMethodResult Result, string strSettingName, out bool setInstance, out bool rebootNeeded)
        {
            // Both outs start false, so each early return leaves the setting unwritten and asks
            // for no restart.
            setInstance = false;
            rebootNeeded = false;

            CimInstance StopMessage = CommonCode.GetStopMessage(Result);
            if (StopMessage != null)
            {
                // A stop message ends processing: it is shown with the setting name in the caption
                // and no other message follows.
                ShowMessage(StopMessage.CimInstanceProperties["MessageText"].Value.ToString(), OutputMessages.ACUErrorSetting + strSettingName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Questions are asked in turn; the first No ends the method and later ones are not
            // asked.
            foreach (CimInstance Question in CommonCode.GetQuestionMessages(Result))
            {
                if (ShowMessage(Question.CimInstanceProperties["MessageText"].Value.ToString(), strSettingName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // Informative messages are shown in the form GetWarningMessage passes on to the user.
            string strWarning = CommonCode.GetInformativeMessages(Result).Count != 0 ? CommonCode.GetWarningMessage(Result) : null;
            if (strWarning != null)
            {
                ShowMessage(strWarning, strSettingName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // A null WarningMessages value becomes an empty array; each message whose ErrorCode
            // text equals either reboot code sets rebootNeeded.
            foreach (CimInstance Message in (CimInstance[])Result.OutParameters["WarningMessages"].Value ?? new CimInstance[0])
            {
                string strErrorCode = Message.CimInstanceProperties["ErrorCode"].Value.ToString();
                if (strErrorCode.Equals(Constants.DMIX_MESSAGE_REBOOT_GENERIC.ToString()) || strErrorCode.Equals(Constants.DMIX_MESSAGE_REBOOT_SRIOV.ToString()))
                {
                    rebootNeeded = true;
                }
            }

            // Reached only when nothing blocked the write; a setting the provider reports
            // unchanged still yields false.
            setInstance = !CommonCode.IsSettingUnchanged(Result);
        }

        /// <summary>
        /// Blocks the caller; from a worker thread it runs itself on the UI thread and returns the
        /// user's answer from there.
        /// </summary>
        private DialogResult ShowMessage(string strText, string strCaption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult>(ShowMessage), strText, strCaption, Buttons, Icon);
            }
            return MessageBox.Show(this, strText, strCaption, Buttons, Icon);
        }

        public void ProgressBarStart(int iSteps)
        {
            OnUIThread(ApplyProgressBar, delegate
            {
                // At least 1, so zero or negative steps still give a valid range.
                ApplyProgressBar.Maximum = Math.Max(iSteps, 1);
                ApplyProgressBar.Value = 0;
                ApplyProgressBar.Visible = true;
                ProgressLabel.Visible = true;
            });
        }

        public void ProgressUpdate(string strText)
        {
            OnUIThread(ProgressLabel, delegate
            {
                ProgressLabel.Text = strText;
                // Refresh paints now, since the UI thread may be too busy applying settings to
                // handle paint messages.
                ProgressLabel.Refresh();
            });
        }

        public void ProgressBarRunning()
        {
            OnUIThread(ApplyProgressBar, delegate
            {
                // Clamped so steps beyond iSteps leave the bar full; a Value above Maximum would
                // throw.
                ApplyProgressBar.Value = Math.Min(ApplyProgressBar.Value + 1, ApplyProgressBar.Maximum);
                ApplyProgressBar.Refresh();
            });
        }

        public void ProgressBarFinished()
        {
            OnUIThread(ApplyProgressBar, delegate
            {
                ApplyProgressBar.Visible = false;
                ProgressLabel.Visible = false;
            });
        }

        /// <summary>
        /// Minimum, Maximum, Step and value come from the setting; the editor and Use Default are
        /// usable only when the setting is writable.
        /// </summary>
        public void UpdateForSettingInt(CimInstance Setting, NumericUpDown numUpDown, Button UseDefault)
        {
            // Read on the caller's thread; the numeric properties below are unboxed straight to
            // long, so each must hold a 64-bit integer.
            bool bWritable = (bool)Setting.CimInstanceProperties["Writable"].Value;
            OnUIThread(numUpDown, delegate
            {
                // The range is set before Value because NumericUpDown throws for a Value outside
                // Minimum..Maximum.
                numUpDown.Minimum = (long)Setting.CimInstanceProperties["Min"].Value;
                numUpDown.Maximum = (long)Setting.CimInstanceProperties["Max"].Value;
                numUpDown.Increment = (long)Setting.CimInstanceProperties["Step"].Value;
                numUpDown.Value = (long)Setting.CimInstanceProperties["RegistryValue"].Value;
            });
            SetNumericUpDownReadOnly(numUpDown, !bWritable);
            // A setting that is not writable makes the editor read-only and disabled, and disables
            // Use Default too.
            SetControlEnabled(numUpDown, bWritable);
            SetControlEnabled(UseDefault, bWritable);
        }

        public void SetNumericUpDownReadOnly(NumericUpDown numUpDown, bool bReadOnly)
        {
            OnUIThread(numUpDown, delegate { numUpDown.ReadOnly = bReadOnly; });
        }

        /// <summary>
        /// Widens the drop-down to its widest item.
        /// </summary>
        public void ResetComboboxDropDownWidth(object sender)
        {
            ComboBox comboBox = (ComboBox)sender;
            int iWidth = comboBox.Width;
            foreach (object Item in comboBox.Items)
            {
                // Width is the item's text width plus a scroll bar's, e.g. 163 + 17 = 180; the
                // box's own width is the floor.
                iWidth = Math.Max(iWidth, TextRenderer.MeasureText(Item.ToString(), comboBox.Font).Width + SystemInformation.VerticalScrollBarWidth);
            }
            comboBox.DropDownWidth = iWidth;
        }

        /// <summary>
        /// Enlarges the help pane over the settings and shows the page for strKey.
        /// </summary>
        public void HelpPanelUp(string strKey)
        {
            // Fills the right panel's client height and comes to the front, covering the settings.
            HelpPanel.Height = RightPanel.ClientSize.Height;
            HelpPanel.BringToFront();
            HelpArrow.Image = Properties.Resources._078_down;
            // A null key, as from HelpArrow_Click, only enlarges the pane without loading a page.
            if (strKey != null)
            {
                Help.PrintHelpURLText(strKey);
            }
        }

        private void HelpArrow_Click(object sender, EventArgs e)
        {
            // A height equal to the saved one means the pane is down; any other height counts as
            // up and is restored.
            if (HelpPanel.Height == m_iHelpPanelHeight)
            {
                HelpPanelUp(null);
            }
            else
            {
                HelpPanel.Height = m_iHelpPanelHeight;
                HelpArrow.Image = Properties.Resources._076_up;
            }
        }

        // The helpers below may be called from any thread; the change is made on the control's own.
        private static void OnUIThread(Control control, MethodInvoker Change)
        {
            // Invoke waits until the delegate has run, so each helper's change is done when it
            // returns.
            if (control.InvokeRequired)
            {
                control.Invoke(Change);
            }
            else
            {
                Change();
            }
        }

        public static void ModifyControlLabel(Label label, string strText)
        {
            OnUIThread(label, delegate { label.Text = strText; });
        }

        public static void SetControlText(Control control, string strText)
        {
            OnUIThread(control, delegate { control.Text = strText; });
        }

        public static void ClearLabelText(Label label)
        {
            OnUIThread(label, delegate { label.Text = ""; });
        }

        public static void ClearCombobox(ComboBox comboBox)
        {
            OnUIThread(comboBox, delegate { comboBox.Items.Clear(); });
        }

        public static void SetControlEnabled(Control control, bool bEnabled)
        {
            OnUIThread(control, delegate { control.Enabled = bEnabled; });
        }

        public static void SetControlVisible(Control control, bool bVisible)
        {
            OnUIThread(control, delegate { control.Visible = bVisible; });
        }

        public static int ComboBoxAddItems(ComboBox comboBox, string strItem)
        {
            int iIndex = -1;
            // Because Invoke waits, iIndex already holds the index Add returned when it is read;
            // it stays -1 only if nothing ran.
            OnUIThread(comboBox, delegate { iIndex = comboBox.Items.Add(strItem); });
            return iIndex;
        }

        public static void ComboboxSelectedIndex(ComboBox comboBox, int iIndex)
        {
            OnUIThread(comboBox, delegate { comboBox.SelectedIndex = iIndex; });
        }

        public static void TextBoxAddText(TextBox textBox, string strText)
        {
            OnUIThread(textBox, delegate { textBox.Text = strText; });
        }

        public static void CheckListViewAddItems(Common.CheckListView checkListView, ListViewItem Item)
        {
            OnUIThread(checkListView, delegate { checkListView.Items.Add(Item); });
        }

        public static void ClearCheckListview(Common.CheckListView checkListView)
        {
            OnUIThread(checkListView, delegate { checkListView.Items.Clear(); });
        }
    }
}
