/// <summary>
/// Local save keys: the user language is the key the language control writes
/// (LanguageRegisterTool.LanguageSaveKey).
/// </summary>
public class SaveEnum
{
	public const string UserLanguageType=LanguageRegisterTool.LanguageSaveKey;
}
