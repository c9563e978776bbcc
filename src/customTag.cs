/*
 * A value type pairing team membership flags with a miniport state, copied on assignment.
 */
namespace Intel.Network
{
	public struct customTag
	{
		public bool bTeam;

		public bool bTeamMember;

		public MINIPORT_STATE mState;
	}
}
