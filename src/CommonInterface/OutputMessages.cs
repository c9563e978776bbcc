/*
 * Holds the user-facing texts as compile-time constants, so the main window, the default-choice
 * dialog and the message boxes all read them from one place.
 */
namespace Intel.PROSet.CommonInterface
{
    /// <summary>
    /// The texts the utility shows to the user.
    /// </summary>
    public static class OutputMessages
    {
        /// <summary>
        /// Main window caption; PROSet also uses its current Text, set from this, as the caption of
        /// the restart question.
        /// </summary>
        public const string ACUTitle = "Adapter Configuration Utility";
        public const string ACUAdminPriv = "You must have administrator rights to run this utility.";
        public const string ACUNoOSSupport = "This utility is not supported on this version of the operating system.";
        public const string ACUIncompatibleVersion = "This utility does not match the version of the installed software. Install the matching version.";
        public const string ACUAdapterSettingsLabel = "Adapter Settings";
        public const string ACUCurrentValueLabel = "Current Value:";
        /// <summary>
        /// With Colon and a space it prefixes the device default on the first choice button, e.g.
        /// "Device Default: 1500" for a value of 1500.
        /// </summary>
        public const string ACUDeviceDefaultText = "Device Default";
        public const string ACUProfileDefaultText = "Profile Value";
        public const string Colon = ":";
        public const string ACUUseDefaultText = "Use Default";
        public const string ACURemoveSelectedText = "Remove Selected";
        public const string ACUPortsText = "Ports";
        public const string ACUApplyingSettings = "Applying settings...";
        /// <summary>
        /// Contains a {0} placeholder that string.Format fills; shown unformatted, the braces would
        /// appear as they are.
        /// </summary>
        public const string ACUErrorModifyingSetting = "An error occurred while changing {0}. Its new value was not applied.";
        /// <summary>
        /// Ends in a space because ProcessErrorMessages appends the setting name to it to build the
        /// stop message's caption.
        /// </summary>
        public const string ACUErrorSetting = "Error setting ";
        public const string ACULLIPortMax = "No more than 8 ports can be added.";
        public const string ACULLIPortDup = "This port is already in the list.";
        public const string ACUApplyText = "Apply";
        public const string ACUDiscardText = "Discard";
        public const string ACUHelpText = "Help";
        public const string ACURecoveryMode = "This adapter is in recovery mode and its settings cannot be shown or changed. Update the adapter's firmware to leave recovery mode.";
        public const string ACURebootRequired = "The changes take effect after the computer restarts. Do you want to restart now?";
        public const string ACUChooseDefaultText = "The device default and the current profile's value differ. Which one do you want to use?";
        public const string ACUCancelText = "Cancel";
    }
}
