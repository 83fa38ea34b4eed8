/// <summary>
/// Item use action types (useActions[i][0]). The code treats action 4 as adding gold (LevelChestTvPart,
/// AdvertisePart); the blind box opener shows no number and is numbered from 42001, a range that no
/// action type of the code uses.
/// </summary>
public class ItemUseTypeConfig
{
	/// <summary>
	/// Awards gold (useActions[i][1] is the amount)
	/// </summary>
	public const int H_AwardGold=4;

	/// <summary>
	/// Opens a building store blind box
	/// </summary>
	public const int J_OpenBuildingStoreBlindBox=42001;
}
