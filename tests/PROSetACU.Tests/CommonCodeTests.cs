/*
 * Exercises CommonCode's public helpers against the in-memory WMI data and the local registry.
 * Adapter and setting instances are read through IntelNetWMIQuery, and validation results come
 * either from the session's ValidateSetting or are built by hand. Registry values and keys are
 * created, checked and removed within the test that needs them, so other tests do not see them.
 * xUnit builds a new instance of the class for each test, so the constructor's TestMachine.Ready
 * runs before every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Intel.Network;
using Intel.PROSet.CommonInterface;
using Microsoft.Management.Infrastructure;
using Microsoft.Win32;
using Xunit;

namespace PROSetACU.Tests
{
    /// <summary>
    /// J11: the public calls of CommonCode, querying the provider stand-in where they query.
    /// </summary>
    public class CommonCodeTests
    {
        private const string Port1 = "{3A5B7C9D-0E1F-4A2B-8C3D-4E5F6A7B8C91}";
        private const string Port4 = "{B1C2D3E4-F5A6-4B7C-8D9E-0F1A2B3C4D54}";
        private readonly IntelNetWMIQuery m_Query = new IntelNetWMIQuery(@"root\IntelNCS2");

        public CommonCodeTests()
        {
            TestMachine.Ready();
        }

        /// <summary>
        /// Single throws unless exactly one queried adapter carries this DeviceID, so a missing or
        /// duplicated port fails the test here.
        /// </summary>
        private CimInstance Adapter(string strDeviceID)
        {
            return CommonCode.GetObjectsByPropertyNameAndValue(m_Query.WQLSelectQuery("IANet_PhysicalEthernetAdapter", null, -1), "DeviceID", strDeviceID).Single();
        }

        /// <summary>
        /// Picks Port1's setting by registry keyword and sets its new value only on this local
        /// copy. The setter converts the value to the property's stored CimType.
        /// ValidateAdapterSetting then asks the session, whose Validate compares the value with the
        /// stored setting.
        /// </summary>
        private CimMethodResult Validate(string strKeyword, object NewValue)
        {
            CimInstance Setting = CommonCode.GetObjectsByPropertyNameAndValue(
                CommonCode.GetObjectsByPropertyNameAndValue(m_Query.WQLSelectQuery("IANet_AdapterSetting", null, -1), "ParentId", Port1), "RegistryKeyword", strKeyword).Single();
            Setting.CimInstanceProperties["RegistryValue"].Value = NewValue;
            return m_Query.ValidateAdapterSetting(Setting, false, true);
        }

        /// <summary>
        /// Builds a message with the same three properties and types as the session's own
        /// CreateMessage, so hand-made results match provider ones.
        /// </summary>
        private static CimInstance Message(long lCode, long lAction, string strText)
        {
            var Message = new CimInstance("IANet_Message", @"root\IntelNCS2");
            Message.CimInstanceProperties.Add(CimProperty.Create("ErrorCode", (uint)lCode, CimFlags.None));
            Message.CimInstanceProperties.Add(CimProperty.Create("MessageAction", (ushort)lAction, CimFlags.None));
            Message.CimInstanceProperties.Add(CimProperty.Create("MessageText", strText, CimFlags.None));
            return Message;
        }

        [Fact]
        public void J11_MessagesAreClassifiedByActionAndCode()
        {
            // 4100 is above the stored Max, so the session refuses it with a single action-1
            // message, worded from Min, Max and Step. The assertions require that this message
            // counts as the stop message and is not a question.
            CimMethodResult Stop = Validate("*ReceiveBuffers", 4100L);
            Assert.Equal("Receive Buffers must be between 128 and 4096 in steps of 8.", CommonCode.GetStopMessage(Stop).CimInstanceProperties["MessageText"].Value);
            Assert.Empty(CommonCode.GetQuestionMessages(Stop));

            // No refusal arises, so the session returns the messages the data lists for this
            // setting. The assertions expect exactly one of them, classed as a question and not as
            // a warning.
            CimMethodResult Question = Validate("*JumboPacket", 4088L);
            Assert.Null(CommonCode.GetStopMessage(Question));
            Assert.Single(CommonCode.GetQuestionMessages(Question));
            Assert.Null(CommonCode.GetWarningMessage(Question));

            CimMethodResult Informative = Validate("*NumRssQueues", 8L);
            Assert.Single(CommonCode.GetInformativeMessages(Informative));
            Assert.Equal("Changing the number of RSS queues can reduce RDMA performance.", CommonCode.GetWarningMessage(Informative));
            Assert.False(CommonCode.IsSettingUnchanged(Informative));

            // Re-sending the stored value makes the session answer only its unchanged-code message
            // (action 0). IsSettingUnchanged must detect that code, and GetInformativeMessages
            // must not count it.
            CimMethodResult Unchanged = Validate("*NumRssQueues", 4L);
            Assert.True(CommonCode.IsSettingUnchanged(Unchanged));
            Assert.Empty(CommonCode.GetInformativeMessages(Unchanged));

            // A value that passes every limit on a setting that lists no messages yields a null
            // WarningMessages array, which must give no stop message and no warning text.
            CimMethodResult NoMessages = Validate("*FlowControl", 0L);
            Assert.Null(CommonCode.GetStopMessage(NoMessages));
            Assert.Null(CommonCode.GetWarningMessage(NoMessages));
        }

        [Fact]
        public void J11_WarningMessageKeepsListedCodesCutBeforeTheirAdvice()
        {
            var Result = new CimMethodResult();
            Result.OutParameters.Add(CimMethodParameter.Create("WarningMessages", new[] {
                Message(872415240, 3, "Restart to apply.\n\nMore text."),
                Message(1, 3, "Not passed on."),
                Message(603980021, 3, "VFs were updated. Would you like more?"),
                Message(872415454, 2, "NUMA node changed. Do this again?\n\nx"),
                Message(603980024, 3, null),
                Message(603980019, 3, "Duplicate entry."),
            }, CimFlags.Out));
            // Trace of the expected text: the first message keeps its text up to the blank line,
            // and code 1 is dropped. The next two keep their text up to the question sentence,
            // including the trailing space. The null text adds nothing, and the last is kept
            // whole. The kept pieces are joined with a newline.
            Assert.Equal("Restart to apply.\nVFs were updated. \nNUMA node changed. \nDuplicate entry.", CommonCode.GetWarningMessage(Result));
        }

        [Fact]
        public void J11_InstanceArrayHelpersFilterSortAndCheckClasses()
        {
            // Port1 is passed in lower case, and all 16 settings must still match, so the value
            // comparison ignores case, as the lower-case keyword in the next line also requires.
            CimInstance[] Settings = CommonCode.GetObjectsByPropertyNameAndValue(m_Query.WQLSelectQuery("IANet_AdapterSetting", null, -1), "ParentId", Port1.ToLower());
            Assert.Equal(16, Settings.Length);
            Assert.Single(CommonCode.GetObjectsByPropertyNameAndValue(Settings, "RegistryKeyword", "*flowcontrol"));

            CimInstance[] Sorted = CommonCode.Sort(Settings, "RegistryKeyword");
            Assert.Equal(Settings.Select(x => x.CimInstanceProperties["RegistryKeyword"].Value.ToString()).OrderBy(x => x, StringComparer.CurrentCulture),
                Sorted.Select(x => x.CimInstanceProperties["RegistryKeyword"].Value.ToString()));
            // Sorting on ParentType must leave the order of the input unchanged.
            Assert.Equal(Settings, CommonCode.Sort(Settings, "ParentType"));

            Assert.Same(Sorted[0], CommonCode.First(Sorted));
            Assert.Null(CommonCode.First(new CimInstance[0]));
            Assert.True(CommonCode.ListIsNullOrEmpty<CimInstance>(null) && CommonCode.ListIsNullOrEmpty(new CimInstance[0]));
            Assert.False(CommonCode.ListIsNullOrEmpty(Settings));

            Assert.True(CommonCode.ValidateClass(Sorted[0], Sorted[0].CimSystemProperties.ClassName.ToUpper()));
            Assert.True(CommonCode.ValidateSuperClass(Sorted[0], "ianet_adaptersetting"));
            // An instance built directly has a null CimClass and so no superclass chain;
            // ValidateSuperClass must then return false, as it must for null.
            Assert.False(CommonCode.ValidateSuperClass(new CimInstance("IANet_AdapterSettingEnum", @"root\IntelNCS2"), "IANet_AdapterSetting"));
            Assert.False(CommonCode.ValidateSuperClass(null, "IANet_AdapterSetting"));
        }

        [Fact]
        public void J11_AdapterStateLookupsReadTheProvider()
        {
            var Adapters = m_Query.WQLSelectQuery("IANet_PhysicalEthernetAdapter", null, -1).ToList();
            var Unknown = new CimInstance("IANet_PhysicalEthernetAdapter", @"root\IntelNCS2");
            Unknown.CimInstanceProperties.Add(CimProperty.Create("DeviceID", "{00000000-0000-0000-0000-000000000000}", CimFlags.Key));
            // The hand-built adapter is put first, so CheckForRecoveryMode must get past it before
            // it reaches the adapters read from the provider.
            Adapters.Insert(0, Unknown);
            var ErrorObjects = new List<object>();
            // The session reports plain state 3 only when bit value 1 is set in an adapter's
            // bitmask. Only the Port 2 adapter must land in ErrorObjects, and the list must be
            // left holding 4 adapters.
            CommonCode.CheckForRecoveryMode(m_Query, ErrorObjects, Adapters);
            Assert.Equal("Ethernet Controller (Port 2)", ((CimInstance)ErrorObjects.Single()).CimInstanceProperties["Caption"].Value);
            Assert.Equal(4, Adapters.Count);

            // Port4's bitmask is 2, so bit value 1 is clear and its plain state is 0. That is why
            // it is absent from ErrorObjects above.
            Assert.Equal(2L, CommonCode.GetAdapterStateBitmask(m_Query, Adapter(Port4)));
            // The session throws NotFound for a DeviceID it has no adapter for, and this assertion
            // requires that GetAdapterStateBitmask turns that failure into 0.
            Assert.Equal(0L, CommonCode.GetAdapterStateBitmask(m_Query, Unknown));
            Assert.True(CommonCode.IsDisabled(Adapter(Port4)));
            Assert.False(CommonCode.IsDisabled(Adapter(Port1)) || CommonCode.IsDisabled(null));
            Assert.True(CommonCode.IsCapabilityPresent(Adapter(Port4), (int)CommonCode.DEVICE_CAPABILITY.EncapsulatedPacketTaskOffloadNvgre));
            Assert.False(CommonCode.IsCapabilityPresent(Adapter(Port1), (int)CommonCode.DEVICE_CAPABILITY.EncapsulatedPacketTaskOffloadNvgre));
            Assert.True(CommonCode.IsLowPower(Port4, m_Query));
            Assert.False(CommonCode.IsLowPower(Port1, m_Query));
            Assert.True(CommonCode.IsDeviceOnlySupportsNativeDcb(Port4, m_Query));
            Assert.False(CommonCode.IsDeviceOnlySupportsNativeDcb(Port1, m_Query));
            Assert.Equal(CommonCode.OSVersion.Win2k16, CommonCode.GetOSVersion());
        }

        [Fact]
        public void J11_RegistryChecksCountOnlyTheirExactValues()
        {
            using (RegistryKey Dmix = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\DMIX", true))
            {
                Dmix.SetValue("InstalledDMIX_ANS", 1);
                // The install flag is given as a DWORD 1 and as the string "1", and both must
                // count as installed; the DWORD 2 must not.
                Dmix.SetValue("InstalledDMIX_DCB", "1");
                Dmix.SetValue("InstalledDMIX_FCOE", 2);
                Assert.True(CommonCode.ANSInstallCheck() && CommonCode.DCBInstallCheck());
                Assert.False(CommonCode.FCoEInstallCheck() || CommonCode.HideIdentifyAdapterCheck());
                // These values are deleted so that later tests read the key without install flags.
                Dmix.DeleteValue("InstalledDMIX_ANS");
                Dmix.DeleteValue("InstalledDMIX_DCB");
                Dmix.DeleteValue("InstalledDMIX_FCOE");
            }
            // Runs before the Debug key is created, so a missing key must give false.
            Assert.False(CommonCode.IsDebuggingEnabled("Trace", 1));
            using (RegistryKey Debug = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\Debug"))
            {
                Debug.SetValue("Trace", 2);
                Assert.True(CommonCode.IsDebuggingEnabled("Trace", 2));
                // Only the exact value stored under the exact name enables debugging; a different
                // number or another name gives false.
                Assert.False(CommonCode.IsDebuggingEnabled("Trace", 1) || CommonCode.IsDebuggingEnabled("Other", 2));
            }
            // Removes the Debug key so later runs start again from a missing key.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intel\NETWORK_SERVICES\Debug");
            Assert.False(CommonCode.SupportsDotNetV4());
        }

        [Fact]
        public void J11_IscsiSearchesGoDepthFirst()
        {
            using (RegistryKey Scsi = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}"))
            {
                Scsi.CreateSubKey("0000").SetValue("MatchingDeviceId", "pci\\other");
                // 0000 itself does not match the iSCSI device id, but its child Sub does. The
                // search must descend into 0000 before it ever reaches 0001.
                Scsi.CreateSubKey(@"0000\Sub").SetValue("MatchingDeviceId", "ROOT\\ISCSIPRT");
                Scsi.CreateSubKey(@"0000\Sub\parameters").SetValue("DumpMiniPort", "iSCSDump.sys");
                Scsi.CreateSubKey("0001");
                // GetIscsiInitiatorKey must return the parameters subkey under the matching key,
                // which holds DumpMiniPort.
                Assert.Equal("iSCSDump.sys", CommonCode.GetIscsiInitiatorKey(Scsi, false).GetValue("DumpMiniPort"));
                Assert.EndsWith(@"0000\Sub", CommonCode.CheckISCSIInitiator(Scsi).Name, StringComparison.OrdinalIgnoreCase);
                // 0001 has no values and no subkeys, so the search from it finds nothing and
                // returns null.
                Assert.Null(CommonCode.CheckISCSIInitiator(Scsi.OpenSubKey("0001")));
            }
            // Deletes the whole class key, so the subkeys created above do not survive into other
            // tests.
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}");
        }

        [Fact]
        public void J11_ModifySettingWritesTheValuePropertyOfItsClass()
        {
            Func<string, CimInstance> Setting = strClass =>
            {
                var Instance = new CimInstance(strClass, @"root\IntelNCS2");
                Instance.CimInstanceProperties.Add(CimProperty.Create("CurrentValue", "0", CimFlags.None));
                Instance.CimInstanceProperties.Add(CimProperty.Create("CurrentValues", new[] { "0" }, CimFlags.None));
                Instance.CimInstanceProperties.Add(CimProperty.Create("DisplayValue", new[] { "0" }, CimFlags.None));
                return Instance;
            };
            CimInstance Multi = Setting("IANet_AdapterSettingMultiString");
            // The instances are built locally with string values. For the multi-string class, the
            // scalar "80" must be written to CurrentValues as a one-element array.
            CommonCode.ModifySetting(Multi, "80", false);
            Assert.Equal(new[] { "80" }, Multi.CimInstanceProperties["CurrentValues"].Value);
            // With the four-argument overload and false as its last argument, the array must be
            // written to DisplayValue instead.
            CommonCode.ModifySetting(Multi, new[] { "80", "443" }, false, false);
            Assert.Equal(new[] { "80", "443" }, Multi.CimInstanceProperties["DisplayValue"].Value);

            CimInstance Team = Setting("IANet_TeamSettingMultiString");
            // For the team multi-string class, the int 7 must be stored as the string array { "7"
            // }.
            CommonCode.ModifySetting(Team, 7, true);
            Assert.Equal(new[] { "7" }, Team.CimInstanceProperties["CurrentValues"].Value);
            CimInstance Enum = Setting("IANet_AdapterSettingEnum");
            CommonCode.ModifySetting(Enum, "1", true);
            Assert.Equal("1", Enum.CimInstanceProperties["CurrentValue"].Value);
            // The enum class must write only CurrentValue and leave CurrentValues as it was.
            Assert.Equal(new[] { "0" }, Enum.CimInstanceProperties["CurrentValues"].Value);
        }

        [Fact]
        public void J11_ProfileIdsAndFiltersMapBothWaysAndMutualExclusion()
        {
            // Every filter must survive a round trip: filter, then profile id, then back to the
            // same filter.
            foreach (perfProfileFilter Filter in Enum.GetValues(typeof(perfProfileFilter)))
            {
                Assert.Equal((int)Filter, CommonCode.GetProfileFilterId((int)CommonCode.GetProfileId((int)Filter)));
            }
            Assert.Equal(2u, CommonCode.GetProfileId((int)perfProfileFilter.StandardServer));
            // Filter value 1 has no profile and maps to id 0, while an unknown profile id such as
            // 99 maps back to -1.
            Assert.Equal(0u, CommonCode.GetProfileId(1));
            Assert.Equal(-1, CommonCode.GetProfileFilterId(99));

            // With true, the result is true only when one of the other values is non-null. With
            // false, two non-null values give false, and no values at all give true.
            Assert.True(CommonCode.MutuallyExclusive(true, null, 1));
            Assert.False(CommonCode.MutuallyExclusive(true, null, null));
            Assert.False(CommonCode.MutuallyExclusive(false, 1, 2));
            Assert.True(CommonCode.MutuallyExclusive(false));
        }
    }
}
