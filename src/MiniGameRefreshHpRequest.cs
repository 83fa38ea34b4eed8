/*
 * Sends a single function id. create places funcId on the instance BytesControl.createRequest
 * returns for dataID. The id is written inside an object block after the base data, printed as
 * "funcId:n", and set to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 小游戏刷新体力请求(gameID:103)(BaseSendSMethod
/// </summary>
public class MiniGameRefreshHpRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16081;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public MiniGameRefreshHpRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MiniGameRefreshHpRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// This int is the whole body; any new field added here changes the layout the reader
		// expects.
		stream.writeInt(funcId);//funcId
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed so a pooled instance does not resend an old id.
		funcId=0;
	}
	
	public static MiniGameRefreshHpRequest create(int funcId)
	{
		MiniGameRefreshHpRequest re=(MiniGameRefreshHpRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
