/// <summary>
/// facebook事件类型(FbEventLog.Log_fb_event的type): the type ids written as numbers in the code run
/// from 0 to 28 and FbEventLog's named ones from 100 in steps of ten, so these take 140 on
/// </summary>
public static class EventKey
{
	/// <summary>
	/// 限时活动(进入限时活动房间)
	/// </summary>
	public const int lte = 140;
}
