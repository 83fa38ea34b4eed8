/*
 * Request that unlocks a skin by an int type and an int id. create fills both, and
 * toWriteBytesFull writes type and then id. toWriteDataString prints them in that order, and
 * toRelease resets both to 0.
 */
using ShineEngine;

public class UnLockRoleSkinRequest:HGameRequest
{
	public const int dataID=15901;

	/** 皮肤类型 */
	public int type;
	/** 皮肤标识 */
	public int id;

	public UnLockRoleSkinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "UnLockRoleSkinRequest";
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		
		writer.writeEnter();
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(type);/** 皮肤类型 */
		// Both values go through writeInt, so the fixed order of type and then id is what lets the
		// receiver separate them.
		stream.writeInt(id);/** 皮肤标识 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
		id=0;
	}
		
	/** 构造 */
	public static UnLockRoleSkinRequest create(int type,int id)
	{
		// This has the same two-int layout as SelectRoleSkinRequest. The two messages differ only
		// in dataID.
		UnLockRoleSkinRequest re=(UnLockRoleSkinRequest)BytesControl.createRequest(dataID);

		re.type=type;
		re.id=id;
		
		return re;
	}
}
