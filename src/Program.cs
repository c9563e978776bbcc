/*
 * Limits DLL loading to System32, requires admin rights and uses a named mutex so that only one
 * instance runs. The first instance checks the OS build and PROSet version stored in the registry
 * before it runs the main form. A later instance brings the running instance's window to the front
 * instead and exits.
 */
using System.Windows.Forms;
using System;
using Microsoft.Win32;
using Intel.PROSet.CommonInterface;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace Intel.Network {
	static class Program {
		[DllImport("User32.dll")]
		public static extern bool SetForegroundWindow(IntPtr handle);
		[DllImport("User32.dll")]
		static extern bool IsIconic(IntPtr handle);
		[DllImport("User32.dll")]
		static extern bool ShowWindow(IntPtr handle, int restore);

		[STAThread]
		static void Main() {
			// Done first so that DLLs loaded later are looked for only in System32.
			ImportedFunctions.SetDefaultDllDirectories(ImportedFunctions.LOAD_LIBRARY_SEARCH_SYSTEM32);

			new TraceObj();

			if (!CommonCode.AdminCheck()) {
				MessageBox.Show(OutputMessages.ACUAdminPriv, "Intel® PROSet Adapter Configuration Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			bool createdNew;
			IntPtr mainWindowHandle;
			bool CorrectVersion = true;

			// Because initiallyOwned is true, createdNew tells whether this process created the
			// mutex and so holds it.
			using (Mutex mutexInstance = new Mutex(true, "Intel® PROSet Adapter Configuration Utility", out createdNew)) {
				if (createdNew) {
					RegistryKey dmixKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\NETWORK_SERVICES\DMIX");
					if (dmixKey != null) {
						// A missing value converts to 0.
						int installedOSBuild = Convert.ToInt32(dmixKey.GetValue("OSBuildNumber"));
						if (installedOSBuild < Constants.WINDOWS10RS5) {
							MessageBox.Show(OutputMessages.ACUNoOSSupport, "Intel® PROSet Adapter Configuration Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
							dmixKey.Close();
							return;
						}
						if (dmixKey.GetValue("PROSetVersion") != null && typeof(Program).Assembly.GetName().Version.ToString().Equals(dmixKey.GetValue("PROSetVersion").ToString())) { }
						else {
							CorrectVersion = false;
						}
						dmixKey.Close();
					} else {
						CorrectVersion = false;
					}

					if (CorrectVersion == false) {
						MessageBox.Show(OutputMessages.ACUIncompatibleVersion, "Intel® PROSet Adapter Configuration Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					Application.Run(new PROSet());

					// Reached once the form's message loop ends, and it releases ownership before
					// the using block disposes the mutex.
					mutexInstance.ReleaseMutex();
				} else {
					// Takes the window of another process running under this process's own name.
					Process currentProcess = Process.GetCurrentProcess();
					mainWindowHandle = IntPtr.Zero;
					foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName)) {
						if (process.Id != currentProcess.Id && process.MainWindowHandle != IntPtr.Zero) {
							// If several processes match, the last one found is kept.
							mainWindowHandle = process.MainWindowHandle;
						}
					}
					SetForegroundWindow(mainWindowHandle);
					if (IsIconic(mainWindowHandle)) {
						// Brings a minimized window back.
						ShowWindow(mainWindowHandle, Constants.SW_RESTORE_PROSet);
					}
				}
			}
		}
	}
}
