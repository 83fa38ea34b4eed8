/*
 * Sends a function id and an operation code, operate. create assigns both to an instance obtained
 * from BytesControl by dataID. toWriteBytesFull writes funcId and then operate inside one object
 * block, toWriteDataString prints them as two lines, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 小游戏关卡操作请求(gameID:103)(BaseSendSMethod
/// </summary>
public class MiniGameLevelCloseRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16080;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 操作类型
	/// </summary>
	public int operate;
	
	public MiniGameLevelCloseRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MiniGameLevelCloseRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		stream.writeInt(funcId);//funcId
		// operate is written as a plain int after funcId; no range check is made here, so any int
		// the caller passes is sent.
		stream.writeInt(operate);//operate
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
		writer.writeTabs();
		// With operate 2, this line reads "operate:2".
		writer.sb.Append("operate");
		writer.sb.Append(':');
		writer.sb.Append(operate);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset so a reused instance does not keep the previous operation code.
		funcId=0;
		operate=0;
	}
	
	public static MiniGameLevelCloseRequest create(int funcId,int operate)
	{
		MiniGameLevelCloseRequest re=(MiniGameLevelCloseRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.operate=operate;
		return re;
	}
}
