using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Management.Infrastructure;
using System.Drawing;
using Intel.PROSet.CommonInterface;

namespace Intel.Network
{
    /// <summary>
    /// The header strip carries the title, a help icon and an arrow that collapses the control to
    /// the header's height or restores it. The body holds the sorted setting list on the left and
    /// the value editors on the right.
    /// </summary>
    public class AdapterSettings : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The owning object, assigned by SetPROSet. Nearly every handler dereferences it for the
        /// setting array, the selected miniport, the query object and the Apply/Discard buttons, so
        /// it must be set before the list raises a selection.
        /// </summary>
        private PROSet m_PROSet;

        private List<CimInstance> m_AdapterObjects = new List<CimInstance>();

        /// <summary>
        /// The setting selected in ASList. It is the same object that sits in
        /// m_PROSet.m_AdapterSettingObjects, so writing a value here also changes what
        /// SettingDependencies and the other lookups in that array see.
        /// </summary>
        public CimInstance m_ciAdapterSetting;

        /// <summary>
        /// Holds one of the four IANet_AdapterSetting* class names. It chooses the editor, the
        /// comparison used in UpdateModifedSettingList, and whether defaults are turned into
        /// display text.
        /// </summary>
        private string m_strSettingClassName = null; // class name set to make it easier to pull out the value of the possible values and description map
        /// <summary>
        /// Entries are matched by the original setting's DisplayName. Each pairs a snapshot taken
        /// before the first edit with the live instance that carries the pending value.
        /// </summary>
        public List<ModifiedSettingClass> m_ModifiedSettingList = new List<ModifiedSettingClass>(); // list of CimInstances of adapter settings that have been modified
        /// <summary>
        /// Reloaded only when an Enum setting is selected, so for other classes it still holds the
        /// previous enum's map.
        /// </summary>
        private string[] m_strAdapterSettingDescriptionMapValues = null; // displayed values for ComboBox
        /// <summary>
        /// Index-aligned with the PossibleValues of the selected Enum setting and used to map combo
        /// box text back to a number.
        /// </summary>
        private long[] m_PossibleValueArray = null;  // corresponding value for ComboBox valueProperty

        /// <summary>
        /// Raised by ASList_SelectedIndexChanged and ApplyAdapterSettings while they refill the
        /// editors, so the ValueChanged, TextChanged and SelectedValueChanged events fired by those
        /// refills are not recorded.
        /// </summary>
        public bool m_bNoModify = false; // variable to suppress updates to m_ModifiedSettingList

        /// <summary>
        /// The change handlers compare against this text and return early when it is unchanged,
        /// which stops a repeated event for the same value from being queued twice.
        /// </summary>
        private string m_strValueSelected = null; // value for selected setting

        /// <summary>
        /// Reset at the start of each ApplyAdapterSettings run and set when any written setting
        /// reports that a reboot is needed.
        /// </summary>
        public bool m_bAdapterSettingsRebootRequired = false; // flag to identify if a setting change requires a reboot to take effect

        private string m_strInfDeviceDefault = null; // the default value of the driver after uninstall and reinstall
        /// <summary>
        /// Null when no profile array is loaded or the selected setting is not part of it. For Enum
        /// settings it holds the display text, not the number.
        /// </summary>
        private string m_strPerfProfValue = null; // the default value of the driver when using Perf Prof

        /// <summary>
        /// Filled by AS_SetPerformanceProfileSettings. It is null when there is no selected
        /// miniport, the profile name is empty, or the query throws.
        /// </summary>
        CimInstance[] m_ciPerfProfileSettingsArray = null;

        /// <summary>
        /// The RegistryKeyword of the selected setting. It drives the RSS sort rule, the help topic
        /// and the rules that hide the Use Default button.
        /// </summary>
        private string m_strSelectedRegistryKeyword = null;

        /// <summary>
        /// The expanded height, restored by ASArrow_Click when the control is collapsed.
        /// </summary>
        private int m_fullHeight;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel ASHeader;
        private System.Windows.Forms.PictureBox ASArrow;
        private System.Windows.Forms.Label ASTitleLabel;
        private System.Windows.Forms.Label CurrentValueLabel;
        private System.Windows.Forms.Button ASUseDefault;
        private System.Windows.Forms.Label ASDeviceDefaultLabel;
        private System.Windows.Forms.Panel ASBody;
        private System.Windows.Forms.Label ASDeviceDefault;
        private System.Windows.Forms.Panel ASValueBody;
        public System.Windows.Forms.ListBox ASList;
        public System.Windows.Forms.ComboBox AScomboBox;
        public System.Windows.Forms.TextBox ASTextBox;
        public System.Windows.Forms.NumericUpDown ASnumUpDown;
        private Common.CheckListView checkListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader LLIPortsColumnHeader;
        private System.Windows.Forms.PictureBox LLIPortAdd;
        private System.Windows.Forms.NumericUpDown LLINumUpDown;
        private System.Windows.Forms.Button LLIPortRemoveButton;
        private System.Windows.Forms.Label ASProfileDefault;
        private System.Windows.Forms.Label ASProfileDefaultLabel;
        private System.Windows.Forms.PictureBox AdapterSettingsInfoHelpIcon;

        /// <summary>
        /// Localizes the captions after the designer layout is built and captures the expanded
        /// height. Localized captions may wrap to more lines, so the value labels under them are
        /// pushed down to stay clear.
        /// </summary>
        public AdapterSettings()
        {
            InitializeComponent();

            PROSet.ModifyControlLabel(ASTitleLabel, OutputMessages.ACUAdapterSettingsLabel);
            PROSet.ModifyControlLabel(CurrentValueLabel, OutputMessages.ACUCurrentValueLabel);
            PROSet.ModifyControlLabel(ASDeviceDefaultLabel, OutputMessages.ACUDeviceDefaultText + OutputMessages.Colon + " ");
            PROSet.ModifyControlLabel(ASProfileDefaultLabel, OutputMessages.ACUProfileDefaultText + OutputMessages.Colon + " ");
            PROSet.SetControlText(ASUseDefault, OutputMessages.ACUUseDefaultText);
            PROSet.SetControlText(LLIPortRemoveButton, OutputMessages.ACURemoveSelectedText);
            LLIPortsColumnHeader.Text = OutputMessages.ACUPortsText;
            // Read after InitializeComponent so it records the designer height rather than a
            // default size.
            m_fullHeight = this.Height;
            // if the device default doesn't fit under its label, move it down so it will
            if (ASDeviceDefaultLabel.Bottom > ASDeviceDefault.Top)
            {
                // An AutoSize caption grows downward when its text wraps at MaximumSize, so the
                // value label is placed 3 pixels below the caption's new bottom.
                ASDeviceDefault.Location = new System.Drawing.Point(ASDeviceDefault.Left, ASDeviceDefaultLabel.Bottom + 3);
            }

            if (ASProfileDefaultLabel.Bottom > ASProfileDefault.Top)
            {
                ASProfileDefault.Location = new System.Drawing.Point(ASProfileDefault.Left, ASProfileDefaultLabel.Bottom + 3);
            }

        } // AdapterSettings()

        /// <summary>
        /// Must run before the control handles any selection, because the handlers read the setting
        /// array and the query object from this owner.
        /// </summary>
        public void SetPROSet(PROSet proset)
        {
            m_PROSet = proset;
        } // SetPROSet(PROSet proset)

        /// <summary>
        /// The control counts as collapsed exactly when its height equals the header's (34 in the
        /// designer). Collapsing shrinks it to the header and shows the down arrow; expanding
        /// restores m_fullHeight and shows the up arrow.
        /// </summary>
        private void ASArrow_Click(object sender, EventArgs e)
        {
            if (this.Height == ASHeader.Height)
            {
                this.Height = m_fullHeight;
                ASArrow.Image = Properties.Resources._076_up;
            }
            else
            {
                this.Height = ASHeader.Height;
                ASArrow.Image = Properties.Resources._078_down;
            }
        } // ASArrow_Click()

