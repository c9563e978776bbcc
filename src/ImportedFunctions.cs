/*
 * Declares kernel32 entry points so managed code can load and free native DLLs and set the default
 * DLL search directories.
 */
using System;
using System.Runtime.InteropServices;

namespace Intel.Network
{
	internal static class ImportedFunctions
	{
		/// <summary>
		/// Passed to SetDefaultDllDirectories, limits later DLL searches to the System32 directory.
		/// </summary>
		public const uint LOAD_LIBRARY_SEARCH_SYSTEM32 = 2048u;

		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
		public static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
		public static extern bool FreeLibrary(IntPtr hModule);

		[DllImport("kernel32.dll", EntryPoint = "SetDefaultDllDirectories")]
		public static extern bool SetDefaultDllDirectories(uint directoryFlags);
	}
}
