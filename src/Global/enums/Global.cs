/// <summary>
/// 基础全局常量
/// </summary>
public static class Global
{
	/// <summary>
	/// 常量2
	/// </summary>
	public const int CONST_INT_2=2;
	
	/// <summary>
	/// 常量3
	/// </summary>
	public const int CONST_INT_3=3;
	
	/// <summary>
	/// 邮件保存的最长时间(天):发出10天后删除,同历史邮件界面的倒计时
	/// </summary>
	public static int mailSaveMaxTime=10;
	
	/// <summary>
	/// 玩家名字的最大宽度(配置GGlobal.playerNameLength,同签名的GGlobal.playerSignatureLength)
	/// </summary>
	public static int playerNameLength=>GGlobal.playerNameLength;
}
