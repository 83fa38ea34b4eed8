/// <summary>
/// Function ids of the fruit slots. The code shows no numbers for them: they are numbered in name
/// order from 42301, a range that no function id of the code uses.
/// </summary>
public class BuiderConfigConst
{
	/// <summary>
	/// Fruit slot bound to the fruit slot activity (counts down to the activity end)
	/// </summary>
	public const int TripeaksFruitSlot=42301;

	/// <summary>
	/// Fruit slot F2 (no countdown)
	/// </summary>
	public const int TripeaksFruitSlotF2=42302;
}
