using System;
using System.Collections;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Intel.PROSet.CommonInterface;
using System.IO;
using System.Security.Principal;
using Microsoft.Management.Infrastructure;
using Microsoft.Management.Infrastructure.Options;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace Intel.Network
{
    /// <summary>
    /// Holds one row of virtualization statistics; each field is an object, so it keeps whatever
    /// raw value was read, with no conversion.
    /// </summary>
    public class VirtualizationStats
    {
        public object AdapterName;
        public object Type;
        public object VportID;
        public object CPUID;
        public object RxPackets;
        public object TxPackets;
    }

    /// <summary>
    /// Pairs a numeric team mode with a second string for the same mode; the string defaults to
    /// empty when the object is built without the constructor.
    /// </summary>
    public class TeamMode
    {
        public uint TeamModeInt;
        public string TeamModeAltString = "";

        public TeamMode(uint TeamModeInt, string TeamModeAltString)
        {
            this.TeamModeInt = TeamModeInt;
            this.TeamModeAltString = TeamModeAltString;
        }
    }

    public class CommonCode
    {
        public enum OSVersion
        {
            Uknown,
            Win7,
            Win2k8r2,
            Win8,
            Win2k12,
            Win8_1,
            Win2k12r2,
            Win10,
            Win2k16,
        }

        /// <summary>
        /// Capability numbers an adapter lists in its Capabilities, tested with IsCapabilityPresent.
        /// </summary>
        public enum DEVICE_CAPABILITY
        {
            EncapsulatedPacketTaskOffloadNvgre = 107,
        }

        /// <summary>
        /// Gets an array of CIM Instance objects whose property with the specified name has the specified value. 
        /// No property checking is done. It is possible to pass in a nonsensical argument and have zero objects 
        /// returned.
        /// </summary>
        /// <param name="Source">The array of CIM Instances to get the data from</param>
        /// <param name="Name">The property to get the data from</param>
        /// <param name="Value">Property value defining which objects to get</param>
        /// <returns>An array of CIM Instance objects whose property has the specified value. Zero length array if 
        /// no object found</returns>
        public static CimInstance[] GetObjectsByPropertyNameAndValue(CimInstance[] Source, string Name, string Value)
        {
            // Matching is case-insensitive, so "UP" and "up" both match. Empty Source gives an
            // empty array. A missing property or a null value throws, because ToString is called
            // on it.
            var SourceDataList = new List<CimInstance>();
            foreach (CimInstance Obj in Source)
            {
                // we can't know if the CimProperty is a value we need to parse a certain way, so we will assume 
                // it is just a string
                if (String.Compare(Obj.CimInstanceProperties[Name].Value.ToString(), Value, true) == 0)
                {
                    SourceDataList.Add(Obj);
                }
            }
            return SourceDataList.ToArray();
        }


        /// <summary>
        /// Sorts an array of CIM Instance objects based on a certain property. No property checking is done. It is 
        /// possible to pass in a nonsensical argument and have the list unchanged.
        /// </summary>
        /// <param name="Source">The array of CIM Instances to get the data from</param>
        /// <param name="Property">The property to sort the data by</param>
        /// <returns>A sorted array of CIM Instance objects</returns>
        public static CimInstance[] Sort(CimInstance[] Source, string Property)
        {
            // Instances with the same property text keep their order. Keys sort by string, so "10"
            // comes before "9".
            List<KeyValuePair<string, CimInstance>> KeyedInstances = new List<KeyValuePair<string, CimInstance>>();
            foreach (CimInstance Obj in Source)
            {
                // we can't know if the CimProperty is a value we need to parse a certain way, so we will assume 
                // it is just a string
                string PropertyString = Obj.CimInstanceProperties[Property].Value.ToString();
                KeyedInstances.Add(new KeyValuePair<string, CimInstance>(PropertyString, Obj));
            }
            // Values come out in key order, one for each input instance.
            CimInstance[] SortedArray = KeyedInstances.OrderBy(x => x.Key).Select(x => x.Value).ToArray();
            return SortedArray;
        }

        /// <summary>
        /// Returns the first item of the IEnumerable collection
        /// </summary>
        /// <typeparam name="T">type the IEnumerable collection holds</typeparam>
        /// <param name="items">IEnumerable collection to search through</param>
        /// <returns>first item of the collection or the default value if the collection is empty</returns>
        public static T First<T>(IEnumerable<T> items)
        {
            // Only the first MoveNext is used. The loop body returns at once, so it acts as an if,
            // and an empty sequence falls through to default(T), which is null for CimInstance.
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                return enumerator.Current;
            }
            return default(T);
        }

        public static bool ValidateClass(CimInstance obj, string ClassName)
        {
            // Class names match case-insensitively. A null obj throws instead of returning false.
            if (obj.CimSystemProperties.ClassName.Equals(ClassName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool ValidateSuperClass(CimInstance obj, string SuperClassName)
        {
            // Each link is null-checked before the name is read, so a null instance or a class
            // with no parent gives false instead of throwing.
            if (obj != null && obj.CimClass != null && obj.CimClass.CimSuperClass != null &&
                obj.CimClass.CimSuperClassName.Equals(SuperClassName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests an IEnumerable collection to see if it is null or empty
        /// </summary>
        /// <typeparam name="T">type the IEnumerable collection holds</typeparam>
        /// <param name="List">IEnumerable collection to test</param>
        /// <returns></returns>
        public static bool ListIsNullOrEmpty<T>(IEnumerable<T> List)
        {
            bool IsNull = false;

            if (List != null)
            {
                // Reads only one element, so a lazy or large sequence is never walked in full.
                if (!List.GetEnumerator().MoveNext())
                {
                    IsNull = true;
                }
            }
            else
            {
                IsNull = true;
            }

            return IsNull;
        }

        public static CimInstance GetStopMessage(CimMethodResult MethodResult)
        {
            CimInstance Message = null;
            // WarningMessages may be absent from the reply, which leaves a null value; every
            // message helper below treats that as "no messages".
            var MessageArray = MethodResult.OutParameters["WarningMessages"].Value;
            if (MessageArray != null)
            {
                foreach (CimInstance MessageClass in (CimInstance[])MessageArray)
                {
                    // MessageAction is compared as text, so the check holds whatever integer type
                    // the service boxes. Only the first stop message (action 1) is returned; null
                    // if none.
                    if (MessageClass.CimInstanceProperties["MessageAction"].Value.ToString().Equals(Constants.DMIX_MESSAGE_STOP.ToString()))
                    {
                        Message = MessageClass;
                        break;
                    }
                }
            }

            return Message;
        }

        /// <summary>
        /// Returns all informative warnings that occured
        /// </summary>
        /// <param name="MethodResult">result of invoking a method</param>
        /// <returns>a list of informative warning CimInstance objects</returns>
        public static List<CimInstance> GetInformativeMessages(CimMethodResult MethodResult)
        {
            var InformativeMessages = new List<CimInstance>();

            var MessageArray = MethodResult.OutParameters["WarningMessages"].Value;
            if (MessageArray != null)
            {
                foreach (CimInstance MessageClass in (CimInstance[])MessageArray)
                {
                    // Action 3 marks informative messages. Unlike GetStopMessage, every match is
                    // collected, in reply order, and an empty list is returned when there are
                    // none.
                    if (MessageClass.CimInstanceProperties["MessageAction"].Value.ToString().Equals(Constants.DMIX_MESSAGE_INFORMATIONAL.ToString()))
                    {
                        InformativeMessages.Add(MessageClass);
                    }
                }
            }

            return InformativeMessages;
        }

        /// <summary>
        /// Returns all question warnings that occured
        /// </summary>
        /// <param name="MethodResult">result of invoking a method</param>
        /// <returns>a list of question warning CimInstance objects</returns>
        public static List<CimInstance> GetQuestionMessages(CimMethodResult MethodResult)
        {
            var QuestionMessages = new List<CimInstance>();

            var MessageArray = MethodResult.OutParameters["WarningMessages"].Value;
            if (MessageArray != null)
            {
                foreach (CimInstance MessageClass in (CimInstance[])MessageArray)
                {
                    // Action 2 marks question messages. All matches are collected, in reply order.
                    if (MessageClass.CimInstanceProperties["MessageAction"].Value.ToString().Equals(Constants.DMIX_MESSAGE_QUESTION.ToString()))
                    {
                        QuestionMessages.Add(MessageClass);
                    }
                }
            }

            return QuestionMessages;
        }

        /// <summary>
        /// Returns the matching message texts joined by newlines, or null when nothing passes the
        /// filter, so callers must check for null and not only for empty.
        /// </summary>
        public static string GetWarningMessage(CimMethodResult MethodResult)
        {
            string WarningMessage = null;
            var MessageArray = MethodResult.OutParameters["WarningMessages"].Value;
            if (MessageArray != null)
            {
                foreach (var MessageClass in (CimInstance[])MessageArray)
                {
                    var ErrorCode = MessageClass.CimInstanceProperties["ErrorCode"].Value.ToString();

                    // only messages with these IDs are passed on to the user
                    if (!ErrorCode.Equals(Constants.DMIX_MESSAGE_REBOOT_GENERIC.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_REBOOT_SRIOV.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_TEAMING_IWARP_NOT_COMPATIBLE.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_PREFERRED_NUMA_NODE_SETTING.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_NETWORK_DIRECT_DISABLED.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_SETTING_DUPLICATE_ENTRY.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_RDMA_PERFORMANCE_WARN.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_MAXVF_UPDATED.ToString()) &&
                        !ErrorCode.Equals(Constants.DMIX_MESSAGE_SELECTIVE_SUSPEND_WARN.ToString())
                        )
                    {
                        continue;
                    }

                    string MessageText;
                    // A listed code with no text adds nothing and does not add an empty line.
                    if (MessageClass.CimInstanceProperties["MessageText"].Value != null)
                    {
                        MessageText = MessageClass.CimInstanceProperties["MessageText"].Value.ToString();
                    }
                    else
                    {
                        continue;
                    }

                    //Some messages come with information describing what the user is allowed to do in the 
                    //current context.  We don't want to tell the user that so just make the string something 
                    //we do want the user to see.  We have all of this information in the primary message anyway.
                    int Index = MessageText.IndexOf("\n\n");
                    // For these three codes, the cut point moves to the first "Do", or to "Would"
                    // if there is no "Do". The blank-line position is then ignored. If neither
                    // word occurs, Index is -1 and the whole text is kept.
                    if (ErrorCode.Equals(Constants.DMIX_MESSAGE_PREFERRED_NUMA_NODE_SETTING.ToString()) ||
                        ErrorCode.Equals(Constants.DMIX_MESSAGE_TEAMING_IWARP_NOT_COMPATIBLE.ToString()) ||
                        ErrorCode.Equals(Constants.DMIX_MESSAGE_MAXVF_UPDATED.ToString()))
                    {
                        Index = (MessageText.IndexOf("Do") == -1) ? MessageText.IndexOf("Would") : MessageText.IndexOf("Do");
                    }

                    if (Index != -1)
                    {
                        // Removes everything from Index to the end, so the kept part is the text
                        // before the cut.
                        MessageText = MessageText.Remove(Index, MessageText.Length - Index);
                    }

                    // The newline goes only between messages, never before the first one. This
                    // relies on WarningMessage starting as null.
                    if (!String.IsNullOrEmpty(WarningMessage))
                    {
                        WarningMessage += "\n";
                    }
                    WarningMessage += MessageText;
                }
            }

            return WarningMessage;
        }

        public static bool IsSettingUnchanged(CimMethodResult MethodResult)
        {
            bool SettingUnchanged = false;
            var MessageArray = MethodResult.OutParameters["WarningMessages"].Value;
            if (MessageArray != null)
            {
                foreach (CimInstance MessageClass in (CimInstance[])MessageArray)
                {
                    // True if any message carries this code. The loop does not stop at the first
                    // hit, but the result is the same.
                    if (MessageClass.CimInstanceProperties["ErrorCode"].Value.ToString().Equals(Constants.DMIX_MESSAGE_SETTING_UNCHANGED.ToString()))
                    {
                        SettingUnchanged = true;
                    }
                }
            }

            return SettingUnchanged;
        }

        /// <summary>
        /// Checks the debug registry folder to see if the particular debug object is enabled
        /// </summary>
        /// <param name="DebugName">registry name to look for</param>
        /// <param name="DebugValue">looks for specific value associated with registry name - for instance, level of debugging wanted</param>
        /// <returns>true if debugging is enabled</returns>
        public static bool IsDebuggingEnabled(string DebugName, int DebugValue)
        {
            var nLog = new TraceObj();

            bool Return = false;
            // A missing Debug key means debugging is off. No exception is raised, since OpenSubKey
            // returns null.
            RegistryKey RegistrySubKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Intel\\NETWORK_SERVICES\\Debug");
            if (RegistrySubKey != null)
            {
                if (RegistrySubKey.GetValue(DebugName) != null)
                {
                    // The stored value must equal DebugValue exactly. A higher level does not
                    // count. Text that is not a number makes Convert.ToInt32 throw to the caller.
                    if (Convert.ToInt32(RegistrySubKey.GetValue(DebugName)).Equals(DebugValue))
                    {
                        nLog.Info("Debug value is found");
                        Return = true;
                    }
                    else
                    {
                        nLog.Info("Debug value not found");
                    }
                }
                else
                {
                    nLog.Info("Debug value not found");
                }
            }
            else
            {
                nLog.Info("Debugging is not enabled");
            }

            return Return;
        }

        /// <summary>
        /// Checks to see if the current user has administrator privileges
        /// </summary>
        /// <returns>true if privileged</returns>
        public static bool AdminCheck()
        {
            var OSAdmin = true;
            var Identity = WindowsIdentity.GetCurrent();
            var Principal = new WindowsPrincipal(Identity);
            // Checks membership in the built-in Administrators role for the current token. Under
            // UAC, a process that is not elevated gets false here.
            if (!Principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                return false;
            }
            return OSAdmin;
        }

        public static bool SupportsDotNetV4()
        {
            var Return = false;
            try
            {
                // Any Release value under the v4 Full key counts as installed. Its number is not
                // compared.
                if (Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full", "Release", null) != null) Return = true;
            }
            catch
            {
                // we can't check if the reigstry path does not exist; if it does not exist we stay with the assumption
                // that we do not have .NET v4 or higher installed
            }
            return Return;
        }

        public static bool ANSInstallCheck()
        {
            var Return = false;
            try
            {
                // Registry.GetValue returns the default 0 when the value is missing and null when
                // the key is missing. Both fail the "1" test, so only an explicit 1 counts as
                // installed.
                var Val = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Intel\\Network_Services\\DMIX", "InstalledDMIX_ANS", 0);
                if (Val != null && Val.ToString().Equals("1")) Return = true;
            }
            catch
            {
                // we can't check if the reigstry path does not exist; if it does not exist we stay with the assumption
                // that the component is not installed
            }
            return Return;
        }

        public static bool DCBInstallCheck()
        {
            var Return = false;
            try
            {
                // Same rule as the ANS check: only a stored 1 counts. A missing key or value reads
                // as not installed.
                var Val = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Intel\\Network_Services\\DMIX", "InstalledDMIX_DCB", 0);
                if (Val != null && Val.ToString().Equals("1")) Return = true;
            }
            catch
            {
                // we can't check if the reigstry path does not exist; if it does not exist we stay with the assumption
                // that the component is not installed
            }
            return Return;
        }
        public static bool FCoEInstallCheck()
        {
            var Return = false;
            try
            {
                // Same rule as the ANS check, for the FCOE flag.
                var Val = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Intel\\Network_Services\\DMIX", "InstalledDMIX_FCOE", 0);
                if (Val != null && Val.ToString().Equals("1")) Return = true;
            }
            catch
            {
                // we can't check if the reigstry path does not exist; if it does not exist we stay with the assumption
                // that the component is not installed
            }
            return Return;
        }

        public static bool HideIdentifyAdapterCheck()
        {
            var Return = false;
            try
            {
                // Only a stored 1 hides identify adapter. Anything else, or no value, leaves it
                // shown.
                var Val = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Intel\\Network_Services\\DMIX", "HideIdentifyAdapter", 0);
                if (Val != null&&Val.ToString().Equals("1")) Return = true;
            }
            catch
            {
                // we can't check if the reigstry path does not exist; if it does not exist we stay with the assumption
                // that identify adapter is not hidden
            }
            return Return;
        }

        /// <summary>
        /// True when at most one item is non-null. With bReqValue, exactly one must be set. For
        /// (true, null, x) the result is true; for (true, null, null) and for (false, x, y) it is
        /// false.
        /// </summary>
        public static bool MutuallyExclusive(bool bReqValue, params object[] items)
        {
            bool IsMutex = true;
            bool IsItemSet = false;
            foreach (object item in items)
            {
                if (item != null)
                {
                    if (IsItemSet)
                    {
                        IsMutex = false;
                        break;
                    }
                    IsItemSet = true;
                }
            }
            // The non-short-circuit & is used on bools, so both sides are always read; the result
            // matches &&.
            if (!IsItemSet & bReqValue) IsMutex = false;
            return IsMutex;
        }

        /// <summary>
        /// Depth-first search below parentKey for the first subkey named "Parameters",
        /// case-insensitive, opened with the requested write access. Returns null when none is
        /// found.
        /// </summary>
        public static RegistryKey GetIscsiInitiatorKey(RegistryKey parentKey, bool bWritable)
        {
            RegistryKey returnValue = null;

            if (parentKey.SubKeyCount > 0)
            {
                foreach (string subKeyName in parentKey.GetSubKeyNames())
                {
                    // Each child is opened before its name is tested, so the match can be returned
                    // already open.
                    returnValue = parentKey.OpenSubKey(subKeyName, bWritable);
                    if (subKeyName.Equals("Parameters", StringComparison.OrdinalIgnoreCase))
                    {
                        return returnValue;
                    }
                    // Descends into this child; a non-null result ends the search at once.
                    RegistryKey subKey = returnValue;
                    returnValue = GetIscsiInitiatorKey(subKey, bWritable);
                    subKey.Close();
                    if (returnValue != null)
                    {
                        return returnValue;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Depth-first search for the first subkey whose MatchingDeviceId equals root\iscsiprt,
        /// case-insensitive. Returns that key opened read-only, or null.
        /// </summary>
        public static RegistryKey CheckISCSIInitiator(RegistryKey parentKey)
        {
            RegistryKey returnValue = null;

            if (parentKey.SubKeyCount > 0)
            {
                foreach (string subKeyName in parentKey.GetSubKeyNames())
                {
                    returnValue = parentKey.OpenSubKey(subKeyName);
                    var matchingDeviceId = returnValue.GetValue("MatchingDeviceId");
                    if (matchingDeviceId != null && matchingDeviceId.ToString().Equals(@"root\iscsiprt", StringComparison.OrdinalIgnoreCase))
                    {
                        return returnValue;
                    }
                    RegistryKey subKey = returnValue;
                    returnValue = CheckISCSIInitiator(subKey);
                    subKey.Close();
                    if (returnValue != null)
                    {
                        return returnValue;
                    }
                }
            }
            return returnValue;
        }

        public static bool isTheiSCSIOS()
        {
            var IsiSCSIOS = false;
            // True only off IA64 and on an OS that IsServerOS accepts. This queries the OS through
            // the management service on each call.
            if ((!Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Equals("IA64")) && IsServerOS()) //server but not iSCSI itanium
            {
                IsiSCSIOS = true;
            }
            return IsiSCSIOS;
        }

        public static bool IsLowPower(string ParentID, IntelNetWMIQuery IntelNetQueryObject)
        {
            try
            {
                // The three key properties (Caption, ParentId, ParentType) name the setting to
                // fetch. The query object is used only as a lookup key.
                var QueryObject = new CimInstance("IANet_AdapterSettingEnum", @"root\intelncs2"); // Setting
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("Caption", "LowPowerState", CimFlags.Key));
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("ParentId", ParentID, CimFlags.Key));
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("ParentType", "NIC", CimFlags.Key));

                QueryObject = IntelNetQueryObject.GetUpdatedObject(QueryObject);
                // Only a CurrentValue of "1" counts as low power. Any lookup failure, including a
                // missing setting, also gives false.
                if (QueryObject != null && QueryObject.CimInstanceProperties["CurrentValue"].Value.ToString() == "1")
                {
                    return true;
                }
            }
            catch
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// Returns whether the IsDeviceOnlySupportingNativeDcb adapter setting is set. Returns false if any operation fails 
        /// </summary>
        public static bool IsDeviceOnlySupportsNativeDcb(string ParentID, IntelNetWMIQuery IntelNetQueryObject)
        {
            try
            {
                var QueryObject = new CimInstance("IANet_AdapterSettingEnum", @"root\intelncs2"); // Setting
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("Caption", "IsDeviceOnlySupportingNativeDcb", CimFlags.Key));
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("ParentId", ParentID, CimFlags.Key));
                QueryObject.CimInstanceProperties.Add(CimProperty.Create("ParentType", "NIC", CimFlags.Key));

                QueryObject = IntelNetQueryObject.GetUpdatedObject(QueryObject);      

                if (QueryObject != null && QueryObject.CimInstanceProperties["CurrentValue"].Value.ToString() == "1")
                {
                    return true;
                }                
            }
            catch
            {
                // Failures give false, as the summary says. The trace line is the only sign that
                // the lookup failed.
                new TraceObj().Error("Failed to get IsDeviceOnlySupportingNativeDcb");
            }
            finally
            {
                // CleanUp runs on the caller's query object on every path, success included, so
                // callers must expect it cleaned after this returns.
                IntelNetQueryObject.CleanUp();
            }
            return false;
        }

        public static OSVersion GetOSVersion()
        {
            IntelNetWMIQuery IntelNetQueryObject = new IntelNetWMIQuery(@"root\CIMV2");
            OSVersion OSVersionReturn;

            // An empty result makes First return null, and the next line then throws.
            CimInstance OperatingSystem = First(IntelNetQueryObject.WQLSelectQuery("Win32_OperatingSystem", null, -1));

            // Version is read as "major.minor.build". For "6.3.9600", Version[0] is "6" and
            // Version[1] is "3".
            string[] Version = ((string)OperatingSystem.CimInstanceProperties["Version"].Value).Split('.');
            var IsWorkstation = false;
            // The unboxing cast needs ProductType to arrive as uint; another boxed type throws
            // InvalidCastException.
            if (((uint)OperatingSystem.CimInstanceProperties["ProductType"].Value) == 1)
            {
                IsWorkstation = true;
            }
            // Only majors "10" and "6", and minors 1 to 3 under "6", are mapped. Any other version
            // gives Uknown.
            switch (Version[0])
            {

                case "10":
                    {
                        if (IsWorkstation)
                        {
                            OSVersionReturn = OSVersion.Win10;
                        }
                        else
                        {
                            OSVersionReturn = OSVersion.Win2k16;
                        }
                    }
                    break;

                case "6":
                    {
                        switch (Version[1])
                        {
                            case "1":
                                {
                                    if (IsWorkstation)
                                    {
                                        OSVersionReturn = OSVersion.Win7;
                                    }
                                    else
                                    {
                                        OSVersionReturn = OSVersion.Win2k8r2;
                                    }
                                    break;
                                }
                            case "2":
                                {
                                    if (IsWorkstation)
                                    {
                                        OSVersionReturn = OSVersion.Win8;
                                    }
                                    else
                                    {
                                        OSVersionReturn = OSVersion.Win2k12;
                                    }
                                    break;
                                }
                            case "3":
                                {
                                    if (IsWorkstation)
                                    {
                                        OSVersionReturn = OSVersion.Win8_1;
                                    }
                                    else
                                    {
                                        OSVersionReturn = OSVersion.Win2k12r2;
                                    }
                                    break;
                                }
                            default:
                                {
                                    OSVersionReturn = OSVersion.Uknown;
                                    break;
                                }
                        }
                    }
                    break;
                default:
                    {
                        OSVersionReturn = OSVersion.Uknown;
                        break;
                    }
            }

            return OSVersionReturn;

        }

        /// <summary>
        /// Only these four enum values count as server; Uknown and the rest give false.
        /// </summary>
        private static bool IsServerOS()
        {
            OSVersion OSVersion;
            OSVersion = GetOSVersion();
            switch (OSVersion)
            {
                case OSVersion.Win2k8r2:
                    return true;
                case OSVersion.Win2k12:
                    return true;
                case OSVersion.Win2k12r2:
                    return true;
                case OSVersion.Win2k16:
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Maps a filter to a profile ID; an unknown filter gives 0. Keep it in step with
        /// GetProfileFilterId so the two stay inverses.
        /// </summary>
        public static uint GetProfileId(int iProfileFilter)
        {
            uint iProfileId = 0;

            if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.StandardServer)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_STD_SERVER);
            }
            else if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.WebServer)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_WEB_SERVER);
            }
            else if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.StorageServer)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_STORAGE);
            }
            else if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.VirtualizationServer)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_HYPERV);
            }
            else if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.LowLatency)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_LOWLATENCY);
            }
            else if (iProfileFilter == (Convert.ToInt32(perfProfileFilter.StorageVirtualizationServer)))
            {
                iProfileId = Convert.ToUInt32(ePERFORMANCE_PROFILE.PROFILE_STORAGE_VIRTUALIZATION);
            }
            return iProfileId;
        }

        /// <summary>
        /// The reverse of GetProfileId; an unknown profile ID gives -1, not 0.
        /// </summary>
        public static int GetProfileFilterId(int iProfileID)
        {
            int iPerfFilter = -1;
            if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_STD_SERVER)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.StandardServer);
            }
            else if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_WEB_SERVER)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.WebServer);
            }
            else if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_STORAGE)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.StorageServer);
            }
            else if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_HYPERV)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.VirtualizationServer);
            }
            else if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_LOWLATENCY)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.LowLatency);
            }
            else if (iProfileID == (Convert.ToInt32(ePERFORMANCE_PROFILE.PROFILE_STORAGE_VIRTUALIZATION)))
            {
                iPerfFilter = Convert.ToInt32(perfProfileFilter.StorageVirtualizationServer);
            }
            return iPerfFilter;
        }

        public static bool IsCapabilityPresent(CimInstance ciAdapter, int iCapability)
        {
            if (ciAdapter != null)
            {
                // Capabilities must arrive as UInt16[], or the cast throws. A null array makes the
                // List constructor throw.
                List<UInt16> CapabilityList = new List<UInt16>((UInt16[])ciAdapter.CimInstanceProperties["Capabilities"].Value);
                // iCapability is cut to 16 bits, so 65537 is tested as 1.
                return CapabilityList.Contains((UInt16)iCapability);
            }
            return false;
        }

        public static bool IsDisabled(CimInstance ciAdapter)
        {
            if (ciAdapter != null)
            {
                // Only a DeviceStatus of "0" counts as disabled. A null adapter is reported as not
                // disabled.
                if (ciAdapter.CimInstanceProperties["DeviceStatus"].Value.ToString() == "0")
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Moves every adapter in recovery mode from AdapterList into ErrorObjects. Both lists are
        /// changed in place.
        /// </summary>
        public static void CheckForRecoveryMode(IntelNetWMIQuery IntelNetQueryObject, List<object> ErrorObjects, List<CimInstance> AdapterList)
        {

            try
            {
                // If the service object cannot be read, the outer catch leaves both lists as they
                // were.
                CimInstance ServiceObj = First(IntelNetQueryObject.WQLSelectQuery("IANet_NetService", null, -1));

                for (int i = 0; i < AdapterList.Count; i++)
                {
                    CimInstance Adapter = AdapterList[i];
                    try
                    {
                        var MethodParams = new CimMethodParametersCollection();
                        MethodParams.Add(CimMethodParameter.Create("Adapter", Adapter.CimInstanceProperties["DeviceID"].Value.ToString(), CimFlags.In));
                        var MethodResult = IntelNetQueryObject.InvokeMethod(ServiceObj, "GetAdapterState", MethodParams, -1);
                        long State = (long)MethodResult.OutParameters["State"].Value;
                        if (State == Constants.NCS_ADAPTER_STATE_RECOVERY_MODE)
                        {
                            ErrorObjects.Add(Adapter);
                            // Removing shifts later items down one place.
                            AdapterList.Remove(Adapter);
                            // Steps back so the item that moved into slot i is checked and not
                            // skipped.
                            i--;
                        }
                    }
                    catch
                    {
                        // Ignored
                    }
                }
            }
            // Don't care if this fails, this function is just supposed to get rid of bad 
            // objects from our list
            catch
            {
                // Ignored
            }
        }

        /// <summary>
        /// Returns the raw state bitmask; failure gives 0, so a failed query reads the same as "no
        /// bits set".
        /// </summary>
        public static long GetAdapterStateBitmask(IntelNetWMIQuery IntelNetQueryObject, CimInstance Adapter)
        {
            long adapterState = 0;
            try
            {
                CimInstance ServiceObj = First(IntelNetQueryObject.WQLSelectQuery("IANet_NetService", null, -1));
                var MethodParams = new CimMethodParametersCollection();
                MethodParams.Add(CimMethodParameter.Create("Adapter", Adapter.CimInstanceProperties["DeviceID"].Value.ToString(), CimFlags.In));
                var MethodResult = IntelNetQueryObject.InvokeMethod(ServiceObj, "GetAdapterStateBitmask", MethodParams, -1);

                // The unboxing cast needs State to arrive as long; another type is caught and
                // leaves 0.
                adapterState = (long)MethodResult.OutParameters["State"].Value;               
            }
            // Don't care if this fails, just use 0 as the adapterState
            catch
            {
                // Ignored
            }

            return adapterState;
        }
        public static void RestartMachine()
        {
            NativeAPIs.RebootComputer();
        }

        /// <summary>
        /// Writes oNewSettingValue into CurrentValue(s), or into DisplayValue when bSetCurrentValue
        /// is false. Nothing is sent to the service here; the caller must write the instance back.
        /// </summary>
        public static void ModifySetting(CimInstance Setting, object oNewSettingValue, bool IsTeam, bool bSetCurrentValue = true)
        {
            Type NewSettingValueType = null;

            if (oNewSettingValue != null)
            {
                NewSettingValueType = oNewSettingValue.GetType();
            }

            // Adapters and teams use different multi-string class names; IsTeam picks which one is
            // matched below.
            var sMultiStringPropName = "IANet_AdapterSettingMultiString";
            if (IsTeam)
            {
                sMultiStringPropName = "IANet_TeamSettingMultiString";
            }

            if (bSetCurrentValue)
            {
                var currentValuePropName = @"CurrentValue";

                //Verify whether it's a single value setting or multiple value setting
                if (ValidateClass(Setting, sMultiStringPropName))
                {
                    // Multi-string settings keep their values in the plural CurrentValues
                    // property.
                    currentValuePropName = @"CurrentValues";
                    if (NewSettingValueType != null)
                    {
                        // A scalar string, int or double is wrapped as a one-element object array.
                        // "Auto" becomes { "Auto" }. Arrays and other types are stored as given.
                        if (NewSettingValueType.Equals(typeof(string)) || NewSettingValueType.Equals(typeof(int)) || NewSettingValueType.Equals(typeof(double)))
                        {
                            Setting.CimInstanceProperties[currentValuePropName].Value = new[] { oNewSettingValue };
                            return;
                        }

                    }
                    // Reached for null or for values that are not one of the three scalar types;
                    // these are assigned unchanged.
                    Setting.CimInstanceProperties[currentValuePropName].Value = oNewSettingValue;
                }
                else
                {
                    Setting.CimInstanceProperties[currentValuePropName].Value = oNewSettingValue;
                }
            }
            else
            {
                //Verify whether it's a single value setting or multiple value setting
                if (ValidateClass(Setting, sMultiStringPropName))
                {
                    if (NewSettingValueType != null)
                    {
                        if (NewSettingValueType.Equals(typeof(string)) || NewSettingValueType.Equals(typeof(int)) || NewSettingValueType.Equals(typeof(double)))
                        {
                            // Same wrapping rule as above, applied to DisplayValue.
                            Setting.CimInstanceProperties["DisplayValue"].Value = new[] { oNewSettingValue };
                            return;
                        }
                    }
                    Setting.CimInstanceProperties["DisplayValue"].Value = oNewSettingValue;
                }
                else
                {
                    Setting.CimInstanceProperties["DisplayValue"].Value = oNewSettingValue;
                }
            }
            
        }

    }
}
