/*
 * Request naming one saved card record by a player ID and a save key. create fills both fields.
 * The bytes carry playerID as a long followed by saveKey as a UTF string, the text dump uses the
 * same order, and toRelease clears them to 0L and the empty string.
 */
using ShineEngine;

/// <summary>
/// 获取牌局记录信息
/// </summary>
public class GetCardRecordInfoRequest:HGameRequest
{
	public const int dataID=15988;

	/** 角色ID */
	public long playerID;
	/** 保存的key */
	public string saveKey;

	public GetCardRecordInfoRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCardRecordInfoRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeLong(playerID);/** 角色ID */
		// saveKey follows playerID in the stream, and swapping these two writes would change the
		// byte layout the reader expects.
		stream.writeUTF(saveKey);/** 保存的key */
		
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
	
		writer.writeTabs();
		
		writer.sb.Append("saveKey");
		writer.sb.Append(':');
		writer.sb.Append(saveKey);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		playerID=0L;
		// After release, saveKey holds the empty string rather than null.
		saveKey="";
	}
		
	/** 构造 */
	public static GetCardRecordInfoRequest create(long playerID,string saveKey)
	{
		GetCardRecordInfoRequest re=(GetCardRecordInfoRequest)BytesControl.createRequest(dataID);

		re.playerID=playerID;
		// Both values are stored as given. A null saveKey is not replaced here.
		re.saveKey=saveKey;
		
		return re;
	}
}
