/*
 * Declares two internal enums: an achievement's state and whether it is standard or incremental.
 */
namespace UnityEngine.SocialPlatforms
{
	internal enum GPGACState
	{
		State_Unlocked = 0,
		State_Revealed = 1,
		State_Hidden = 2,
	}

	internal enum GPGACType
	{
		Type_Standard = 0,
		Type_Incremental = 1,
	}
}