        private void ASArrow_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        } // ASArrow_MouseEnter()
    
        private void ASArrow_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        } // ASArrow_MouseLeave() 

        /// <summary>
        /// Rebuilds the editors for the setting selected in ASList. It looks up the CimInstance by
        /// display name, resolves the profile and device defaults, hides and re-enables every
        /// editor, and then reveals and fills the one that matches the setting's class. It does not
        /// guard against programmatic events itself, so callers raise m_bNoModify around it.
        /// Defaults are resolved in this order: profile default first, then the registry default
        /// only when a profile default exists, then the instance's DefaultValue as a fallback.
        /// </summary>
        public void UpdateSettingControlsForSelectedAdapter()
        {
            string strSelectedSettingName = null;


            //reset inf and pref default
            m_strInfDeviceDefault = m_strPerfProfValue = null;

            // clear the deviceDefault label
            PROSet.ClearLabelText(ASDeviceDefault);

            // get the name of the setting from the select in the ListBox

            if (ASList.SelectedItem != null)
            {
                strSelectedSettingName = ASList.SelectedItem.ToString();
            }

            // With no selection the method stops here, after clearing the device default label but
            // without touching the editors.
            if (strSelectedSettingName == null)
            {
                return;
            }

            // Matches on DisplayName and takes the first hit, so the list text must equal a
            // setting's DisplayName for any editor to be shown.
            if ((m_ciAdapterSetting = Array.Find(m_PROSet.m_AdapterSettingObjects, x => ((x.CimInstanceProperties["DisplayName"].Value.ToString()).Equals(strSelectedSettingName))))
                == null)
            {
                return;
            }

            m_strSettingClassName = m_ciAdapterSetting.CimSystemProperties.ClassName.ToString();

            m_strSelectedRegistryKeyword = m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString();
            if (m_strSettingClassName == "IANet_AdapterSettingEnum")
            {

                // Only Enum settings carry a DescriptionMap. It must be loaded before the default
                // lookups below, because they convert enum numbers to text through it.
                m_strAdapterSettingDescriptionMapValues = (string[])m_ciAdapterSetting.CimInstanceProperties["DescriptionMap"].Value;
            }



            // m_ciAdapterSetting and m_strSettingClassName are already set at this point, which
            // both default lookups need. The registry is only read when a profile default exists,
            // so a differing device default can be shown beside it.
            m_strPerfProfValue = AS_GetSettingPerfProfDefaultValue();
            if (!string.IsNullOrEmpty(m_strPerfProfValue))
            {
                m_strInfDeviceDefault = GetDefaultValueFromRegistry();
            }

            // clear all the possible values and clear the display
            PROSet.ClearCombobox(AScomboBox);
            // Each editor is hidden but enabled here, and the switch below reveals just one.
            // Editors that stay hidden therefore start enabled the next time they are shown.
            PROSet.SetControlEnabled(AScomboBox, true);
            PROSet.SetControlVisible(AScomboBox, false);

            PROSet.SetControlEnabled(ASnumUpDown, true);
            PROSet.SetControlVisible(ASnumUpDown, false);
            m_PROSet.SetNumericUpDownReadOnly(ASnumUpDown, true);

            PROSet.SetControlEnabled(ASTextBox, true);
            PROSet.SetControlVisible(ASTextBox, false);

            PROSet.SetControlEnabled(ASUseDefault, true);
            PROSet.SetControlVisible(ASUseDefault, true);
            PROSet.SetControlVisible(ASDeviceDefaultLabel, true);
            PROSet.SetControlVisible(ASProfileDefaultLabel, true);
            PROSet.SetControlVisible(ASDeviceDefault, true);

            PROSet.SetControlVisible(checkListView, false);
            PROSet.SetControlVisible(LLINumUpDown, false);
            PROSet.SetControlVisible(LLIPortAdd, false);
            PROSet.SetControlVisible(LLIPortRemoveButton, false);
            // Clears the rows of the previous multi-string setting so they do not carry over into
            // this one.
            PROSet.ClearCheckListview(checkListView);

            // Fix for sorting of adapter settings combobox.  Certain numerical comboboxes (*MaxRssProcessors,
            // *NumRssQueues, and MaxNumRssQueuesPerVPort) need to be displayed in sorted order, not the order received
            // from the controller.
            CimInstance rssmrp = Array.Find(m_PROSet.m_AdapterSettingObjects, rssp => rssp.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*MaxRssProcessors"));
            CimInstance rssnrq = Array.Find(m_PROSet.m_AdapterSettingObjects, rssq => rssq.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*NumRssQueues"));
            CimInstance rssmrqpv = Array.Find(m_PROSet.m_AdapterSettingObjects, rssq => rssq.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("MaxNumRssQueuesPerVPort"));

            // Only these three keywords keep the driver's PossibleValues order. Every other combo
            // box is sorted as text, which would put values 1, 2, 4, 8, 16 in the order "1", "16",
            // "2", "4", "8".
            if ((rssnrq != null && m_strSelectedRegistryKeyword.Equals("*NumRssQueues")) || (rssmrp != null && m_strSelectedRegistryKeyword.Equals("*MaxRssProcessors")) || (rssmrqpv != null && m_strSelectedRegistryKeyword.Equals("MaxNumRssQueuesPerVPort")))
            {
                AScomboBox.Sorted = false;
            }
            else
            {
                AScomboBox.Sorted = true;
            }

            // get the ValueProperty fromthe CimInstance and load up the display apporpriately
            switch (m_strSettingClassName)
            {
                // Enum settings use the combo box, with one entry for each possible value.
                case "IANet_AdapterSettingEnum":
                    PROSet.SetControlVisible(AScomboBox, true);

                    m_PossibleValueArray = (long[])m_ciAdapterSetting.CimInstanceProperties["PossibleValues"].Value;
                    for (int iValueCount = 0; iValueCount < m_PossibleValueArray.Count(); iValueCount++)
                    {

                        // For PerformanceProfile, the two custom-settings entries are skipped
                        // unless the current RegistryValue is that very entry, so each appears
                        // only while it is already active.
                        if ((m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("PerformanceProfile")) && 
                                ((m_PossibleValueArray[iValueCount] == Constants.ADAPTER_SETTING_PROFILE_CUSTOM_SETTINGS && ((long)m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value != Constants.ADAPTER_SETTING_PROFILE_CUSTOM_SETTINGS)) || 
                                (m_PossibleValueArray[iValueCount] == Constants.ADAPTER_SETTING_PROFILE_USE_CUSTOM_SETTINGS && ((long)m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value != Constants.ADAPTER_SETTING_PROFILE_USE_CUSTOM_SETTINGS))))
                        { continue; }

                        // DescriptionMap and PossibleValues are parallel arrays; the same index
                        // gives the display text and its value, or the value as text past the map.
                        int comboboxIndex = PROSet.ComboBoxAddItems(AScomboBox, GetDescriptionMapValueFromPossibleValue(m_PossibleValueArray[iValueCount]));
                        // ComboBoxAddItems returns the index the item landed at, so selecting by
                        // that index still works when the combo box sorts its items.
                        if (m_PossibleValueArray[iValueCount] == (long)m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value)
                        {
                            PROSet.ComboboxSelectedIndex(AScomboBox, comboboxIndex);
                        }
                    }

                    // The combo box and Use Default are disabled for read-only settings or when
                    // there is no description text to choose from.
                    if (m_strAdapterSettingDescriptionMapValues.Count() == 0 ||
                        ((bool)m_ciAdapterSetting.CimInstanceProperties["Writable"].Value) == false)
                    {
                        PROSet.SetControlEnabled(ASUseDefault, false);
                        PROSet.SetControlEnabled(AScomboBox, false);
                    }

                    break;
                // Integer settings go to the owner, which sets up the numeric box and the Use
                // Default button.
                case "IANet_AdapterSettingInt":
                    PROSet.SetControlVisible(ASnumUpDown, true);
                    m_PROSet.UpdateForSettingInt(m_ciAdapterSetting, ASnumUpDown, ASUseDefault);
                    break;

                // String settings have no profile caption. The text box shows the raw
                // RegistryValue and is editable only when Writable is true.
                case "IANet_AdapterSettingString":
                    PROSet.SetControlVisible(ASProfileDefaultLabel, false);
                    PROSet.SetControlVisible(ASTextBox, true);
                    PROSet.TextBoxAddText(ASTextBox, (string)m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value);
                    if ((bool)m_ciAdapterSetting.CimInstanceProperties["Writable"].Value == true)
                    {
                        PROSet.SetControlEnabled(ASTextBox, true);
                    }
                    else
                    {
                        PROSet.SetControlEnabled(ASTextBox, false);
                    }


                    break;

                // Multi-string settings use the port list. Default display and Use Default are
                // hidden, and the add and remove controls follow Writable.
                case "IANet_AdapterSettingMultiString":
                    PROSet.SetControlVisible(checkListView, true);
                    PROSet.SetControlVisible(LLINumUpDown, true);
                    PROSet.SetControlVisible(LLIPortAdd, true);
                    PROSet.SetControlVisible(LLIPortRemoveButton, true);
                    PROSet.SetControlVisible(ASDeviceDefaultLabel, false);
                    PROSet.SetControlVisible(ASProfileDefaultLabel, false);
                    PROSet.SetControlVisible(ASUseDefault, false);

                    if ((bool)m_ciAdapterSetting.CimInstanceProperties["Writable"].Value == true)
                    {
                        PROSet.SetControlEnabled(LLINumUpDown, true);
                        PROSet.SetControlEnabled(checkListView, true);
                        PROSet.SetControlEnabled(LLIPortAdd, true);
                        PROSet.SetControlEnabled(LLIPortRemoveButton, true);
                    }
                    else
                    {
                        PROSet.SetControlEnabled(LLINumUpDown, false);
                        PROSet.SetControlEnabled(checkListView, false);
                        PROSet.SetControlEnabled(LLIPortAdd, false);
                        PROSet.SetControlEnabled(LLIPortRemoveButton, false);
                    }

                    foreach (string line in (string[])m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value)
                    {
                        // Each row has an empty first column for the check box, with the registry
                        // string in the second column, which LLIPortRemoveButton_Click reads back.
                        PROSet.CheckListViewAddItems(checkListView, new ListViewItem(new string[] { "", line }));
                    }

                    break;

                default:
                    break;
            }

            // This also covers settings with no profile default, because the registry lookup above
            // was skipped for them.
            if (string.IsNullOrEmpty(m_strInfDeviceDefault))
            {
                m_strInfDeviceDefault = GetDefaultValue();  // get the default value from the setting's DefaultValue
            }

            if (!string.IsNullOrEmpty(m_strInfDeviceDefault))
            {
                PROSet.ModifyControlLabel(ASDeviceDefault, m_strInfDeviceDefault);

                // The profile default is shown only when it differs from the device default;
                // otherwise its caption and value are hidden.
                if (m_strPerfProfValue != null && !m_strPerfProfValue.Equals(m_strInfDeviceDefault))
                {
                    //display ASProfileDefaultLabel and ASProfileDefault
                    PROSet.ModifyControlLabel(ASProfileDefault, m_strPerfProfValue);
                    PROSet.SetControlVisible(ASProfileDefaultLabel, true);
                    PROSet.SetControlVisible(ASProfileDefault, true);
                }
                else
                {
                    PROSet.SetControlVisible(ASProfileDefaultLabel, false);
                    PROSet.SetControlVisible(ASProfileDefault, false);
                }
            }

            // Runs last so that its hiding overrides the visibility set for defaults above.
            HideUseDefaultIfNeeded(m_strSelectedRegistryKeyword);

        } // public void UpdateSettingControlsForSelectedAdapter()

        /// <summary>
        /// Refills the editors with tracking off, then applies the dependency rules. The order
        /// matters: the refill re-enables every editor, so the dependencies must run after it to
        /// disable the right ones again. Finally it shows the help text for the new setting.
        /// </summary>
        private void ASList_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_bNoModify = true; // suppress the modification tracking
            
            UpdateSettingControlsForSelectedAdapter();

            m_bNoModify = false;

            SettingDependencies();

            // Puts the drop-down width back to the combo box's own designer width of 171 after the
            // refill.
            AScomboBox.DropDownWidth = 171;

            // Flow control and encapsulated offload choose their own help topic. Every other
            // keyword falls through to the generic help text.
            if (FlowControlSelectedMinihelpHandling())
            {
                return;
            }

            if (EncapsulatedOffloadSelectedMinihelpHandling())
            {
                return;
            }

            Help.PrintHelpURLText(this.m_strSelectedRegistryKeyword);

        }

        /// <summary>
        /// Disables editors whose effect depends on another setting's current value. It reads those
        /// values from the shared setting array, so a pending edit to DCB, EnableLLI, *VMQ or
        /// *SRIOV already counts.
        /// </summary>
        private void SettingDependencies()
        {
            Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();
            CimInstance CimInstance_DCB = Array.Find(m_PROSet.m_AdapterSettingObjects, dcb => dcb.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("DCB"));

            // When DCB holds the switch-settings value, *FlowControl and *PriorityVLANTag are
            // locked.
            if (CimInstance_DCB != null && ((long)CimInstance_DCB.CimInstanceProperties["RegistryValue"].Value == Constants.ADAPTER_SETTING_DCB_SWITCH_SETTINGS_REGISTRY_VALUE))
            {
                if ((m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*FlowControl"))
                    || (m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*PriorityVLANTag")))
                {
                    PROSet.SetControlEnabled(AScomboBox, false);
                    PROSet.SetControlEnabled(ASUseDefault, false);
                }
            }

            CimInstance CimInstance_EnableLLI = Array.Find(m_PROSet.m_AdapterSettingObjects, lli => lli.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("EnableLLI"));

            // The LLIPorts list and its add and remove controls stay editable only while EnableLLI
            // holds the port-based value.
            if (CimInstance_EnableLLI != null && ((long)CimInstance_EnableLLI.CimInstanceProperties["RegistryValue"].Value != Constants.ADAPTER_SETTING_LLI_PORT_BASED_REGISTRY_VALUE))
            {
                if (m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("LLIPorts"))
                {
                    PROSet.SetControlEnabled(LLINumUpDown, false);
                    PROSet.SetControlEnabled(checkListView, false);
                    PROSet.SetControlEnabled(LLIPortAdd, false);
                    PROSet.SetControlEnabled(LLIPortRemoveButton, false);
                }
            }

            CimInstance CimInstance_VMQ = Array.Find(m_PROSet.m_AdapterSettingObjects, vmq => vmq.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*VMQ"));
            // While *VMQ is disabled, *SRIOV cannot be changed.
            if ((CimInstance_VMQ != null && (long)CimInstance_VMQ.CimInstanceProperties["RegistryValue"].Value == Constants.ADAPTER_SETTING_VMQ_DISABLED_REGISTRY_VALUE))
            {
                if ((m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*SRIOV")))
                {

                    PROSet.SetControlEnabled(AScomboBox, false);
                    PROSet.SetControlEnabled(ASUseDefault, false);
                }
            }

            CimInstance CimInstance_SRIOV = Array.Find(m_PROSet.m_AdapterSettingObjects, srv => srv.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*SRIOV"));
            // While *SRIOV is disabled, the numeric box for *NumVFs and VMQueues is locked.
            if ((CimInstance_SRIOV != null && (long)CimInstance_SRIOV.CimInstanceProperties["RegistryValue"].Value == Constants.ADAPTER_SETTING_SRIOV_DISABLED_REGISTRY_VALUE))
            {
                if ((m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*NumVFs")) 
                    || (m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("VMQueues")))
                {
                    PROSet.SetControlEnabled(ASnumUpDown,false);
                    PROSet.SetControlEnabled(ASUseDefault, false);
                }
            }
        }  // private void SettingDependencies()

        /// <summary>
        /// For *NumVFs, VMQueues and NICPartitioning the Use Default button and the device default
        /// are hidden. The profile default row is left as it is.
        /// </summary>
        private void HideUseDefaultIfNeeded(string SettingRegKeyword)
        {
            if (SettingRegKeyword.Equals("*NumVFs") || SettingRegKeyword.Equals("VMQueues") || SettingRegKeyword.Equals("NICPartitioning"))
            {
                PROSet.SetControlVisible(ASUseDefault, false);
                PROSet.SetControlVisible(ASDeviceDefaultLabel, false);
                PROSet.SetControlVisible(ASDeviceDefault, false);
            }
        }

        /// <summary>
        /// Wired to the combo box's SelectedValueChanged event. It turns the selected display text
        /// back into its PossibleValues number and queues that number rather than the text.
        /// </summary>
        private void AScomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_strValueSelected != null)
            {
                if (m_strValueSelected.Equals(AScomboBox.SelectedItem.ToString()))
                {
                    return;
                }
            }

            m_strValueSelected = AScomboBox.SelectedItem.ToString();

            // For example, with PossibleValues {0, 1} and DescriptionMap {"Disabled", "Enabled"},
            // selecting "Enabled" matches index 1, so 1 is queued as the RegistryValue.
            int iIndex = Array.FindIndex(m_PossibleValueArray, delegate (long x) { return GetDescriptionMapValueFromPossibleValue(x).Equals(AScomboBox.SelectedItem.ToString()); });
            if (iIndex > -1)
            {
                UpdateModifedSettingList("RegistryValue", m_PossibleValueArray[iIndex]);
            }
        }

        /// <summary>
        /// Queues the raw text as the new RegistryValue. Each keystroke that changes the text
        /// produces a queue update.
        /// </summary>
        private void ASTextBox_TextChanged(object sender, EventArgs e)
        {

            if (m_strValueSelected != null)
            {
                if (m_strValueSelected.Equals(ASTextBox.Text))
                {
                    return;
                }
            }

            m_strValueSelected = ASTextBox.Text;

            UpdateModifedSettingList("RegistryValue", ASTextBox.Text);
        }

        /// <summary>
        /// Returns null when the instance has no DefaultValue. For Enum settings the numeric
        /// default is turned into its display text, for example 1 becomes "Enabled" with the map
        /// above.
        /// </summary>
        public string GetDefaultValue()
        {
            string strDefaultValue = null;

            if (m_ciAdapterSetting.CimInstanceProperties["DefaultValue"].Value != null)
            {
                strDefaultValue = m_ciAdapterSetting.CimInstanceProperties["DefaultValue"].Value.ToString();

                // if the setting is an AdapterSettingEnum, convert DefaultValue's PossibleValues equivalent in the DescriptionMap
                if (m_strSettingClassName == "IANet_AdapterSettingEnum")
                {
                    strDefaultValue = GetDescriptionMapValueFromPossibleValue(Convert.ToInt64(strDefaultValue));
                }
            }

            return strDefaultValue;
        } // public string GetDefaultValue()

        /// <summary>
        /// Finds the driver's own default for the selected setting in the registry. It walks the
        /// numbered subkeys of the class key, picks the one whose NetCfgInstanceId equals the
        /// selected miniport's DeviceID, and reads Ndi\Params\&lt;keyword&gt;\default. It returns
        /// null when the class key, the matching instance or Ndi\Params is absent. When the keyword
        /// subkey is missing it falls back to GetDefaultValue.
        /// </summary>
        public string GetDefaultValueFromRegistry()
        {
            string strDefaultValue = null;

            string strSelMPDevID = m_PROSet.m_SelectedMiniport.CimInstanceProperties["DeviceID"].Value.ToString();
            Microsoft.Win32.RegistryKey KeyInterface = Microsoft.Win32.Registry.LocalMachine;
            KeyInterface = KeyInterface.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}");

            if (KeyInterface != null)
            {
                string[] adapterKeys = KeyInterface.GetSubKeyNames();
                foreach (string adapterKey in adapterKeys)
                {
                    // Instance subkeys are named with digits only, such as "0007"; any other
                    // subkey name is skipped.
                    if (string.IsNullOrEmpty(adapterKey) || !adapterKey.All(char.IsDigit))
                        continue;
                    Microsoft.Win32.RegistryKey underKeys = KeyInterface.OpenSubKey(adapterKey);
                    object NetCfgInstanceId = underKeys.GetValue("NetCfgInstanceId");
                    if (null != NetCfgInstanceId && strSelMPDevID.Equals(NetCfgInstanceId.ToString()))
                    {
                        Microsoft.Win32.RegistryKey SettingKeyParams = underKeys.OpenSubKey("Ndi\\Params");
                        if (null != SettingKeyParams)
                        {
                            string strRegKeyword = m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString();
                            // DCB is read from the *QOS parameter key instead of a key named after
                            // its own keyword.
                            if (strRegKeyword.Equals("DCB"))
                            {
                                strRegKeyword = "*QOS";
                            }
                            Microsoft.Win32.RegistryKey NdiParamsKey = SettingKeyParams;
                            SettingKeyParams = SettingKeyParams.OpenSubKey(strRegKeyword);
                            // The Ndi\Params handle is closed once the child key is open, because
                            // only the child is read from here on.
                            NdiParamsKey.Close();
                            if (null != SettingKeyParams)
                            {
                                object objDefValue = SettingKeyParams.GetValue("default");
                                SettingKeyParams.Close();
                                if (objDefValue != null)
                                {
                                    strDefaultValue = objDefValue.ToString();

                                    // if the setting is an AdapterSettingEnum, convert DefaultValue's PossibleValues equivalent in the DescriptionMap
                                    if (m_strSettingClassName == "IANet_AdapterSettingEnum")
                                    {
                                        // Registry defaults are stored as text, so an Enum default
                                        // such as "1" is parsed and mapped to its description.
                                        strDefaultValue = GetDescriptionMapValueFromPossibleValue(Convert.ToInt64(strDefaultValue));
                                    }
                                }
                            }
                            else
                            {
                                strDefaultValue = GetDefaultValue();
                            }
                        }
                    }
                    underKeys.Close();
                }
                KeyInterface.Close();
            }

            return strDefaultValue;
        } // public string GetDefaultValueFromRegistry()

        /// <summary>
        /// Loads the settings that belong to the named performance profile for the selected
        /// miniport. A failed query is traced and leaves the array null, and CleanUp on the query
        /// object always runs. The result feeds AS_GetSettingPerfProfDefaultValue on the next
        /// refill.
        /// </summary>
        public void AS_SetPerformanceProfileSettings(string strProfileName)
        {
            CimInstance[] PerfProfileSettingsArray = null;

            if (m_PROSet.m_SelectedMiniport != null && !string.IsNullOrEmpty(strProfileName))
            {
                try
                {
                    PerfProfileSettingsArray = m_PROSet.m_IntelNetQueryObject.GetProfileSettings(m_PROSet.m_SelectedMiniport, strProfileName);
                }
                catch
                {
                    Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();
                    tracer.Error("Unable to find profile: " + strProfileName);
                }
                finally
                {
                    m_PROSet.m_IntelNetQueryObject.CleanUp();
                }
            }
            m_ciPerfProfileSettingsArray = PerfProfileSettingsArray;
        } 

        /// <summary>
        /// Finds the selected setting in the loaded profile by RegistryKeyword and returns that
        /// profile's DefaultValue as text. Enum values are mapped to their description. It returns
        /// null when no profile is loaded or the setting is not in it.
        /// </summary>
        public string AS_GetSettingPerfProfDefaultValue()
        {
            string strDefaultValue = null;

            if (m_ciPerfProfileSettingsArray != null && m_ciAdapterSetting!=null)
            {
                string strCurAdapterSetting = m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString();
                CimInstance CimInstance_CurPerfProfileSetting = Array.Find(m_ciPerfProfileSettingsArray, x => ((x.CimInstanceProperties["RegistryKeyword"].Value.ToString()).Equals(strCurAdapterSetting)));

                if (CimInstance_CurPerfProfileSetting != null)
                {
                    strDefaultValue = CimInstance_CurPerfProfileSetting.CimInstanceProperties["DefaultValue"].Value.ToString();
                    // if the setting is an AdapterSettingEnum, convert DefaultValue's PossibleValues equivalent in the DescriptionMap
                    if (m_strSettingClassName == "IANet_AdapterSettingEnum")
                    {
                        strDefaultValue = GetDescriptionMapValueFromPossibleValue(Convert.ToInt64(strDefaultValue));
                    }
                }
            }

            return strDefaultValue;
        } 

        /// <summary>
        /// Looks up the index of the value in the selected setting's PossibleValues and returns the
        /// DescriptionMap entry at that index. For example, with PossibleValues {0, 1, 3} and map
        /// {"Off", "On"}, 1 gives "On", 3 falls past the map and gives "3", and 7 is not found and
        /// gives "7". It relies on m_ciAdapterSetting, so it only works for the current selection.
        /// </summary>
        public string GetDescriptionMapValueFromPossibleValue(long iPossibleValue)
        {
            string strDescriptionMapValue = null;

            int iIndex = Array.FindIndex((long[])m_ciAdapterSetting.CimInstanceProperties["PossibleValues"].Value, delegate (long x) { return x.Equals(iPossibleValue); });
            if (iIndex > -1 && iIndex <= m_strAdapterSettingDescriptionMapValues.Length - 1)
            {
                strDescriptionMapValue = m_strAdapterSettingDescriptionMapValues[iIndex];
            }
            else
            {
                strDescriptionMapValue = iPossibleValue.ToString();
            }

            return strDescriptionMapValue;
        } // public string GetDescriptionMapValueFromPossibleValue(long iPossibleValue)

        /// <summary>
        /// Writes a default into the visible editor, and that editor's change handler then queues
        /// it like a user edit. When a profile default exists and differs from the device default,
        /// a dialog lets the user choose between them or cancel. Multi-string settings match no
        /// case and are left unchanged.
        /// </summary>
        private void ASUseDefault_Click(object sender, EventArgs e)
        {
            if (m_strInfDeviceDefault == null)
            {
                return;
            }
            DEFAULT_OPTION_SELECTION choice = DEFAULT_OPTION_SELECTION.INF_DEVICE_DEFAULT;
            string strDefaultValue = m_strInfDeviceDefault;

            if (m_strPerfProfValue != null && !m_strInfDeviceDefault.Equals(m_strPerfProfValue))
            {
                DefaultPerformanceValue DPV = new DefaultPerformanceValue();
                DPV.DPV_SetStrDefaulValueLabel(m_strInfDeviceDefault);
                DPV.DPV_SetStrPerfProfileValueLabel(m_strPerfProfValue);
                DPV.StartPosition = FormStartPosition.CenterParent;
                DPV.ShowDialog(this);
                bool visible = ASProfileDefaultLabel.Visible;
                PROSet.SetControlVisible(ASProfileDefaultLabel, visible);

                // The selection is read before Dispose, while the dialog object is still usable.
                choice = DPV.DPV_GetSelection();
                DPV.Dispose();
            }

            if (choice == DEFAULT_OPTION_SELECTION.CANCEL)
            {
                return;
            }
            else if (choice == DEFAULT_OPTION_SELECTION.PERF_PROF_DEFAULT)
            {
                strDefaultValue = m_strPerfProfValue;
            }

            switch (m_strSettingClassName)
            {
                case "IANet_AdapterSettingEnum":
                    // Setting Text on a DropDownList combo box selects the item with that text,
                    // which raises SelectedValueChanged and queues the matching number.
                    this.AScomboBox.Text = strDefaultValue;
                    break;

                case "IANet_AdapterSettingInt":
                    // The default text is parsed as an integer. Assigning Value raises
                    // ValueChanged, which queues the change.
                    this.ASnumUpDown.Value = Convert.ToInt32(strDefaultValue);
                    break;

                case "IANet_AdapterSettingString":
                    this.ASTextBox.Text = strDefaultValue;
                    break;
                default:
                    break;
            }
        } // private void ASUseDefault_Click(object sender, EventArgs e)

        /// <summary>
        /// Queues the numeric value, then keeps *NumVFs and VMQueues in balance. During a refill
        /// the queueing call returns at once and the balancing is skipped, so a refill only
        /// displays stored values.
        /// </summary>
        private void ASnumUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_strValueSelected != null)
            {
                if (m_strValueSelected.Equals(ASnumUpDown.Value.ToString()))
                {
                    return;
                }
            }

            m_strValueSelected = ASnumUpDown.Value.ToString();
            UpdateModifedSettingList("RegistryValue", ASnumUpDown.Value);
            // A refill only shows the stored value; the partner follows user edits alone.
            if (m_bNoModify)
            {
                return;
            }

            // Always true, so a VMQueues change recomputes *NumVFs, while a *NumVFs change passes
            // false and recomputes VMQueues.
            bool bVMQVPortsModified = true;
            if (m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*NumVFs"))
            {
                UpdateVPortsSettingDependency(false);
            }
            else if (m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("VMQueues"))
            {
                UpdateVPortsSettingDependency(bVMQVPortsModified);
            }
        } //private void ASnumUpDown_ValueChanged(object sender, EventArgs e)

        /// <summary>
        /// Keeps the sum of *NumVFs and VMQueues equal to the sum of their DefaultValues. The side
        /// that was not edited becomes that total minus the edited side. For example, defaults of
        /// 16 and 48 give 64, so setting VMQueues to 40 sets *NumVFs to 24. The result is written
        /// directly into the partner's instance in the shared array rather than through
        /// UpdateModifedSettingList.
        /// </summary>
        private void UpdateVPortsSettingDependency(bool bVMQVPortsModified = false)
        {
            CimInstance CimInstance_ciVPs = null;
            CimInstance CimInstance_VMQ = null;
            foreach (CimInstance CimInstance_Setting in m_PROSet.m_AdapterSettingObjects)
            {
                if (CimInstance_Setting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("*NumVFs"))
                {
                    CimInstance_ciVPs = CimInstance_Setting;
                }
                else if (CimInstance_Setting.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals("VMQueues"))
                {
                    CimInstance_VMQ = CimInstance_Setting;
                }
            }

            long DefaultInt;
            DefaultInt = (long)CimInstance_ciVPs?.CimInstanceProperties["DefaultValue"].Value + (long)CimInstance_VMQ?.CimInstanceProperties["DefaultValue"].Value;


            if (bVMQVPortsModified)
            {
                long ciVPs;
                ciVPs = DefaultInt - (long)CimInstance_VMQ.CimInstanceProperties["RegistryValue"].Value;
                CimInstance_ciVPs.CimInstanceProperties["RegistryValue"].Value = ciVPs;
                return;
            }

            //updated nuVFs dependency
            long vmq;
            vmq = DefaultInt - (long)CimInstance_ciVPs.CimInstanceProperties["RegistryValue"].Value;
            CimInstance_VMQ.CimInstanceProperties["RegistryValue"].Value = vmq;
        }

        /// <summary>
        /// Only brings the remembered value up to date after a key press and queues nothing, so a
        /// following ValueChanged with the same number returns early.
        /// </summary>
        private void ASnumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_strValueSelected != null)
            {
                if (m_strValueSelected.Equals(ASnumUpDown.Value.ToString()))
                {
                    return;
                }
            }

            m_strValueSelected = ASnumUpDown.Value.ToString();
        }

        /// <summary>
        /// The single path by which an edit is recorded. The first change to a setting snapshots
        /// the instance, writes the value and adds an entry. Later changes compare against the
        /// snapshot: Enum and String settings compare with Equals, Int settings compare as 64-bit
        /// numbers because the numeric box supplies a decimal, and an entry that matches its
        /// original again is removed. Multi-string entries are never removed here. The value is
        /// written into the live instance in every case.
        /// </summary>
        public void UpdateModifedSettingList(string ValueProperty, object value)
        {
            Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();

            if (m_bNoModify)
            {
                return;
            }

            // capture the status of the setting, and add it to the m_ModifiedSettingList array if it has been modified from its
            // original value
            string strSettingDisplayName = m_ciAdapterSetting.CimInstanceProperties["DisplayName"].Value.ToString();
            string strRegKeyword = m_ciAdapterSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString();

            ModifiedSettingClass SettingClass = null;
            // Entries are found by DisplayName, so two settings that share a display name would
            // share one entry.
            if ((m_ModifiedSettingList.Count != 0) && ((SettingClass = m_ModifiedSettingList.Find(x => (x.OriginalSetting.CimInstanceProperties["DisplayName"].Value.ToString().Equals(strSettingDisplayName)))) != null))
            {
                bool isModified = false; // variable for tracking status of the setting
                switch (m_strSettingClassName)
                {
                    case "IANet_AdapterSettingEnum":
                    case "IANet_AdapterSettingString":
                        if (SettingClass.OriginalSetting.CimInstanceProperties["RegistryValue"].Value.Equals(value) == true)
                        {
                            m_ModifiedSettingList.Remove(SettingClass); // setting is back to its original value, remove it from the list
                        }
                        else
                        {
                            isModified = true; // still not the same as the vaule from the CimInstance from the driver
                        }
                        break;

                    case "IANet_AdapterSettingInt":
                        if ((long)SettingClass.OriginalSetting.CimInstanceProperties["RegistryValue"].Value == Convert.ToInt64(value))
                        {
                            m_ModifiedSettingList.Remove(SettingClass); // setting is back to its original value, remove it from the list
                        }
                        else
                        {
                            isModified = true; // still not the same as the vaule from the CimInstance from the driver
                        }

                        break;

                    case "IANet_AdapterSettingMultiString":
                        isModified = true; // still not the same as the vaule from the CimInstance from the driver
                        break;

                    default:
                        break;
                }

                // The value is written even when the entry was just removed, so the shared
                // instance always shows what the editor shows.
                m_ciAdapterSetting.CimInstanceProperties[ValueProperty].Value = value;
                if (isModified == true)
                {
                    SettingClass.ModifiedSetting = m_ciAdapterSetting; // replace the modified setting with the revised modified setting
                }
            }
            else
            {
                SettingClass = new ModifiedSettingClass(); // create a new object to store the original and modified CimInstance
                // The copy is taken before the value is overwritten on the next lines, so
                // OriginalSetting keeps the driver's value for later comparisons.
                CimInstance ciOriginalSetting = new CimInstance(m_ciAdapterSetting);
                SettingClass.OriginalSetting = ciOriginalSetting;
                m_ciAdapterSetting.CimInstanceProperties[ValueProperty].Value = value;
                SettingClass.ModifiedSetting = m_ciAdapterSetting;
                m_ModifiedSettingList.Add(SettingClass);
            }

            // Changing the profile reloads its defaults. The value is a long here, so the profile
            // name passed is its number as text, for example 3 becomes "3".
            if (strRegKeyword.Equals("PerformanceProfile"))
            {
                AS_SetPerformanceProfileSettings(value.ToString());
            }

            // if the array has setting in it or the driverTeams priority order changed or teams themselves were modified, activate the buttons.  Else, deactivate them.
            if (m_ModifiedSettingList.Count() != 0 || m_PROSet.teaming.m_bPriorityChanged || m_PROSet.teaming.m_bTeamChanged)
            {
                PROSet.SetControlEnabled(m_PROSet.ApplyChanges, true);
                PROSet.SetControlEnabled(m_PROSet.DiscardChanges, true);
            }
            else
            {
                PROSet.SetControlEnabled(m_PROSet.ApplyChanges, false);
                PROSet.SetControlEnabled(m_PROSet.DiscardChanges, false);
            }
        }  // public void UpdateModifedSettingList(string ValueProperty, object value)

        /// <summary>
        /// Writes each queued setting and then refreshes. It iterates over a copy because
        /// successful writes remove entries from the list during the loop. Each setting is
        /// validated and passed to ProcessErrorMessages, which decides whether to write it and
        /// whether a reboot is needed; only then does SetObject run and the entry leave the queue.
        /// Entries that are rejected or throw stay queued, and their pending instances are put back
        /// into the reloaded array.
        /// </summary>
        public void ApplyAdapterSettings()
        {
            Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();
            bool bRebootNeeded = false;
            // Cleared first so the flag reflects only the settings written in this run.
            m_bAdapterSettingsRebootRequired = false;

            m_PROSet.ProgressBarStart(m_ModifiedSettingList.Count());
            foreach (ModifiedSettingClass SettingClass in m_ModifiedSettingList.ToList())
            {
                CimMethodResult cimInvokeResult = null;
                string strSettingDisplayName = SettingClass.ModifiedSetting.CimInstanceProperties["DisplayName"].Value.ToString();

                try
                {
                    bool setInstance = false;
                    string strClass = SettingClass.ModifiedSetting.CimSystemProperties.ClassName.ToString();
                    switch (strClass)
                    {
                        case "IANet_AdapterSettingEnum":
                        case "IANet_AdapterSettingString":
                        case "IANet_AdapterSettingMultiString":
                            m_PROSet.ProgressUpdate(OutputMessages.ACUApplyingSettings);
                            bool ValueExist = false;
                            // Passed as true for every class, so validation does not depend on the
                            // device having started.
                            bool EvenIfDeviceNotStarted = true;
                            cimInvokeResult = m_PROSet.m_IntelNetQueryObject.ValidateAdapterSetting(
                                                        SettingClass.ModifiedSetting,
                                                        ValueExist,
                                                        EvenIfDeviceNotStarted);
                            m_PROSet.ProcessErrorMessages(cimInvokeResult, strSettingDisplayName, out setInstance, out bRebootNeeded);
                            break;

                        case "IANet_AdapterSettingInt":
                            m_PROSet.ProgressUpdate(OutputMessages.ACUApplyingSettings);
                            bool ValueExist1 = false;
                            bool EvenIfDeviceNotStarted1 = true;
                            cimInvokeResult = m_PROSet.m_IntelNetQueryObject.ValidateAdapterSetting(
                                                        SettingClass.ModifiedSetting,
                                                        ValueExist1,
                                                        EvenIfDeviceNotStarted1);
                            m_PROSet.ProcessErrorMessages(cimInvokeResult, strSettingDisplayName, out setInstance, out bRebootNeeded);
                            break;

                        default:
                            break;
                    }

                    // bRebootNeeded is overwritten for each setting but only read when that
                    // setting is actually written.
                    if (setInstance == true)
                    {
                        m_PROSet.m_IntelNetQueryObject.SetObject(SettingClass.ModifiedSetting);
                        m_ModifiedSettingList.Remove(SettingClass); // remove the modified setting from the changed instance list
                        if (bRebootNeeded == true)
                        {
                            m_bAdapterSettingsRebootRequired = true;
                        }
                    }
                }
                catch
                {
                    // A failure is reported and the entry stays queued, so the user can retry or
                    // discard it.
                    tracer.Error("Error occured applying the adapter setting " + strSettingDisplayName);
                    MessageBox.Show(this, string.Format(OutputMessages.ACUErrorModifyingSetting, strSettingDisplayName),
                        OutputMessages.ACUErrorSetting + strSettingDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // leave the original values and update buttons
                    PROSet.SetControlEnabled(m_PROSet.ApplyChanges, true);
                    PROSet.SetControlEnabled(m_PROSet.DiscardChanges, true);
                }
                finally
                {
                    m_PROSet.m_IntelNetQueryObject.CleanUp();
                }

                m_PROSet.ProgressBarRunning();
            }

            // reload the adapter settings
            m_PROSet.GetAdapterSettings();

            // Resync the m_ModifiedSettingList with the newly received adapter setting objects
            foreach (ModifiedSettingClass SettingClass in m_ModifiedSettingList)
            {
                // Replaces the freshly loaded instance that has the same RegistryKeyword with the
                // pending one, so the editors keep showing the unsaved value after the reload.
                CimInstance ciOrigSetting = Array.Find(m_PROSet.m_AdapterSettingObjects, 
                    x => x.CimInstanceProperties["RegistryKeyword"].Value.ToString().Equals(SettingClass.OriginalSetting.CimInstanceProperties["RegistryKeyword"].Value.ToString()));
                List<CimInstance> ciAdapterSettings = m_PROSet.m_AdapterSettingObjects.ToList();
                ciAdapterSettings.Remove(ciOrigSetting);
                ciOrigSetting = SettingClass.ModifiedSetting;
                ciAdapterSettings.Add(ciOrigSetting);
                // The array is rebuilt for each leftover entry, and the pending instance moves to
                // the end of it.
                m_PROSet.m_AdapterSettingObjects = ciAdapterSettings.ToArray();

                // set the attributes back to previous state
                PROSet.SetControlEnabled(m_PROSet.ApplyChanges, true);
                PROSet.SetControlEnabled(m_PROSet.DiscardChanges, true);
            }
            m_bNoModify = true; // suppress the modification tracking
            // Refills with tracking off, so the reloaded values are displayed without being queued
            // again.
            UpdateSettingControlsForSelectedAdapter();

            m_bNoModify = false;
            m_PROSet.ProgressBarFinished();
        } // public void ApplyAdapterSettings()

        /// <summary>
        /// Adds the number in the port box to the LLI port list. The list is capped at eight rows,
        /// and a port already present in RegistryValue is rejected. For example, {"80", "443"} plus
        /// 8080 becomes {"80", "443", "8080"}, which is queued as the new RegistryValue.
        /// </summary>
        private void LLIPortAdd_Click(object sender, EventArgs e)
        {
            Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();

            if (checkListView.Items.Count == 8)
            {
                MessageBox.Show(this, OutputMessages.ACULLIPortMax, "Intel® PROSet Adapter Configuration Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string[] LLIPorts = (string[])m_ciAdapterSetting.CimInstanceProperties["RegistryValue"].Value;
            // A new array one slot longer is built because the existing RegistryValue array has a
            // fixed length.
            string[] LLIPortNew = new string[LLIPorts.Count() + 1];
            for (int iValueCount = 0; iValueCount < LLIPorts.Count(); iValueCount++)
            {
                if (LLIPorts[iValueCount] == LLINumUpDown.Value.ToString())
                {
                    MessageBox.Show(this, OutputMessages.ACULLIPortDup, "Intel® PROSet Adapter Configuration Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                LLIPortNew[iValueCount] = LLIPorts[iValueCount];
            }

            // Display LLI Port on UI
            PROSet.CheckListViewAddItems(checkListView, new ListViewItem(new string[] { "", LLINumUpDown.Value.ToString() }));

            // The new port fills the last slot, after the copied entries.
            int iIndex = LLIPortNew.Count() - 1;
            LLIPortNew[iIndex] = LLINumUpDown.Value.ToString();

            UpdateModifedSettingList("RegistryValue", LLIPortNew);
        } // private void LLIPortAdd_Click(object sender, EventArgs e)

        /// <summary>
        /// Removes the checked rows and queues the ports that remain, read from each row's second
        /// column, as the new RegistryValue. With nothing checked the same list is queued again,
        /// which still marks a multi-string setting as modified.
        /// </summary>
        private void LLIPortRemoveButton_Click(object sender, EventArgs e)
        {
            Intel.PROSet.CommonInterface.TraceObj tracer = new Intel.PROSet.CommonInterface.TraceObj();

            if (checkListView.Items.Count > 0)
            {
                foreach (ListViewItem item in checkListView.CheckedItems)
                {
                    checkListView.Items.Remove(item);
                }

                string[] LLIPortNew = new string[checkListView.Items.Count];
                for (int i = 0; i < checkListView.Items.Count; ++i)
                {
                    LLIPortNew[i] = checkListView.Items[i].SubItems[1].Text;
                }

                UpdateModifedSettingList("RegistryValue", LLIPortNew);
            }
        } // private void LLIPortRemoveButton_Click(object sender, EventArgs e)

        private void LLIPortAdd_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        } // private void LLIPortAdd_MouseEnter(object sender, EventArgs e)

        private void LLIPortAdd_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }// private void LLIPortAdd_MouseLeave(object sender, EventArgs e)

        private void LLIPortRemoveButton_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        } // private void LLIPortRemoveButton_MouseEnter(object sender, EventArgs e)

        private void LLIPortRemoveButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        } // private void LLIPortRemoveButton_MouseLeave(object sender, EventArgs e) 

        

		/// <summary>
		/// The owner sizes the drop-down for the combo box that raised the event.
		/// </summary>
		private void AScomboBox_DropDown(object sender, EventArgs e)
		{
            m_PROSet.ResetComboboxDropDownWidth(sender);
		}

        /// <summary>
        /// Returns true when the selection is *FlowControl, after showing the normal help topic for
        /// a writable setting or the "FlowControlDisabled" topic for a read-only one. The caller
        /// then skips the generic help.
        /// </summary>
        private bool FlowControlSelectedMinihelpHandling()
        {
            bool bModeChange = false;

            if (m_strSelectedRegistryKeyword.Equals("*FlowControl"))
            {
                if ((bool)(m_ciAdapterSetting.CimInstanceProperties["Writable"].Value))

                {
                    Help.PrintHelpURLText(m_strSelectedRegistryKeyword);
                }
                else
                {
                    Help.PrintHelpURLText("FlowControlDisabled");
                }

                bModeChange = true;
            }

            return bModeChange;
        }

        /// <summary>
        /// Returns true for *EncapsulatedPacketTaskOffload. A miniport that has the NVGRE offload
        /// capability gets its own help topic.
        /// </summary>
        private bool EncapsulatedOffloadSelectedMinihelpHandling()
        {
            bool bModeChange = false;

            if (m_strSelectedRegistryKeyword.Equals("*EncapsulatedPacketTaskOffload"))
            {
                if (CommonCode.IsCapabilityPresent(this.m_PROSet.m_SelectedMiniport, (int)CommonCode.DEVICE_CAPABILITY.EncapsulatedPacketTaskOffloadNvgre))
                {
                    Help.PrintHelpURLText("encapsulated_task_offload_npar");
                }
                else
                {
                    Help.PrintHelpURLText(m_strSelectedRegistryKeyword);
                }

                bModeChange = true;
            }

            return bModeChange;
        }



        /// <summary>
        /// Opens the owner's help panel for the keyword of the selected setting.
        /// </summary>
        private void AdapterSettingsInfoHelpIcon_Click(object sender, EventArgs e)
        {
            m_PROSet.HelpPanelUp(m_strSelectedRegistryKeyword);
        }

        private void AdapterSettingsInfoHelpIcon_MouseEnter(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
        } 

        private void AdapterSettingsInfoHelpIcon_MouseLeave(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        } 

        /// <summary>
        /// Disposes the designer container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Notable settings: the combo box's SelectedValueChanged event runs
        /// AScomboBox_SelectedIndexChanged, the text box accepts at most 12 characters, the port
        /// box ranges from 1 to 65535, and the setting list sorts its entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.ASBody = new System.Windows.Forms.Panel();
            this.ASList = new System.Windows.Forms.ListBox();
            this.ASValueBody = new System.Windows.Forms.Panel();
            this.checkListView = new Common.CheckListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.LLIPortsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ASProfileDefault = new System.Windows.Forms.Label();
            this.ASProfileDefaultLabel = new System.Windows.Forms.Label();
            this.AScomboBox = new System.Windows.Forms.ComboBox();
            this.LLIPortRemoveButton = new System.Windows.Forms.Button();
            this.LLIPortAdd = new System.Windows.Forms.PictureBox();
            this.LLINumUpDown = new System.Windows.Forms.NumericUpDown();
            this.ASTextBox = new System.Windows.Forms.TextBox();
            this.ASnumUpDown = new System.Windows.Forms.NumericUpDown();
            this.CurrentValueLabel = new System.Windows.Forms.Label();
            this.ASDeviceDefault = new System.Windows.Forms.Label();
            this.ASUseDefault = new System.Windows.Forms.Button();
            this.ASDeviceDefaultLabel = new System.Windows.Forms.Label();
            this.ASHeader = new System.Windows.Forms.Panel();
            this.AdapterSettingsInfoHelpIcon = new System.Windows.Forms.PictureBox();
            this.ASArrow = new System.Windows.Forms.PictureBox();
            this.ASTitleLabel = new System.Windows.Forms.Label();
            this.ASBody.SuspendLayout();
            this.ASValueBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LLIPortAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LLINumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ASnumUpDown)).BeginInit();
            this.ASHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdapterSettingsInfoHelpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ASArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // ASBody
            // 
            this.ASBody.Controls.Add(this.ASList);
            this.ASBody.Controls.Add(this.ASValueBody);
            this.ASBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ASBody.Location = new System.Drawing.Point(0, 34);
            this.ASBody.Margin = new System.Windows.Forms.Padding(0);
            this.ASBody.Name = "ASBody";
            this.ASBody.Size = new System.Drawing.Size(414, 355);
            this.ASBody.TabIndex = 1;
            // 
            // ASList
            // 
            this.ASList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ASList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ASList.FormattingEnabled = true;
            this.ASList.HorizontalScrollbar = true;
            this.ASList.IntegralHeight = false;
            this.ASList.ItemHeight = 19;
            this.ASList.Location = new System.Drawing.Point(3, 8);
            this.ASList.Name = "ASList";
            this.ASList.ScrollAlwaysVisible = true;
            this.ASList.Size = new System.Drawing.Size(210, 344);
            this.ASList.Sorted = true;
            this.ASList.TabIndex = 19;
            this.ASList.SelectedIndexChanged += new System.EventHandler(this.ASList_SelectedIndexChanged);
            // 
            // ASValueBody
            // 
            this.ASValueBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ASValueBody.Controls.Add(this.checkListView);
            this.ASValueBody.Controls.Add(this.ASProfileDefault);
            this.ASValueBody.Controls.Add(this.ASProfileDefaultLabel);
            this.ASValueBody.Controls.Add(this.AScomboBox);
            this.ASValueBody.Controls.Add(this.LLIPortRemoveButton);
            this.ASValueBody.Controls.Add(this.LLIPortAdd);
            this.ASValueBody.Controls.Add(this.LLINumUpDown);
            this.ASValueBody.Controls.Add(this.ASTextBox);
            this.ASValueBody.Controls.Add(this.ASnumUpDown);
            this.ASValueBody.Controls.Add(this.CurrentValueLabel);
            this.ASValueBody.Controls.Add(this.ASDeviceDefault);
            this.ASValueBody.Controls.Add(this.ASUseDefault);
            this.ASValueBody.Controls.Add(this.ASDeviceDefaultLabel);
            this.ASValueBody.Location = new System.Drawing.Point(221, 5);
            this.ASValueBody.Name = "ASValueBody";
            this.ASValueBody.Size = new System.Drawing.Size(187, 337);
            this.ASValueBody.TabIndex = 26;
            // 
            // checkListView
            // 
            this.checkListView.AllowManualSorting = true;
            this.checkListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkListView.CheckBoxes = true;
            this.checkListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.LLIPortsColumnHeader});
            this.checkListView.Font = new System.Drawing.Font("Intel Clear", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListView.HeaderCheckbox = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            this.checkListView.Location = new System.Drawing.Point(5, 56);
            this.checkListView.Name = "checkListView";
            this.checkListView.OwnerDraw = true;
            this.checkListView.RemoveCaption = "";
            this.checkListView.RemoveMessage = "";
            this.checkListView.Size = new System.Drawing.Size(171, 194);
            this.checkListView.SortColumn = 1;
            this.checkListView.TabIndex = 29;
            this.checkListView.UseCompatibleStateImageBehavior = false;
            this.checkListView.UseRemoveColumn = false;
            this.checkListView.View = System.Windows.Forms.View.Details;
            this.checkListView.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 25;
            // 
            // LLIPortsColumnHeader
            // 
            this.LLIPortsColumnHeader.Text = "Ports";
            this.LLIPortsColumnHeader.Width = 80;
            // 
            // ASProfileDefault
            // 
            this.ASProfileDefault.AutoSize = true;
            this.ASProfileDefault.Location = new System.Drawing.Point(9, 138);
            this.ASProfileDefault.MaximumSize = new System.Drawing.Size(175, 0);
            this.ASProfileDefault.Name = "ASProfileDefault";
            this.ASProfileDefault.Size = new System.Drawing.Size(0, 19);
            this.ASProfileDefault.TabIndex = 33;
            // 
            // ASProfileDefaultLabel
            // 
            this.ASProfileDefaultLabel.AutoSize = true;
            this.ASProfileDefaultLabel.Font = new System.Drawing.Font("Intel Clear", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ASProfileDefaultLabel.Location = new System.Drawing.Point(3, 118);
            this.ASProfileDefaultLabel.MaximumSize = new System.Drawing.Size(183, 0);
            this.ASProfileDefaultLabel.Name = "ASProfileDefaultLabel";
            this.ASProfileDefaultLabel.Size = new System.Drawing.Size(90, 20);
            this.ASProfileDefaultLabel.TabIndex = 32;
            this.ASProfileDefaultLabel.Text = "Profile Value: ";
            // 
            // AScomboBox
            // 
            this.AScomboBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AScomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AScomboBox.Font = new System.Drawing.Font("Intel Clear", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AScomboBox.FormattingEnabled = true;
            this.AScomboBox.Location = new System.Drawing.Point(5, 25);
            this.AScomboBox.Name = "AScomboBox";
            this.AScomboBox.Size = new System.Drawing.Size(171, 27);
            this.AScomboBox.Sorted = true;
            this.AScomboBox.TabIndex = 24;
            this.AScomboBox.DropDown += new System.EventHandler(this.AScomboBox_DropDown);
            this.AScomboBox.SelectedValueChanged += new System.EventHandler(this.AScomboBox_SelectedIndexChanged);
            // 
            // LLIPortRemoveButton
            // 
            this.LLIPortRemoveButton.Location = new System.Drawing.Point(5, 256);
            this.LLIPortRemoveButton.Name = "LLIPortRemoveButton";
            this.LLIPortRemoveButton.Size = new System.Drawing.Size(171, 27);
            this.LLIPortRemoveButton.TabIndex = 31;
            this.LLIPortRemoveButton.Text = "Remove Selected";
            this.LLIPortRemoveButton.UseVisualStyleBackColor = true;
            this.LLIPortRemoveButton.Visible = false;
            this.LLIPortRemoveButton.Click += new System.EventHandler(this.LLIPortRemoveButton_Click);
            this.LLIPortRemoveButton.MouseEnter += new System.EventHandler(this.LLIPortRemoveButton_MouseEnter);
            this.LLIPortRemoveButton.MouseLeave += new System.EventHandler(this.LLIPortRemoveButton_MouseLeave);
            // 
            // LLIPortAdd
            // 
            this.LLIPortAdd.Image = Properties.Resources._008b_plus_outlined;
            this.LLIPortAdd.Location = new System.Drawing.Point(147, 26);
            this.LLIPortAdd.Name = "LLIPortAdd";
            this.LLIPortAdd.Size = new System.Drawing.Size(29, 23);
            this.LLIPortAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LLIPortAdd.TabIndex = 30;
            this.LLIPortAdd.TabStop = false;
            this.LLIPortAdd.Click += new System.EventHandler(this.LLIPortAdd_Click);
            this.LLIPortAdd.MouseEnter += new System.EventHandler(this.LLIPortAdd_MouseEnter);
            this.LLIPortAdd.MouseLeave += new System.EventHandler(this.LLIPortAdd_MouseLeave);
            // 
            // LLINumUpDown
            // 
            this.LLINumUpDown.Location = new System.Drawing.Point(5, 27);
            this.LLINumUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.LLINumUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LLINumUpDown.Name = "LLINumUpDown";
            this.LLINumUpDown.Size = new System.Drawing.Size(136, 22);
            this.LLINumUpDown.TabIndex = 30;
            this.LLINumUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ASTextBox
            // 
            this.ASTextBox.Location = new System.Drawing.Point(5, 26);
            this.ASTextBox.MaxLength = 12;
            this.ASTextBox.Name = "ASTextBox";
            this.ASTextBox.Size = new System.Drawing.Size(171, 22);
            this.ASTextBox.TabIndex = 28;
            this.ASTextBox.TextChanged += new System.EventHandler(this.ASTextBox_TextChanged);
            // 
            // ASnumUpDown
            // 
            this.ASnumUpDown.Location = new System.Drawing.Point(5, 26);
            this.ASnumUpDown.Name = "ASnumUpDown";
            this.ASnumUpDown.Size = new System.Drawing.Size(168, 22);
            this.ASnumUpDown.TabIndex = 26;
            this.ASnumUpDown.ValueChanged += new System.EventHandler(this.ASnumUpDown_ValueChanged);
            this.ASnumUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ASnumUpDown_KeyUp);
            // 
            // CurrentValueLabel
            // 
            this.CurrentValueLabel.AutoSize = true;
            this.CurrentValueLabel.Font = new System.Drawing.Font("Intel Clear", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentValueLabel.Location = new System.Drawing.Point(3, 3);
            this.CurrentValueLabel.Name = "CurrentValueLabel";
            this.CurrentValueLabel.Size = new System.Drawing.Size(94, 20);
            this.CurrentValueLabel.TabIndex = 20;
            this.CurrentValueLabel.Text = "Current Value:";
            // 
            // ASDeviceDefault
            // 
            this.ASDeviceDefault.AutoSize = true;
            this.ASDeviceDefault.Location = new System.Drawing.Point(9, 83);
            this.ASDeviceDefault.MaximumSize = new System.Drawing.Size(175, 0);
            this.ASDeviceDefault.Name = "ASDeviceDefault";
            this.ASDeviceDefault.Size = new System.Drawing.Size(0, 19);
            this.ASDeviceDefault.TabIndex = 25;
            // 
            // ASUseDefault
            // 
            this.ASUseDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ASUseDefault.Font = new System.Drawing.Font("Intel Clear", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ASUseDefault.Location = new System.Drawing.Point(5, 171);
            this.ASUseDefault.Name = "ASUseDefault";
            this.ASUseDefault.Size = new System.Drawing.Size(171, 31);
            this.ASUseDefault.TabIndex = 22;
            this.ASUseDefault.Text = "Use Default";
            this.ASUseDefault.UseVisualStyleBackColor = true;
            this.ASUseDefault.Click += new System.EventHandler(this.ASUseDefault_Click);
            // 
            // ASDeviceDefaultLabel
            // 
            this.ASDeviceDefaultLabel.AutoSize = true;
            this.ASDeviceDefaultLabel.Font = new System.Drawing.Font("Intel Clear", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ASDeviceDefaultLabel.Location = new System.Drawing.Point(3, 64);
            this.ASDeviceDefaultLabel.MaximumSize = new System.Drawing.Size(183, 0);
            this.ASDeviceDefaultLabel.Name = "ASDeviceDefaultLabel";
            this.ASDeviceDefaultLabel.Size = new System.Drawing.Size(101, 20);
            this.ASDeviceDefaultLabel.TabIndex = 23;
            this.ASDeviceDefaultLabel.Text = "Device Default: ";
            // 
            // ASHeader
            // 
            this.ASHeader.BackColor = System.Drawing.Color.LightGray;
            this.ASHeader.Controls.Add(this.AdapterSettingsInfoHelpIcon);
            this.ASHeader.Controls.Add(this.ASArrow);
            this.ASHeader.Controls.Add(this.ASTitleLabel);
            this.ASHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ASHeader.Location = new System.Drawing.Point(0, 0);
            this.ASHeader.Name = "ASHeader";
            this.ASHeader.Size = new System.Drawing.Size(414, 34);
            this.ASHeader.TabIndex = 0;
            // 
            // AdapterSettingsInfoHelpIcon
            // 
            this.AdapterSettingsInfoHelpIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AdapterSettingsInfoHelpIcon.Image = Properties.Resources.help_grey;
            this.AdapterSettingsInfoHelpIcon.Location = new System.Drawing.Point(359, 5);
            this.AdapterSettingsInfoHelpIcon.Name = "AdapterSettingsInfoHelpIcon";
            this.AdapterSettingsInfoHelpIcon.Size = new System.Drawing.Size(23, 21);
            this.AdapterSettingsInfoHelpIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.AdapterSettingsInfoHelpIcon.TabIndex = 3;
            this.AdapterSettingsInfoHelpIcon.TabStop = false;
            this.AdapterSettingsInfoHelpIcon.Click += new System.EventHandler(this.AdapterSettingsInfoHelpIcon_Click);
            this.AdapterSettingsInfoHelpIcon.MouseEnter += new System.EventHandler(this.AdapterSettingsInfoHelpIcon_MouseEnter);
            this.AdapterSettingsInfoHelpIcon.MouseLeave += new System.EventHandler(this.AdapterSettingsInfoHelpIcon_MouseLeave);
            // 
            // ASArrow
            // 
            this.ASArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ASArrow.Image = Properties.Resources._076_up;
            this.ASArrow.Location = new System.Drawing.Point(388, 9);
            this.ASArrow.Name = "ASArrow";
            this.ASArrow.Size = new System.Drawing.Size(20, 12);
            this.ASArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ASArrow.TabIndex = 1;
            this.ASArrow.TabStop = false;
            this.ASArrow.Click += new System.EventHandler(this.ASArrow_Click);
            this.ASArrow.MouseEnter += new System.EventHandler(this.ASArrow_MouseEnter);
            this.ASArrow.MouseLeave += new System.EventHandler(this.ASArrow_MouseLeave);
            // 
            // ASTitleLabel
            // 
            this.ASTitleLabel.AutoSize = true;
            this.ASTitleLabel.Font = new System.Drawing.Font("Intel Clear", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ASTitleLabel.Location = new System.Drawing.Point(4, 4);
            this.ASTitleLabel.Name = "ASTitleLabel";
            this.ASTitleLabel.Size = new System.Drawing.Size(133, 23);
            this.ASTitleLabel.TabIndex = 0;
            this.ASTitleLabel.Text = "Adapter Settings";
            // 
            // AdapterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ASBody);
            this.Controls.Add(this.ASHeader);
            this.Font = new System.Drawing.Font("Intel Clear", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AdapterSettings";
            this.Size = new System.Drawing.Size(414, 389);
            this.ASBody.ResumeLayout(false);
            this.ASValueBody.ResumeLayout(false);
            this.ASValueBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LLIPortAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LLINumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ASnumUpDown)).EndInit();
            this.ASHeader.ResumeLayout(false);
            this.ASHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdapterSettingsInfoHelpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ASArrow)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
