/// <summary>
/// 玩家事件
/// </summary>
public static class GameEventType2
{
	/// <summary>
	/// 广告订阅
	/// </summary>
	public const int Ads_refer = 9026;
	
	/// <summary>
	/// 邮件激活订阅
	/// </summary>
	public const int MailActive_refer = 9027;
}
