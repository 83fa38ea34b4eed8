/// <summary>
/// UI ids opened by item use actions. The code shows no numbers for them: they are numbered in order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class UICode
{
	public const int FRUIT_SLOTS_CODE=1;
}
