/*
 * Each value is a distinct single bit, from 2048 up to 65536.
 */
namespace Intel.Network
{
	internal enum perfProfileFilter
	{
		StandardServer = 2048,
		WebServer = 4096,
		StorageServer = 8192,
		VirtualizationServer = 16384,
		LowLatency = 32768,
		StorageVirtualizationServer = 65536
	}
}
