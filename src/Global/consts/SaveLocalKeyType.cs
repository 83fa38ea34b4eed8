/// <summary>
/// Keys of the player's kept strings.
/// </summary>
public class SaveLocalKeyType
{
	public const string GuessColor_tmpInput="GuessColor_tmpInput";
}
