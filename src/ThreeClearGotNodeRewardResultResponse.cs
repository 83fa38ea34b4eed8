/*
 * Decodes the result of claiming a node reward in the threeClear activity, a function id and a
 * node level. On execute both go to hme.threeClear.OnGotNodeRewardResponse.
 */
using ShineEngine;

/// <summary>
/// 领取节点奖励结果
/// </summary>
public class ThreeClearGotNodeRewardResultResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15640;
	/**功能ID**/
	public int funcId;
	/**领取的节点等级**/
	public int nodeLevel;

	public ThreeClearGotNodeRewardResultResponse()
	{
		_dataID=ThreeClearGotNodeRewardResultResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearGotNodeRewardResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// funcId is read before nodeLevel, matching both the declaration order and the dump order.
		funcId=stream.readInt();
		
		nodeLevel=stream.readInt();
		
		stream.endReadObj(_off1);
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
		writer.sb.Append("nodeLevel");
		writer.sb.Append(':');
		writer.sb.Append(nodeLevel);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		nodeLevel=0;
	}
	
	protected override void execute() {
		hme.threeClear.OnGotNodeRewardResponse(funcId, nodeLevel);
	}
	
}
