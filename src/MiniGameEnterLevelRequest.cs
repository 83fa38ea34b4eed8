/*
 * Sends a single function id. create sets funcId on the instance BytesControl.createRequest
 * returns for dataID. toWriteBytesFull writes the id inside an object block, toWriteDataString
 * prints it as one line, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 小游戏进入关卡请求(gameID:103)(BaseSendSMethod
/// </summary>
public class MiniGameEnterLevelRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16087;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public MiniGameEnterLevelRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MiniGameEnterLevelRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The only payload value, written after the base class's data.
		stream.writeInt(funcId);//funcId
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		// For funcId 4, this produces "funcId:4" at the current indent.
		writer.sb.Append(funcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared so a recycled request starts from 0.
		funcId=0;
	}
	
	public static MiniGameEnterLevelRequest create(int funcId)
	{
		MiniGameEnterLevelRequest re=(MiniGameEnterLevelRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
