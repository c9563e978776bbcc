/* STAND-IN for the Windows entry points the utility P/Invokes (kernel32, user32), which Mono cannot
 * answer off Windows. src/App.config maps kernel32.dll and user32.dll to this library. Each function does
 * the plain thing: it succeeds, no window is minimised, and a restart request is written to stderr while
 * nothing is restarted. */
#include <stdio.h>

int SetDefaultDllDirectories(unsigned int directoryFlags) { return 1; }

int SetForegroundWindow(void *handle) { return 1; }

int IsIconic(void *handle) { return 0; }

int ShowWindow(void *handle, int command) { return 1; }

void *GetSystemMenu(void *handle, int revert) { return 0; }

int EnableMenuItem(void *menu, unsigned int item, unsigned int enable) { return 0; }

int ExitWindowsEx(unsigned int flags, unsigned int reason)
{
	fprintf(stderr, "ExitWindowsEx(0x%x, 0x%x): restart requested; this stand-in restarts nothing\n", flags, reason);
	return 1;
}
