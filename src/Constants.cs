/*
 * Holds the fixed numbers and strings the rest of the program compares against: message ids,
 * capability numbers, bit masks for adapter warnings and filters, registry paths and value names,
 * and layout sizes. It has no state and no behaviour; every member is const, so each use is
 * replaced by its value at compile time. Some groups are single-bit masks that can be combined
 * with | and tested with &, while others are plain codes to compare with ==.
 */
namespace Intel.Network
{
    internal static class Constants
    {
		public const int DMIX_MESSAGE_STOP = 1;

		public const int DMIX_MESSAGE_QUESTION = 2;

		public const int DMIX_MESSAGE_INFORMATIONAL = 3;

		public const int DMIX_MESSAGE_REBOOT_GENERIC = 872415240;

		public const int DMIX_MESSAGE_REBOOT_SRIOV = 872415455;

		public const int DMIX_MESSAGE_SETTING_UNCHANGED = 872415409;

		public const int DMIX_MESSAGE_PREFERRED_NUMA_NODE_SETTING = 872415454;

		public const int DMIX_MESSAGE_TEAMING_IWARP_NOT_COMPATIBLE = 822083808;

		public const int DMIX_MESSAGE_NETWORK_DIRECT_DISABLED = 872415465;

		public const int DMIX_MESSAGE_SETTING_DUPLICATE_ENTRY = 603980019;

		public const int DMIX_MESSAGE_MAXVF_UPDATED = 603980021;

		public const int DMIX_MESSAGE_RDMA_PERFORMANCE_WARN = 603980022;

		public const int DMIX_MESSAGE_SELECTIVE_SUSPEND_WARN = 603980024;

		public const int DMIX_DETAILID_NO_DEFAULT = 8;

		public const int STATUS_INFO_ENABLED = 3;

		public const int INTEL_ADAPTER = 47;

		public const int HIDDEN_SETTING = 3;

		public const int HW_MISSING = 4;

		/// <summary>
		/// SET_IGNORE_WARNINGS is 2 and VALIDATE_ONLY is 0; a zero value sets no bits, so it can
		/// only be told apart by the absence of other bits, not tested with &amp;.
		/// </summary>
		public const uint SET_IGNORE_WARNINGS = 2u;

		public const uint VALIDATE_ONLY = 0u;

		public const int SUPPORTS_IDENTIFY_ADAPTER = 41;

		public const int SUPPORTS_DCB = 65;

		public const int SUPPORTS_FCOE = 66;

		public const int SETTINGS_SPEED_DUPLEX_NPAR_MAX_RULES = 872415423;

		public const int SETTINGS_SPEED_DUPLEX_NPAR_MIN_RULES = 872415442;

		public const int SETTINGS_NPAR_MAX_BW_ADJUSTED = 872415427;

		/// <summary>
		/// Relative registry path with no hive in it, so the caller supplies the root key when
		/// opening it; the doubled backslashes in the literal become single separators.
		/// </summary>
		public const string NCS2_MICROSOFT_SCISI_CONTROLLERS = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E97B-E325-11CE-BFC1-08002BE10318}";

		public const string NCS2_MICROSOFT_ISCSI_PARAMETERS = "Parameters";

		public const string NCS2_MICROSOFT_ISCSI_CRASH_DUMP = "DumpMiniPort";

		public const string NCS2_MICROSOFT_ISCSI_DRIVER_DESC = "MatchingDeviceId";

		public const string NCS2_MICROSOFT_ISCSI_DRIVER_DESC_VALUE = "root\\iscsiprt";

		public const string NCS2_ISCSI_CRASH_DUMP_DRIVER = "iSCSDump.sys";

		/// <summary>
		/// Group ids are strings, so they must be compared as text: "8" is not equal to the integer
		/// 8.
		/// </summary>
		public const string DCB_GROUP_ID = "8";

		public const string VIRTUALIZATION_GROUP_ID = "11";

		public const string MS_ISCSI_SERVICE_NAME = "MSiSCSI";

		public const int ISCSI_STATUS_PRIMARY = 2;

		public const int ISCSI_STATUS_SECONDARY = 3;

		/// <summary>
		/// 3 is not a single bit, unlike the three _BIT constants that follow (1, 2, 4), so it is a
		/// state value to compare with == rather than a mask to test with &amp;.
		/// </summary>
		public const int NCS_ADAPTER_STATE_RECOVERY_MODE = 3;

