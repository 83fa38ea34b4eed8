/// <summary>
/// Functions whose unlock flies an icon to the outer UI (HGameOuterUI.unlockFuncIconEffect).
/// </summary>
public class FunctionUnlockConfigs
{
	/// <summary>
	/// Function ids of the unlock icons
	/// </summary>
	public enum FunType
	{
		/// <summary>
		/// Mail (the icon position of FUNCTION_ID_EMAIL is node_mail)
		/// </summary>
		Mail=FunctionConfig.FUNCTION_ID_EMAIL,
	}
}
