/*
 * Combinable state bits; NORMAL is 0, so HasFlag(NORMAL) is always true.
 */
using System;

namespace Intel.Network
{
	[Flags]
	public enum MINIPORT_STATE
	{
		NORMAL = 0,
		NO_ACU_SUPPORT = 1,
		THIRDPARTY = 2,
		RECOVERY = 4,
		ROLLBACK = 8,
		SAFE = 0x10,
		PHANTOM = 0x20,
		DISABLED = 0x40
	}
}
