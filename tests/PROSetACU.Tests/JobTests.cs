/*
 * Each test either runs the program's entry point through Launch or opens the main window with
 * OpenWindow. It then drives controls looked up by field name with Find, answers dialogs through
 * Answer, and checks controls, the window's setting objects and the pending modified-setting list.
 * Stored reads values back through a WMI query, so a test sees what was written and not only what
 * is displayed. The constructor calls Ready first, and since xUnit builds a new instance per test,
 * that runs before every test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Intel.Network;
using Intel.PROSet.CommonInterface;
using Microsoft.Management.Infrastructure;
using Microsoft.Win32;
using Xunit;
using Help = Intel.Network.Help;
using static PROSetACU.Tests.TestMachine;

namespace PROSetACU.Tests
{
    /// <summary>
    /// One test a job (shared/DESIGN.md), each driving the main window the way Program.Main starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The same text is used as the mutex name Launch looks for after Main returns.
        /// </summary>
        private const string Title = "Intel® PROSet Adapter Configuration Utility";

        public JobTests()
        {
            Ready();
        }

        private static CimInstance Stored(string strKeyword)
        {
            // Single throws unless exactly one instance matches the keyword under that ParentId,
            // so a missing or duplicated setting fails the test. The keyword is concatenated into
            // the WQL, so callers pass only literals without quotes.
            return new IntelNetWMIQuery(@"root\IntelNCS2").WQLSelectQuery("IANet_AdapterSetting",
                "ParentId = '{3A5B7C9D-0E1F-4A2B-8C3D-4E5F6A7B8C91}' AND RegistryKeyword = '" + strKeyword + "'", -1).Single();
        }

        private static AdapterSettings Settings(PROSet Window)
        {
            // m_AdapterSettings is the settings panel, whose m_ModifiedSettingList holds the edits
            // not yet applied.
            return Find<AdapterSettings>(Window, "m_AdapterSettings");
        }

        private static void Click(Control control)
        {
            // PictureBox has no PerformClick, so clicks on the picture controls are raised through
            // OnClick.
            Raise(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Runs Program.Main, answering its dialogs. Mono keeps a named mutex that a returning Main left
        /// owned, where Windows ends the process; it is released here so the next start finds it free.
        /// </summary>
        private static string[] Launch()
        {
            // Answer returns the texts it recorded while the entry point ran. Launch hands them
            // back in the order they were shown.
            string[] Shown = Answer(() => typeof(PROSet).Assembly.EntryPoint.Invoke(null, null)).ToArray();
            Mutex Left;
            if (Mutex.TryOpenExisting(Title, out Left))
            {
                Left.ReleaseMutex();
                Left.Dispose();
            }
            return Shown;
        }

        [Fact]
        public void J1_StartRefusesLowOSBuildAndOtherVersionThenOpensMainWindow()
        {
            using (RegistryKey Dmix = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\DMIX", true))
            {
                try
                {
                    // Build 17681 yields only ACUNoOSSupport, while 17682 passes the OS check.
                    Dmix.SetValue("OSBuildNumber", 17681);
                    Assert.Equal(new[] { OutputMessages.ACUNoOSSupport }, Launch());
                    Dmix.SetValue("OSBuildNumber", 17682);
                    Dmix.SetValue("PROSetVersion", "1.0.0");
                    Assert.Equal(new[] { OutputMessages.ACUIncompatibleVersion }, Launch());
                    Dmix.DeleteValue("PROSetVersion");
                    Assert.Equal(new[] { OutputMessages.ACUIncompatibleVersion }, Launch());
                    Dmix.SetValue("PROSetVersion", "1.0.0.0");
                    Assert.Equal(new[] { OutputMessages.ACUTitle }, Launch());
                }
                finally
                {
                    Dmix.SetValue("OSBuildNumber", 17763);
                    Dmix.SetValue("PROSetVersion", "1.0.0.0");
                }
            }
        }

        [Fact]
        public void J2_AdapterTreeCarriesStatesAndShowsRecoveryPanel()
        {
            using (PROSet Window = OpenWindow())
            {
                TreeView Tree = Find<TreeView>(Window, "AdapterTree");
                Assert.Equal(new[] { "Ethernet Controller (Port 1)", "Ethernet Controller (Port 2)", "Ethernet Controller (Port 3)", "Ethernet Controller (Port 4)" },
                    Tree.Nodes.Cast<TreeNode>().Select(x => x.Text));
                // GetNode_mState reads each node's state. Port 4 carries DISABLED and ROLLBACK
                // combined, and the phantom port 3 is drawn in GrayText.
                Assert.Equal(new[] { MINIPORT_STATE.NORMAL, MINIPORT_STATE.RECOVERY, MINIPORT_STATE.PHANTOM, MINIPORT_STATE.DISABLED | MINIPORT_STATE.ROLLBACK },
                    Tree.Nodes.Cast<TreeNode>().Select(PROSet.GetNode_mState).ToArray());
                Assert.Equal(SystemColors.GrayText, Tree.Nodes[2].ForeColor);

                // A recovery-state adapter shows the error panel instead of the settings, and no
                // setting objects are loaded for it.
                Tree.SelectedNode = Tree.Nodes[1];
                Assert.True(Find<ErrorAdapter>(Window, "m_ErrorAdapter").Visible);
                Assert.False(Find<AdapterSettings>(Window, "m_AdapterSettings").Visible);
                Assert.Empty(Window.m_AdapterSettingObjects);

                // The disabled, rolled-back adapter lists only two settings, with the error panel
                // hidden again.
                Tree.SelectedNode = Tree.Nodes[3];
                Assert.False(Find<ErrorAdapter>(Window, "m_ErrorAdapter").Visible);
                Assert.Equal(new object[] { "Low Power State", "Native DCB Only" }, Find<ListBox>(Window, "ASList").Items.Cast<object>());
            }
        }

        [Fact]
        public void J3_EachSettingShowsItsEditorDefaultsAndLocks()
        {
            using (PROSet Window = OpenWindow())
            {
                ComboBox Combo = Find<ComboBox>(Window, "AScomboBox");
                NumericUpDown Number = Find<NumericUpDown>(Window, "ASnumUpDown");
                Label DeviceDefault = Find<Label>(Window, "ASDeviceDefault");
                Label ProfileDefault = Find<Label>(Window, "ASProfileDefault");
                // The first adapter, selected at open, lists 16 settings.
                Assert.Equal(16, Find<ListBox>(Window, "ASList").Items.Count);

                Select(Window, "Flow Control");
                Assert.True(Combo.Visible && Combo.Enabled);
                Assert.False(Number.Visible);
                Assert.Equal(new object[] { "Disabled", "Rx & Tx Enabled", "Rx Enabled", "Tx Enabled" }, Combo.Items.Cast<object>());
                Assert.Equal("Rx & Tx Enabled", Combo.SelectedItem);
                Assert.Equal("Rx & Tx Enabled", DeviceDefault.Text);
                // Flow Control has no profile value, so the profile default label stays hidden.
                Assert.False(ProfileDefault.Visible);

                // RSS queues keep the driver's order; device default from the registry, profile value beside it.
                Select(Window, "Maximum Number of RSS Queues");
                Assert.Equal(new object[] { "1 Queue", "2 Queues", "4 Queues", "8 Queues", "16 Queues" }, Combo.Items.Cast<object>());
                Assert.Equal("4 Queues", DeviceDefault.Text);
                Assert.True(ProfileDefault.Visible);
                Assert.Equal("8 Queues", ProfileDefault.Text);

                // A value past the DescriptionMap is listed as its number, and choosing it maps back.
                Window.m_AdapterSettingObjects.Single(x => x.CimInstanceProperties["RegistryKeyword"].Value.Equals("*PriorityVLANTag"))
                    .CimInstanceProperties["DescriptionMap"].Value = new[] { "Disabled", "Priority", "VLAN" };
                Select(Window, "Packet Priority & VLAN");
                // With a three-name map, stored value 3 has no name, so "3" is listed first and
                // selected. Choosing "VLAN" and then "3" again returns to the stored value, which
                // leaves nothing pending.
                Assert.Equal(new object[] { "3", "Disabled", "Priority", "VLAN" }, Combo.Items.Cast<object>());
                Assert.Equal("3", Combo.SelectedItem);
                Combo.SelectedItem = "VLAN";
                Combo.SelectedItem = "3";
                Assert.Empty(Settings(Window).m_ModifiedSettingList);

                Select(Window, "Receive Buffers");
                Assert.True(Number.Visible && !Combo.Visible);
                // Expected range 128 to 4096, step 8, current 512, while the device default label
                // reads 256.
                Assert.Equal(new[] { 128m, 4096m, 8m, 512m }, new[] { Number.Minimum, Number.Maximum, Number.Increment, Number.Value });
                Assert.Equal("256", DeviceDefault.Text);

                Select(Window, "Locally Administered Address");
                Assert.True(Find<TextBox>(Window, "ASTextBox").Visible && !Number.Visible);

                // The port list setting uses the check list view and hides Use Default. Number of
                // Virtual Functions also hides both Use Default and the device default.
                Select(Window, "Low Latency Interrupt Ports");
                Assert.True(Find<Common.CheckListView>(Window, "checkListView").Visible);
                Assert.False(Find<Button>(Window, "ASUseDefault").Visible);

                Select(Window, "Number of Virtual Functions");
                Assert.False(Find<Button>(Window, "ASUseDefault").Visible);
                Assert.False(DeviceDefault.Visible);

                // A setting that is not writable, then DCB on locking flow control and LLI off its ports.
                TreeView Tree = Find<TreeView>(Window, "AdapterTree");
                // On port 4, Native DCB Only is read-only, so both the combo and Use Default are
                // disabled.
                Tree.SelectedNode = Tree.Nodes[3];
                Select(Window, "Native DCB Only");
                Assert.False(Combo.Enabled || Find<Button>(Window, "ASUseDefault").Enabled);
                Tree.SelectedNode = Tree.Nodes[0];
                Select(Window, "Data Center Bridging");
                // These edits are only pending, yet the dependent editors lock at once: DCB
                // enabled locks Flow Control, and LLI disabled locks the port list.
                Combo.SelectedItem = "Enabled";
                Select(Window, "Flow Control");
                Assert.False(Combo.Enabled);
                Select(Window, "Low Latency Interrupts");
                Combo.SelectedItem = "Disabled";
                Select(Window, "Low Latency Interrupt Ports");
                Assert.False(Find<Common.CheckListView>(Window, "checkListView").Enabled);
            }
        }

        [Fact]
        public void J4_ApplyWritesWhatTheProviderAcceptsAndAsksForRestart()
        {
            using (PROSet Window = OpenWindow())
            {
                // Four edits become pending. Receive Buffers 130 is off the 8-step grid from 128,
                // since 130 − 128 = 2. The address is first typed short and then as 12 hex digits.
                Select(Window, "Jumbo Packet");
                Find<ComboBox>(Window, "AScomboBox").SelectedItem = "9014 Bytes";
                Assert.True(Window.ApplyChanges.Enabled && Window.DiscardChanges.Enabled);
                Select(Window, "Receive Buffers");
                Find<NumericUpDown>(Window, "ASnumUpDown").Value = 130;
                Select(Window, "Locally Administered Address");
                Find<TextBox>(Window, "ASTextBox").Text = "00AA";
                Find<TextBox>(Window, "ASTextBox").Text = "00AA11BB22CC";
                Select(Window, "SR-IOV");
                Find<ComboBox>(Window, "AScomboBox").SelectedItem = "Disabled";

                // Dialog answers are given in order: No to the Jumbo Packet connectivity warning,
                // OK to the Receive Buffers range error, OK to the SR-IOV restart note, and Yes to
                // the reboot prompt.
                var Shown = Answer(() => Window.ApplyChanges.PerformClick(), DialogResult.No, DialogResult.OK, DialogResult.OK, DialogResult.Yes);
                Assert.Equal(4, Shown.Count);
                Assert.StartsWith("Changing Jumbo Packet causes a momentary loss of connectivity.", Shown[0]);
                Assert.Equal("Receive Buffers must be between 128 and 4096 in steps of 8.", Shown[1]);
                Assert.Equal("Changes to SR-IOV take effect after the computer restarts.", Shown[2]);
                Assert.Equal(OutputMessages.ACURebootRequired, Shown[3]);
                // Only SR-IOV and the address reach the store. Jumbo stays 1514 because its
                // warning was declined, and it stays pending together with Receive Buffers. That
                // keeps Apply enabled while SR-IOV still shows Disabled.
                Assert.Equal(0L, Stored("*SRIOV").CimInstanceProperties["RegistryValue"].Value);
                Assert.Equal(1514L, Stored("*JumboPacket").CimInstanceProperties["RegistryValue"].Value);
                Assert.Equal("00AA11BB22CC", Stored("NetworkAddress").CimInstanceProperties["RegistryValue"].Value);
                Assert.Equal(2, Settings(Window).m_ModifiedSettingList.Count);
                Assert.True(Window.ApplyChanges.Enabled);
                Assert.Equal("Disabled", Find<ComboBox>(Window, "AScomboBox").SelectedItem);

                // The second apply answers Yes then OK. Jumbo is written as 9014, and Receive
                // Buffers is stored as 512, not the rejected 130.
                Shown = Answer(() => Window.ApplyChanges.PerformClick(), DialogResult.Yes, DialogResult.OK);
                Assert.Equal(2, Shown.Count);
                Assert.Equal(9014L, Stored("*JumboPacket").CimInstanceProperties["RegistryValue"].Value);
                Assert.Equal(512L, Stored("*ReceiveBuffers").CimInstanceProperties["RegistryValue"].Value);
                Select(Window, "Jumbo Packet");
                Assert.Equal("9014 Bytes", Find<ComboBox>(Window, "AScomboBox").SelectedItem);
            }
        }

        [Fact]
        public void J5_DiscardAndSwitchingAdapterDropPendingChanges()
        {
            using (PROSet Window = OpenWindow())
            {
                ComboBox Combo = Find<ComboBox>(Window, "AScomboBox");
                Select(Window, "Flow Control");
                Combo.SelectedItem = "Disabled";
                // Discard empties the pending list, disables both buttons and puts the combo back
                // to the stored value.
                Window.DiscardChanges.PerformClick();
                Assert.Empty(Settings(Window).m_ModifiedSettingList);
                Assert.False(Window.ApplyChanges.Enabled || Window.DiscardChanges.Enabled);
                Assert.Equal("Rx & Tx Enabled", Combo.SelectedItem);

                Combo.SelectedItem = "Tx Enabled";
                TreeView Tree = Find<TreeView>(Window, "AdapterTree");
                // Moving to another adapter and back also drops the pending Flow Control edit, so
                // the stored value shows again.
                Tree.SelectedNode = Tree.Nodes[2];
                Tree.SelectedNode = Tree.Nodes[0];
                Assert.Empty(Settings(Window).m_ModifiedSettingList);
                Select(Window, "Flow Control");
                Assert.Equal("Rx & Tx Enabled", Combo.SelectedItem);
            }
        }

        [Fact]
        public void J6_UseDefaultTakesDeviceDefaultOrTheChosenOne()
        {
            using (PROSet Window = OpenWindow())
            {
                ComboBox Combo = Find<ComboBox>(Window, "AScomboBox");
                Button UseDefault = Find<Button>(Window, "ASUseDefault");
                Select(Window, "Flow Control");
                Combo.SelectedItem = "Disabled";
                // With no profile value, Use Default sets the device default directly without a
                // dialog.
                Assert.Empty(Answer(() => UseDefault.PerformClick()));
                Assert.Equal("Rx & Tx Enabled", Combo.SelectedItem);

                Select(Window, "Maximum Number of RSS Queues");
                // With both defaults present, the dialog lists them joined by "|". Answering with
                // the DPVProfileValue control picks 8 Queues, and Cancel changes nothing.
                Assert.Equal(new[] { "Device Default: 4 Queues|Profile Value: 8 Queues" }, Answer(() => UseDefault.PerformClick(), "DPVProfileValue"));
                Assert.Equal("8 Queues", Combo.SelectedItem);
                Answer(() => UseDefault.PerformClick(), DialogResult.Cancel);
                Assert.Equal("8 Queues", Combo.SelectedItem);

                Select(Window, "Receive Buffers");
                // Choosing DPVDeviceDefault sets the number box to the device default of 256.
                Answer(() => UseDefault.PerformClick(), "DPVDeviceDefault");
                Assert.Equal(256m, Find<NumericUpDown>(Window, "ASnumUpDown").Value);
            }
        }

        [Fact]
        public void J7_LLIPortsAddRemoveSortAndCheckAll()
        {
            using (PROSet Window = OpenWindow())
            {
                Select(Window, "Low Latency Interrupt Ports");
                var Ports = Find<Common.CheckListView>(Window, "checkListView");
                var Port = Find<NumericUpDown>(Window, "LLINumUpDown");
                Func<string[]> Listed = () => Ports.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text).ToArray();

                Port.Value = 443;
                // 443 is already listed, so adding it again yields ACULLIPortDup. Ports 1000 and 9
                // are then appended after the existing 80 and 443 in insertion order.
                Assert.Equal(new[] { OutputMessages.ACULLIPortDup }, Answer(() => Click(Find<PictureBox>(Window, "LLIPortAdd"))));
                foreach (int iPort in new[] { 1000, 9 })
                {
                    Port.Value = iPort;
                    Click(Find<PictureBox>(Window, "LLIPortAdd"));
                }
                Assert.Equal(new[] { "80", "443", "1000", "9" }, (string[])Settings(Window).m_ModifiedSettingList[0].ModifiedSetting.CimInstanceProperties["RegistryValue"].Value);

                // Ports sort as numbers, a second click reversing the order.
                Raise(Ports, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "9", "80", "443", "1000" }, Listed());
                Raise(Ports, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "1000", "443", "80", "9" }, Listed());

                // A value with fewer dotted parts sorts before, never equal to, a longer one.
                var Comparer = new Common.ListViewItemComparer(0, SortOrder.Ascending);
                // Math.Sign reduces the comparer's results to -1 and 1 for the two orderings.
                Assert.Equal(new[] { -1, 1 }, new[] { Comparer.Compare(new ListViewItem("1.2"), new ListViewItem("1.2.3")), Comparer.Compare(new ListViewItem("1.2.3"), new ListViewItem("1.2")) }.Select(Math.Sign));

                // Clicking column 0 checks the header box and every item.
                Raise(Ports, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(CheckBoxState.CheckedNormal, Ports.HeaderCheckbox);
                Assert.All(Ports.Items.Cast<ListViewItem>(), x => Assert.True(x.Checked));
                // After the descending sort, item 0 is 1000. Remove deletes checked items, so only
                // the unchecked 1000 remains, and the pending value follows it.
                Ports.Items[0].Checked = false;
                Find<Button>(Window, "LLIPortRemoveButton").PerformClick();
                Assert.Equal(new[] { "1000" }, Listed());
                Assert.Equal(new[] { "1000" }, (string[])Settings(Window).m_ModifiedSettingList[0].ModifiedSetting.CimInstanceProperties["RegistryValue"].Value);

                // Adding 1 to 7 brings the list to 8 entries. A ninth port, 9, is not a duplicate
                // because it was removed, yet it yields ACULLIPortMax and the count stays 8.
                for (int iPort = 1; iPort < 8; iPort++)
                {
                    Port.Value = iPort;
                    Click(Find<PictureBox>(Window, "LLIPortAdd"));
                }
                Port.Value = 9;
                Assert.Equal(new[] { OutputMessages.ACULLIPortMax }, Answer(() => Click(Find<PictureBox>(Window, "LLIPortAdd"))));
                Assert.Equal(8, Ports.Items.Count);
            }
        }

        [Fact]
        public void J8_ProfileChangeReloadsProfileValuesAndVPortsKeepTheirSum()
        {
            using (PROSet Window = OpenWindow())
            {
                Select(Window, "Performance Profile");
                // The profile list never offers "Custom Settings". Picking Web Server reloads
                // profile values, so Receive Buffers shows 2048.
                Assert.DoesNotContain("Custom Settings", Find<ComboBox>(Window, "AScomboBox").Items.Cast<string>());
                Find<ComboBox>(Window, "AScomboBox").SelectedItem = "Web Server";
                Select(Window, "Receive Buffers");
                Assert.Equal("2048", Find<Label>(Window, "ASProfileDefault").Text);

                Select(Window, "Virtual Machine Queue Ports");
                // The two counts are kept at a sum of 16. Setting 10 VMQ ports makes NumVFs 6, and
                // setting 12 virtual functions then makes VMQueues 4.
                Find<NumericUpDown>(Window, "ASnumUpDown").Value = 10;
                Assert.Equal(6L, Window.m_AdapterSettingObjects.Single(x => x.CimInstanceProperties["RegistryKeyword"].Value.Equals("*NumVFs")).CimInstanceProperties["RegistryValue"].Value);
                Select(Window, "Number of Virtual Functions");
                Find<NumericUpDown>(Window, "ASnumUpDown").Value = 12;
                Assert.Equal(4L, Window.m_AdapterSettingObjects.Single(x => x.CimInstanceProperties["RegistryKeyword"].Value.Equals("VMQueues")).CimInstanceProperties["RegistryValue"].Value);
            }
        }

        [Fact]
        public void J9_ArrowCollapsesAndExpandsTheSettings()
        {
            using (PROSet Window = OpenWindow())
            {
                AdapterSettings Settings = Find<AdapterSettings>(Window, "m_AdapterSettings");
                int iFullHeight = Settings.Height;
                // The arrow collapses the settings panel to its header's height, and a second
                // click restores the full height.
                Click(Find<PictureBox>(Window, "ASArrow"));
                Assert.Equal(Find<Panel>(Window, "ASHeader").Height, Settings.Height);
                Click(Find<PictureBox>(Window, "ASArrow"));
                Assert.Equal(iFullHeight, Settings.Height);
            }
        }

        [Fact]
        public void J10_HelpPagesFollowInstallDirAndLanguageAndTheIconRaisesThePane()
        {
            using (PROSet Window = OpenWindow())
            {
                // m_Help maps keywords to CHM page URLs built from the install directory and a
                // language suffix, here enu.
                Assert.Equal(@"its:C:\Program Files\ACU\PROSet\Hlp\core_enu.chm::/adapter_adv_flow_control_v.htm", Help.m_Help["*flowcontrol"]);
                Assert.EndsWith("::/adapter_adv_offload_rx_tcp_checksum.htm", Help.m_Help["ChecksumRxTcp"]);
                using (RegistryKey Dmix = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\DMIX", true))
                {
                    // InitializeHelp rebuilds the map from LocalLanguage, so the map keeps the deu
                    // pages even though the registry value goes back to ENU right after.
                    Dmix.SetValue("LocalLanguage", "DEU");
                    Help.InitializeHelp();
                    Dmix.SetValue("LocalLanguage", "ENU");
                }
                Assert.Equal(@"its:C:\Program Files\ACU\PROSet\Hlp\ans_deu.chm::/team_adv_rlb.htm", Help.m_Help["ReceiveLoadBalancing"]);

                Panel HelpPanel = Find<Panel>(Window, "HelpPanel");
                int iHeight = HelpPanel.Height;
                Select(Window, "Flow Control");
                // The help icon grows the help panel to the right panel's client height, and the
                // help arrow returns it to its earlier height.
                Click(Find<PictureBox>(Window, "AdapterSettingsInfoHelpIcon"));
                Assert.Equal(Find<Panel>(Window, "RightPanel").ClientSize.Height, HelpPanel.Height);
                Click(Find<PictureBox>(Window, "HelpArrow"));
                Assert.Equal(iHeight, HelpPanel.Height);
                // Rebuilding the map under ENU keeps the static map from carrying the deu pages
                // into later tests.
                Help.InitializeHelp();
            }
        }
    }
}
