/// <summary>
/// Four affinity kinds numbered 0 to 3, from AT_User to AT_Enemy.
/// </summary>
internal enum AffinityType
{
	AT_User		= 0,
	AT_Alliance,
	AT_Neutral,
	AT_Enemy
};
