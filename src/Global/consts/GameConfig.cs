/// <summary>
/// Game constants.
/// </summary>
public class GameConfig
{
	/// <summary>
	/// Item ids of the master currencies. The coin is item 100001, the id the code gives the coin
	/// in reward popups (PiggyPart, FunctionBuildingLevelUPPart).
	/// </summary>
	public enum MasterID
	{
		/// <summary>
		/// Coin
		/// </summary>
		coin=100001,
	}
}
