/*
 * Response whose body the client does not use. The read opens the object frame and closes it at
 * once, which moves the stream past the whole body by its length. The class has no execute of its
 * own.
 */
using ShineEngine;

/// <summary>
/// 转盘结束的回复. 客户端没有发转盘结束的请求,也没有部件处理它(转盘的结果由RefreshSpinLotterySpinNumResponse等给出),
/// 所以这里不读字段,整段按对象长度跳过;收到后不做事,同ReShareFinishResponse
/// </summary>
public class ReSpinFinishResponse:HGameResponse
{
	/// <summary>
	/// 消息id(id:15370)
	/// </summary>
	public const int dataID=15370;
	
	public ReSpinFinishResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReSpinFinishResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		stream.endReadObj(_objLen);
	}
}
