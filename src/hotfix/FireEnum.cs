namespace Hotfix
{
	/// <summary>
	/// Kinds of firework effect.
	/// </summary>
	public enum FireEnum
	{
		JamClearUserActionAddJam,
		JamClearUserActionEnd,
		JamClearUserActionJamMaxGrid,
		JamClearUserActionJamMove,
		JamClearUserActionStart,
		JamClearUserActionStorageAreaJamMove,
		JamClearUserActionWarehouseOutput
	}
}
