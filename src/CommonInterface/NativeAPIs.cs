/*
 * Restarts the computer through the user32 ExitWindowsEx call, passing the reboot flag and a
 * planned-reconfiguration reason code.
 */
using System.Runtime.InteropServices;

namespace Intel.PROSet.CommonInterface
{
    public static class NativeAPIs
    {
        private const uint EWX_REBOOT = 0x00000002u;

        // Planned reconfiguration of an application (SHTDN_REASON_MAJOR_APPLICATION | MINOR_RECONFIG | FLAG_PLANNED).
        private const uint SHTDN_REASON_RECONFIG = 0x80040004u;

        [DllImport("user32.dll")]
        private static extern bool ExitWindowsEx(uint uFlags, uint dwReason);

        /// <summary>
        /// ExitWindowsEx only starts the shutdown, so this returns before the restart happens.
        /// </summary>
        public static void RebootComputer()
        {
            ExitWindowsEx(EWX_REBOOT, SHTDN_REASON_RECONFIG);
        }
    }
}