		public const int NCS_ADAPTER_STATE_RECOVERY_MODE_BIT = 1;

		public const int NCS_ADAPTER_STATE_ROLLBACK_MODE_BIT = 2;

		public const int NCS_ADAPTER_STATE_SAFE_MODE_BIT = 4;

		public const int NCS_ADAPTER_CAP_TEAM_SUPPORT = 36;

		public const int NCS_ADAPTER_CAP_DIAGNOSTIC_SUPPORT = 43;

		public const int NCS_ADAPTER_CAP_ISCSI = 63;

		public const int NCS_ADAPTER_CAP_BASIC_DMIX_SUPPORT = 73;

		public const int NCS_ADAPTER_CAP_EXTENDED_DMIX_SUPPORT = 74;

		public const int NCS_ADAPTER_CAP_ANS_SUPPORTED = 77;

		public const int NCS_ADAPTER_CAP_CYPRESS = 84;

		public const int NCS_ADAPTER_CAP_NPAR_ENABLED = 76;

		/// <summary>
		/// Category ids are strings even though they read 1, 2 and 4, so they are compared as text
		/// and not combined as bits.
		/// </summary>
		public const string HardwareCategory = "1";

		public const string CableCategory = "2";

		public const string ConnectionCategory = "4";

		/// <summary>
		/// These equal the Win32 values for the system-menu close command, the grayed menu state,
		/// the restore show command and the Yes/No message-box style.
		/// </summary>
		public const int SC_CLOSE_PROSet = 61536;

		public const int MF_GRAYED_PROSet = 1;

		public const int SW_RESTORE_PROSet = 9;

		public const int MB_YESNO = 4;

		public const int NCS_WMI_STATUS_TEAMED = 1;

		/// <summary>
		/// Filter masks 1 through 128 are each one distinct bit, so several can be OR-ed together;
		/// for example WARNS_HW_ALARMS | TEAMING gives 33, and (mask &amp; 32) != 0 then finds the
		/// teaming bit.
		/// </summary>
		public const int NCS_WMI_FILTER_WARNS_HW_ALARMS = 1;

		public const int NCS_WMI_FILTER_WARNS_BOOT_INFO = 2;

		public const int NCS_WMI_FILTER_WARNS_HYPERV_INFO = 4;

		public const int NCS_WMI_FILTER_WARNS_LBFO_MEMBER = 8;

		public const int NCS_WMI_FILTER_WARNS_AMT = 16;

		public const int NCS_WMI_FILTER_TEAMING = 32;

		public const int NCS_WMI_FILTER_VIRTUAL_DEVICE = 64;

		public const int NCS_WMI_FILTER_DCB_HARDENING = 128;

		/// <summary>
		/// Each warning value is a single distinct bit from 1 to 131072, so one int can carry
		/// several at once; for example OVERHEATED | LBFO_MEMBER is 260.
		/// </summary>
		public const int ADAPTER_WARN_FAN_STATUS_NOT_ACTIVE = 1;

		public const int ADAPTER_WARN_FAN_STATUS_ACTIVE = 2;

		public const int ADAPTER_WARN_OVERHEATED = 4;

		public const int ADAPTER_WARN_OVERHEATED_STOPPED = 16;

		public const int ADAPTER_WARN_BOUND_TO_HYPERV = 32;

		public const int ADAPTER_WARNING_DCB_OSCONTROLLED_NO_MS_DCB = 128;

		public const int ADAPTER_WARN_LBFO_MEMBER = 256;

		public const int ADAPTER_WARN_ISCSI_BOOT_ENABLED = 512;

		public const int ADAPTER_WARN_AMT_ENABLED = 1024;

		public const int ADAPTER_WARNING_DCB_OSCONTROLLED = 2048;

		public const int ADAPTER_PORT_MEMBER_OF_TEAM = 4096;

		public const int ADAPTER_IS_A_VIRTUAL_DEVICE_VF = 8192;

		public const int ADAPTER_IS_A_VIRTUAL_DEVICE_LEGACY = 16384;

		public const int ADAPTER_IS_VIRTUAL_RO_LAA = 32768;

		public const int ADAPTER_WARN_DCB_SPEED_INCOMPATIBLE = 65536;

		public const int ADAPTER_WARN_LLDP_AGENT_DISABLED = 131072;

