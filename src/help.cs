/*
 * Builds and serves a lookup from adapter-setting and panel keys to pages inside compiled HTML
 * help (.chm) files, and points the PROSet's embedded help browser at the page for a key.
 * InitializeHelp reads the install folder and the configured language code from the same DMIX
 * registry key, chooses a per-language .chm suffix, and replaces m_Help with a freshly built
 * case-insensitive table. PrintHelpURLText reads both shared static fields, so SetPROSet and
 * InitializeHelp must both have run before it is called. If either has not run, the null field
 * makes the lookup or the Url assignment throw a NullReferenceException.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

namespace Intel.Network {

    /// <summary>
    /// This class will hold all the help references and the help retrieval functions
    /// </summary>
    public static class Help {

        /// <summary>
        /// Key-to-URL table read by PrintHelpURLText; null until InitializeHelp assigns it, and
        /// replaced wholesale on each later InitializeHelp call.
        /// </summary>
        public static Dictionary<string, string> m_Help = null;
        /// <summary>
        /// Owner of the HelpWebBrowser that PrintHelpURLText navigates; it stays null until
        /// SetPROSet is called.
        /// </summary>
        private static PROSet m_PROSet = null;

        /// <summary>
        /// Name space PROSet member used to find data required populate condensed help
        /// </summary>
        /// <param name="proset"></param>
        public static void SetPROSet(PROSet proset) {
        // The reference is stored as given, with no null check, so passing null leaves
        // PrintHelpURLText unable to navigate. A later call replaces the previous owner for every
        // caller, because the field is static.
        m_PROSet = proset;
        }

        /// <summary>
        /// Matching is case-insensitive because of the comparer given to the dictionary, so "itr"
        /// finds the "ITR" entry. An unknown key does not throw; it shows the
        /// GenericHelpFileMissingMessage page instead, so that entry must stay in the table or the
        /// fallback itself throws KeyNotFoundException. Setting Url makes the WebBrowser navigate
        /// to the new address.
        /// </summary>
        public static void PrintHelpURLText(string Key) //Wrapper For Printing Help
        {
            //Make sure our string is in the Dictionary
            if (m_Help.ContainsKey(Key)) {
                //Go Get Help
                m_PROSet.HelpWebBrowser.Url = new System.Uri(m_Help[Key]);
            } else {
                //Print a missing message
                m_PROSet.HelpWebBrowser.Url = new System.Uri( m_Help["GenericHelpFileMissingMessage"] );
            }
        }

        /// <summary>
        /// Registry.GetValue returns null when the DMIX key is absent, and returns the null default
        /// when InstallDir is absent; in either case ToString throws, and m_Help keeps its previous
        /// value. Every URL is "its:" + install folder + "\PROSet\Hlp\" + help group + language
        /// suffix + page, where "::/" separates the .chm file from the page inside it.
        /// </summary>
        public static void InitializeHelp() //Initialize the Help System
        {
            //Grab our Langauge Information
            string gIntelNetworkInstallDir = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Intel\Network_Services\DMIX", "InstallDir", null).ToString();

            // Relative folder under the install directory that holds the .chm files; its leading
            // and trailing backslashes let it sit between the install path and the group name
            // without extra separators.
            string sPROSetPath = "\\PROSet\\Hlp\\";
            // Language suffix plus the .chm extension and the "::/" separator; the English value
            // set here is overwritten by every branch of the switch below, including default.
            string sDoc2Use = "_enu.chm::/";

            // Always use what is in the registry for language since it handles glid and other various mappings...
            string gOS_Language = GetOSLang();
            // GetOSLang returns an empty string when the key or value is missing, which falls to
            // the default branch and gives English. The case labels are matched exactly, so a
            // lowercase code such as "deu" also falls through to English.
            switch (gOS_Language) 
            {
                // Each supported code maps to its own suffix, e.g. "DEU" yields "_deu.chm::/", so
                // a "core" entry resolves to a file named core_deu.chm in the help folder.
                case "ESN": sDoc2Use = "_esn.chm::/"; break;
                case "CHS": sDoc2Use = "_chs.chm::/"; break;
                case "CHT": sDoc2Use = "_cht.chm::/"; break;
                case "DEU": sDoc2Use = "_deu.chm::/"; break;
                case "FRA": sDoc2Use = "_fra.chm::/"; break;
                case "ITA": sDoc2Use = "_ita.chm::/"; break;
                case "JPN": sDoc2Use = "_jpn.chm::/"; break;
                case "KOR": sDoc2Use = "_kor.chm::/"; break;
                case "PTB": sDoc2Use = "_ptb.chm::/"; break;
                // Any code not listed, including an empty one, uses the English help files.
                default: sDoc2Use = "_enu.chm::/"; break;
            }

            // OrdinalIgnoreCase makes lookups case-insensitive and also makes keys that differ
            // only by case collide. The collection initializer calls Add, so a duplicate key
            // throws ArgumentException here and the whole table is lost. A leading '*' is part of
            // the key, so "*FlowControl" and "FlowControl" are separate entries with separate
            // pages. Several keys may share one page, e.g. PrimarySecondary and MasterSlave. The
            // fourth string chooses the help group file (core, ans, diag, data or boot). Worked
            // example: "ITR" with language "JPN" gives "its:" + install folder +
            // "\PROSet\Hlp\core_jpn.chm::/adapter_adv_interrupt_moderation.htm".
            Dictionary<string, string> h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                {"AdaptiveIFS", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_adap_ifs.htm"},
                {"Adaptive_IFS", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_adap_tech_pro100.htm"},
                {"CPUSaver", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_adap_perf_tune.htm"},
                {"UcodeSW", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_adap_tech.htm"},
                {"Threshold", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_adap_tx_thresh.htm"},
                {"NumCoalesce", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_coalesce_buff.htm"},
                {"*EncapOverhead", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_encapsulation_overhead.htm"},
                {"FecMode", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_fec_mode.htm"},
                {"*FlowControl", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_flow_control_v.htm"},
                {"FlowControl", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_flow_control.htm"},
                {"FlowControlDisabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_flow_control_disabled.htm"},
                {"GSOv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_giant_send_offload_v4.htm"},
                {"GSOv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_giant_send_offload_v6.htm"},
                {"PrimarySecondary", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_gigabit_phy_mode.htm"},
                {"MasterSlave", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_gigabit_phy_mode.htm"},
                {"*HeaderDataSplit", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_header_data_split.htm"},
                {"*RssOnHostVPorts", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_hw_vrss.htm"},
                {"ITR", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_interrupt_moderation.htm"},
                {"*InterruptModeration", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_interrupt_moderation_v.htm"},
                {"*IPChecksumOffloadIPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_ip_checksum_offload_v4.htm"},
                {"*IPChecksumOffloadIPv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_ip_checksum_offload_v6.htm"},
                {"*JumboPacket", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_jumbo_packets.htm"},
                {"LinkNegotiationProcess", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_legacy_switch_compatibility_mode.htm"},
                {"LogLinkState", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_log_link.htm"},
                {"LogLinkStateEvent", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_log_link.htm"},
                {"AlwaysConnectGoal", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_low_resource.htm"},
                {"*MaxRssProcessors", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_max_RSS_CPU.htm"},
                {"*RssMaxProcNumber", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_max_rss_cpu_number.htm"},
                {"NICPartitioning", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_nic_partitioning.htm"},
                {"*IPsecOffloadV2", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_ip_security.htm"},
                {"*IPSecOffv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_ip_security.htm"},
                {"IPSecOffv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_ip_security.htm"},
                {"IPSecEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_ip_security.htm"},
                {"ChecksumRxTcp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_rx_tcp_checksum.htm"},
                {"TcpSegmentation", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                    {"*LsoV2IPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                    {"*LsoV1IPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                    {"LSO", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                    {"*LsoV2IPv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                    {"LargeSendEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_offload_tcp_segmentation.htm"},
                {"Coalesce", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_pci_bus.htm"},
                {"EnableDca", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_perf_dca.htm"},
                {"DMACoalescing", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_perf_dma_coalescing.htm"},
                {"EnableLLI", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_LLI_acu.htm"},
                {"LLIPorts", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_LLI_ports_acu.htm"},
                {"*NumaNodeId", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_preferred_NUMA_node.htm"},
                {"HPQPriorityLevel", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_priority_level.htm"},
                {"PerformanceProfile", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_profile.htm"},
                {"ConfigIFS", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_retransmit_ifs.htm"},
                {"*RSS", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rss.htm"},
                {"*RSSProfile", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rss_profile.htm"},
                {"*ReceiveBuffers", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rx_buffers.htm"},
                {"NumRxDescriptors", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rx_descriptors.htm"},
                {"NumRfd", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rx_descriptors_pro100.htm"},
                {"SecurityAssociations", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_security_associations.htm"}, 
                {"MaxNumSecAssoc", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_security_associations.htm"}, 
                {"SmartSpeed", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_smart_speed.htm"},
                {"*RssBaseProcNumber", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_starting_RSS_CPU.htm"},
                {"*TCPChecksumOffloadIPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tcp_checksum_offload_v4.htm"},
                {"*TCPChecksumOffloadIPv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tcp_checksum_offload_v6.htm"},
                {"*RSCIPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tcp_rsc_ipv4.htm"},
                {"*RSCIPv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tcp_rsc_ipv6.htm"},
                {"*TransmitBuffers", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tx_buffers.htm"},
                {"NumTxDescriptors", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tx_descriptors.htm"},
                {"NumTcb", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_tx_descriptors_pro100.htm"},
                {"*UDPChecksumOffloadIPv4", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_udp_checksum_offload_v4.htm"},
                {"*UDPChecksumOffloadIPv6", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_udp_checksum_offload_v6.htm"},
                {"WaitAutoNegComplete", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_wait_for_link.htm"},
                {"*PMARPOffload", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_arp_offload.htm"},
                {"DSPDMode", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_dspd.htm"},
                {"EEELinkAdvertisement", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_eee.htm"},
                {"*PMNSOffload", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_ns_offload.htm"},
                {"SipsEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_reduce_during_idle.htm"},
                {"WakeOnLink", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_wake_on_link.htm"},
                {"STForwardDelay", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_activation_delay.htm"},
                {"FailbackEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_allow_failback.htm"},
                {"CheckTime", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_checktime.htm"},
                {"UserSelectedAddress", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_laa.htm"},
                {"BalanceInterval", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_loadbalancerefresh.htm"},
                {"NumRxPackets", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_numrx.htm"},
                {"NumTxPackets", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_numtx.htm"},
                {"ReceiveLoadBalancing", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_rlb.htm"},
                {"*NetworkDirect", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_networkdirect.htm"},
                {"*NetworkDirectTechnology", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_networkdirect_technology.htm"},
                {"RdmaVfPreferredResourceProfile", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rdma_vf_resouce_profile.htm"},
                {"RdmaMaxVfsEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rdma_maximum_vfs.htm"},
                {"NetworkAddress", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_laa.htm"},
                {"*NumRssQueues", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_rss_queues.htm"},
                {"ULPMode", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_ULP.htm"},
                {"*WakeOnMagicPacket", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_wake_on_magic.htm"},
                {"EnablePME", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_wake_on_directed.htm"},
                {"*WakeOnPattern", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_wake_from_S5.htm"},
                {"*PriorityVLANTag", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_priority_vlan_tag.htm"},
                {"TeamWizardStep1", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_wiz_1.htm"},
                {"TeamWizardStep2", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_wiz_2acu.htm"},
                {"TeamWizardStep3", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_wiz_3acu.htm"},
                {"*SpeedDuplex", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_speed_duplex.htm"},
                {"ReduceSpeedOnPowerDown", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_reduce_standby.htm"},
                {"*EncapsulatedPacketTaskOffload", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_encapsulated_task_offload.htm"},
                {"encapsulated_task_offload_npar", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_encapsulated_task_offload_npar.htm"},
                {"ModifyMembersMinihelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_acu_modify_members.htm"},
                {"ModifyTargetIPsMinihelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_connection_monitoring.htm"},
                {"TeamInformationPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_acu_panel_team_info.htm"},
                {"TeamMembersPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_acu_panel_team_members.htm"},
                {"VLANsAdapterPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "adapter_acu_panel_vlans.htm"},
                {"VLANsTeamPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_acu_panel_vlans.htm"},
                {"AdapterInformationPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_acu_panel_info.htm"},
                {"DiagnosticsHelpPanel", "its:" + gIntelNetworkInstallDir + sPROSetPath + "diag" + sDoc2Use + "adapter_acu_panel_diags.htm"},
                {"TeamingPanelHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "adapter_acu_panel_teaming.htm"},
                {"TeamANSTabHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_acu_main.htm"},
                {"AdapterANSTabHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "adapter_acu_main_team_vlan.htm"},
                {"AdapterTabHelp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_acu_main_adapter.htm"},
                {"GenericHelpFileMissingMessage", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "acu_missing_help.htm"},
                {"DCBDisabledOldNVM", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_dcb_disabled_old_nvm.htm"},
                {"NPAR_DCBEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_DCB_enabled_BIOS.htm"},
                {"DCB_Reduced_Options", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_intel_dcb_no_fcoe_reduced_options.htm"},
                {"DCB_No_FCoE", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_intel_dcb_no_fcoe.htm"},
                {"DCB_Native", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_native_dcb.htm"},
                {"DCB_Warn", "its:" + gIntelNetworkInstallDir + sPROSetPath + "data" + sDoc2Use + "adapter_data_DCB_unavailable.htm"},
                {"MDDAutoResetVFs", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_mdd_auto_reset_vfs.htm"},
                {"ConnMonEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_connection_monitoring.htm"},
                {"VLANsPanelHyperV", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "vlan_tab_not_available_virtual_NIC.htm"},
                {"TeamingPanelHyperV", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_tab_not_available_virtual_NIC.htm"},
                {"VLANsPanelISCSI", "its:" + gIntelNetworkInstallDir + sPROSetPath + "boot" + sDoc2Use + "adapter_iba_VLAN.htm"},
                {"VLANsPanelLBFO", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "vlan_tab_not_available_LBFO.htm"},
                {"VLANsPanelAdapterTeamed", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "NoHelpTopic.htm"},
                {"ProbeEnabled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_adv_probe_prop.htm"},
                {"TeamingPanelLBFO", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_tab_not_available_LBFO.htm"},
                {"TeamingPanelDCBOSControlled", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "NoHelpTopic.htm"},
                {"TeamingPanelVF_LAA", "its:" + gIntelNetworkInstallDir + sPROSetPath + "ans" + sDoc2Use + "team_tab_not_available_LAA.htm"},
                {"LinkOnIntDown", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_link_state_int_down.htm"},
                {"*ModernStandbyWoLMagicPacket", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_wake_on_magic_s0ix.htm"},
                {"*SelectiveSuspend", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_selective_suspend.htm"},
                {"*SSIdleTimeout", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_ss_idle_timeout.htm"},
                {"*SSIdleTimeoutScreenOff", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_pwr_ss_idle_timeout_screen_off.htm"},
                {"MaxNumRssQueuesPerVPort", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_adv_max_rss_queues_vport.htm"},
                {"*QosOffload", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "adapter_hw_qos_offload.htm"},
                {"*SoftwareTimestamp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "sw_timestamp.htm"},
                {"*PtpHardwareTimestamp", "its:" + gIntelNetworkInstallDir + sPROSetPath + "core" + sDoc2Use + "ptp_hw_timestamp.htm"},
            };

            // The static field is assigned only after the whole table is built, so a failure
            // during construction leaves the previous table, or null, in place rather than a
            // partly filled one.
            m_Help = h;
        }

        /// <summary>
        /// Gets the OS language from the Registry. 
        /// </summary>
        public static string GetOSLang() {
            // The empty default is what callers get when nothing is configured; InitializeHelp
            // treats it as English.
            string rVal = "";
            RegistryKey myRegKey;

            // The one-argument OpenSubKey opens the key read-only and returns null if it does not
            // exist. Registry key names are not case-sensitive, so this is the same DMIX key that
            // InitializeHelp reads InstallDir from.
            myRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\DMIX");
            if (myRegKey != null) {
                // GetValue returns null when LocalLanguage is absent under the key, and rVal stays
                // empty in that case.
                Object oValue = myRegKey.GetValue("LocalLanguage");
                if (oValue != null) {
                    // ToString turns whatever value type is stored into text; a stored string such
                    // as "FRA" comes back unchanged and is then matched in InitializeHelp's
                    // switch.
                    rVal = oValue.ToString();
                }
                // Close releases the registry handle. It is reached only when the key was opened,
                // whether or not the value was found.
                myRegKey.Close();
            }

            // The returned text is the raw registry value, not trimmed or upper-cased, so
            // whitespace or lowercase in the registry makes InitializeHelp fall back to English.
            return rVal;
        }
    }
}
