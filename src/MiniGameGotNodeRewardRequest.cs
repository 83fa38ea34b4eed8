/*
 * Sends a function id and a node index named nodeLevel. create fills both on an instance obtained
 * from BytesControl by dataID. toWriteBytesFull writes funcId and then nodeLevel inside an object
 * block, toWriteDataString prints one indented line per field, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 领取等级分数节点奖励请求(gameID:103)(BaseSendSMethod
/// </summary>
public class MiniGameGotNodeRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16079;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 分数节点索引
	/// </summary>
	public int nodeLevel;
	
	public MiniGameGotNodeRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MiniGameGotNodeRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		stream.writeInt(funcId);//funcId
		// nodeLevel follows funcId. For example, create(6,3) writes 6 and then 3, and the reader
		// depends on this order.
		stream.writeInt(nodeLevel);//nodeLevel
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
		// Each field is printed on its own line, for example "funcId:6" followed by "nodeLevel:3".
		writer.sb.Append("nodeLevel");
		writer.sb.Append(':');
		writer.sb.Append(nodeLevel);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both values return to 0 on release.
		funcId=0;
		nodeLevel=0;
	}
	
	public static MiniGameGotNodeRewardRequest create(int funcId,int nodeLevel)
	{
		MiniGameGotNodeRewardRequest re=(MiniGameGotNodeRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.nodeLevel=nodeLevel;
		return re;
	}
}