		public const string SYSTEM_KEY = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}";

		/// <summary>
		/// Kept as the string "5", so it matches status text and not an int.
		/// </summary>
		public const string TEAM_MEMBER_STATUS_PHANTOM = "5";

		public const string INTEL_CLEAR = "Intel Clear";

		/// <summary>
		/// The first index has its own bounds, 1 and 223, narrower than the 255 ceiling used for
		/// the other indexes.
		/// </summary>
		public const int IPADDRESS_INDEX_0_MAX = 223;

		public const int IPADDRESS_INDEX_MAX = 255;

		public const int IPADDRESS_INDEX_0_MIN = 1;

		public const int WINDOWS10RS5 = 17682;

		public const int REGISTRY_DEBUGGING_ENABLED = 1;

		public const uint WARNING_MESSAGE_CONNECTIVITY_LOSE_MOMENTARILY = 822083589u;

		public const uint WARNING_MESSAGE_ADAPTER_ALREADY_IN_TEAM = 822083601u;

		public const uint WARNING_MESSAGE_ONE_ADAPTER_TEAM = 822083597u;

		public const uint WARNING_MESSAGE_ADAPTER_VLANS_TO_TEAM = 855638173u;

		public const uint WARNING_MESSAGE_ADAPTER_CONTAINS_DISABLED_VLAN = 855638175u;

		public const uint WARNING_MESSAGE_ADAPTER_VLANS_TO_TEAM_DUPLICATE = 855638172u;

		/// <summary>
		/// TEAM_MODE_UNKNOWN is 255, well clear of TEAM_MODE_ADAPTIVE_LOAD_BALANCING (1) declared
		/// below.
		/// </summary>
		public const uint TEAM_MODE_UNKNOWN = 255u;

		/// <summary>
		/// Temperature codes 0, 1 and 2 are exclusive states compared with ==; because 0 is one of
		/// them, they cannot serve as bit flags.
		/// </summary>
		public const uint ADAPTER_TEMPERATURE_NORMAL = 2u;

		public const uint ADAPTER_TEMPERATURE_NOT_SUPPORTED = 0u;

		public const uint ADAPTER_TEMPERATURE_NOT_AVAILABLE = 1u;

		/// <summary>
		/// Zero marks an unavailable speed, so a reported speed of 0 cannot be told apart from no
		/// reading.
		/// </summary>
		public const ulong ADAPTER_SPEED_NOT_AVAILABLE = 0uL;

		public const int TABS_FULL_HEIGHT = 44;

		/// <summary>
		/// The three sub-item indexes share the value 1 but are separate constants, so changing one
		/// leaves the others unchanged.
		/// </summary>
		public const int ADAPTER_NAME_SUB_ITEM = 1;

		public const int VLAN_ID_SUB_ITEM = 1;

		public const int IPADDRESS_SUB_ITEM = 1;

		public const int TEAM_MODE_ADAPTIVE_LOAD_BALANCING = 1;

		public const int BUTTON_PADDING = 10;

		public const int FIVE_SPACING = 5;

		public const int DCB_ENABLED = 5;

		/// <summary>
		/// These registry values are long, so they compare with 64-bit values without a cast;
		/// several share 0 or 1, and USE_CUSTOM_SETTINGS (99) differs from CUSTOM_SETTINGS (1).
		/// </summary>
		public const long ADAPTER_SETTING_DCB_SWITCH_SETTINGS_REGISTRY_VALUE = 1L;

		public const long ADAPTER_SETTING_LLI_PORT_BASED_REGISTRY_VALUE = 1L;

		public const long ADAPTER_SETTING_VMQ_DISABLED_REGISTRY_VALUE = 0L;

		public const long ADAPTER_SETTING_SRIOV_DISABLED_REGISTRY_VALUE = 0L;

		public const long ADAPTER_SETTING_PROFILE_CUSTOM_SETTINGS = 1L;

		public const long ADAPTER_SETTING_PROFILE_USE_CUSTOM_SETTINGS = 99L;

		public const long TEAM_SETTING_RLB_ENABLED_REGISTRY_VALUE = 1L;

		public const long DCB_FW_UPDATE_REQUIRED = 6L;

		public const long DISABLED_INT = 0L;

		public const long ENABLED_INT = 1L;

		public const int DIAG_PASSED = 1;

		public const int AZURE_STACK_HCI_PROD_TYPE = 406;

		public const int OS_ANYSERVER = 29;

		public const int WIN11_BUILD = 21364;
    }
}
