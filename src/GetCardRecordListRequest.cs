/*
 * Request for the record list of one player. It carries only playerID, written as a long. create
 * fills the field on an instance obtained from BytesControl for dataID, and toRelease sets it back
 * to 0L.
 */
using ShineEngine;

/// <summary>
/// 获取牌局记录列表
/// </summary>
public class GetCardRecordListRequest:HGameRequest
{
	public const int dataID=15989;

	/** 角色ID */
	public long playerID;

	public GetCardRecordListRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCardRecordListRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// This single long is the entire body between the object frame calls.
		stream.writeLong(playerID);/** 角色ID */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		playerID=0L;
	}
		
	/** 构造 */
	public static GetCardRecordListRequest create(long playerID)
	{
		// BytesControl.createRequest is looked up by dataID, so the cast holds only while that id
		// maps to this class.
		GetCardRecordListRequest re=(GetCardRecordListRequest)BytesControl.createRequest(dataID);

		re.playerID=playerID;
		
		return re;
	}
}
