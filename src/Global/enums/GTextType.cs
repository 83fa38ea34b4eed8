/// <summary>
/// Kinds of text for replaceText. 0 is the common kind that replaceText(text, args) uses; the code
/// shows no numbers for the others: they follow in name order from 1.
/// </summary>
public class GTextType
{
	/// <summary>
	/// Task text
	/// </summary>
	public const int task=1;
}
