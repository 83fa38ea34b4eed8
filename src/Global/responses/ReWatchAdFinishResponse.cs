/*
 * Reads nothing from its body. startReadObj and endReadObj together skip the object by its length,
 * so any fields the server sends are passed over. The class defines no execute.
 */
using ShineEngine;

/// <summary>
/// 观看完广告请求(WatchAdFinishRequest)的回复. 客户端不用回复里的内容(广告结果由WatchAdResultResponse给出,
/// 离线时由本地计算),所以这里不读字段,整段按对象长度跳过;收到后不做事,同ReShareFinishResponse
/// </summary>
public class ReWatchAdFinishResponse:HGameResponse
{
	/// <summary>
	/// 消息id(id:15372)
	/// </summary>
	public const int dataID=15372;
	
	public ReWatchAdFinishResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReWatchAdFinishResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		stream.endReadObj(_objLen);
	}
}
