/*
 * Builds the request to open the chest for finished tasks on a given day, carrying a function id
 * and a day index. create obtains the instance from BytesControl by dataID and sets both ints.
 * They are written funcId first and dayIndex second, inside one object block.
 */
using ShineEngine;

/// <summary>
/// 领取任务完成宝箱
/// </summary>
public class GridTaskGiftRewardRequest:HGameRequest
{
	public const int dataID=16104;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 天索引
	/// </summary>
	public int dayIndex;

	public GridTaskGiftRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GridTaskGiftRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// endWriteObj below must receive this position, and both ints are written between the two
		// calls.
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);//功能id

		stream.writeInt(dayIndex);//天索引

		stream.endWriteObj(_pos);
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
		writer.sb.Append("dayIndex");
		writer.sb.Append(':');
		writer.sb.Append(dayIndex);
		// With funcId 7 and dayIndex 1, the dump gains the lines "funcId:7" and "dayIndex:1".
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		dayIndex=0;
	}

	/// <summary>
	/// 创建实例(请求领取任务完成宝箱)
	/// </summary>
	public static GridTaskGiftRewardRequest create(int funcId,int dayIndex)
	{
		GridTaskGiftRewardRequest request=(GridTaskGiftRewardRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		request.dayIndex=dayIndex;
		return request;
	}
}
