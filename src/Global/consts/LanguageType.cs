/// <summary>
/// Local save keys: the language index is the key the language control writes
/// (LanguageRegisterTool.LanguageSaveKey).
/// </summary>
public class LanguageType
{
	public const string languageIndex=LanguageRegisterTool.LanguageSaveKey;
}
