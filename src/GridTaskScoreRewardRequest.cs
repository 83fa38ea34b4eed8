/*
 * Sends a function id and an index. create assigns both to an instance obtained from BytesControl
 * by dataID. toWriteBytesFull writes funcId and then index inside an object block,
 * toWriteDataString prints one indented line per field, and toRelease sets both back to 0.
 */
using ShineEngine;

/// <summary>
/// 表格任务领取积分奖励请求(gameID:103)(BaseSendSMethod
/// </summary>
public class GridTaskScoreRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16105;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 奖励日期
	/// </summary>
	public int index;
	
	public GridTaskScoreRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GridTaskScoreRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The order is funcId then index. create(3,2) writes 3 and then 2; swapping these two
		// lines would make the reader get the values reversed.
		stream.writeInt(funcId);//funcId
		stream.writeInt(index);//index
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Each field gets its own indented "name:value" line, for example "funcId:3" followed by
		// "index:2".
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both ints return to 0 when the object is released, so no earlier values remain on reuse.
		funcId=0;
		index=0;
	}
	
	public static GridTaskScoreRewardRequest create(int funcId,int index)
	{
		GridTaskScoreRewardRequest re=(GridTaskScoreRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.index=index;
		return re;
	}
}
