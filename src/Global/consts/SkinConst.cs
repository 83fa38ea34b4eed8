/// <summary>
/// Skin function constants: the skin function tab, and its pages from 1.
/// </summary>
public class SkinConst
{
	public const int SKIN_FUNCTION_TAB=1;
	
	/// <summary>
	/// Pages of the skin function tab (cast to int).
	/// </summary>
	public enum SkinFunctionPage
	{
		itemEquip=1,
	}
}
