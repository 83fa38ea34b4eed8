/// <summary>
/// Save keys: the selected language is the key of the local save that the language control writes
/// (LanguageRegisterTool.LanguageSaveKey); the others are keys of the player's kept ints, numbered from
/// a range that no other key class uses (IsServeFlagTake is followed by one key per box slot,
/// IsServeFlagTake+1 to +4).
/// </summary>
public class SaveType
{
	public const string selectLanguage=LanguageRegisterTool.LanguageSaveKey;
	
	public const int BoxCollectFlag=500201;
	
	public const int TodayWinst=500202;
	
	public const int IsServeFlagTake=500211;
}
