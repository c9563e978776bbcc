/*
 * Three choices; CANCEL is 0, so it is the enum's default value.
 */
namespace Intel.Network
{
	public enum DEFAULT_OPTION_SELECTION
	{
		CANCEL,
		INF_DEVICE_DEFAULT,
		PERF_PROF_DEFAULT
	}
}
