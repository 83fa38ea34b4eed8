/// <summary>
/// Text replacement types (BaseLogicControl.replaceText). The code shows no numbers: they follow in
/// order from 1.
/// </summary>
public enum LanguageWordType
{
	物品描述=1,
}
