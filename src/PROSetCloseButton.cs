/*
 * Turns the Close command of a form's window menu on or off through user32, switching to the
 * form's UI thread when needed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Intel.Network {
	class PROSetCloseButton {
		[DllImportAttribute("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr MenuHandle, bool MenuReEnable);

		[DllImportAttribute("user32.dll")]
		private static extern int EnableMenuItem(IntPtr Menu, int EnableItem, int Enable);

		public delegate void EnableMenuDelegate(Form PROSetForm, bool CloseEnabled);


		public static void Enabled(Form PROSetForm, bool CloseEnabled) {
			// Calls itself again through Invoke, on the thread that owns the form's handle.
			if (PROSetForm.InvokeRequired) {
				EnableMenuDelegate Del = new EnableMenuDelegate(Enabled);
				PROSetForm.Invoke(Del, new Object[] { PROSetForm, CloseEnabled });
				return;
			}

			const Int32 SC_CLOSE = 0x0000F060;
			const Int32 MF_GRAYED = 0x00000001;

			// Passing true makes Windows restore the default window menu, which brings Close back.
			IntPtr MenuHandle = GetSystemMenu(PROSetForm.Handle, CloseEnabled);

			EnableMenuItem(MenuHandle, SC_CLOSE, MF_GRAYED);
		}
	}
}
