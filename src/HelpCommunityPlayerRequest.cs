/*
 * Request naming one instance to help by a long instanceID. create sets it, and the byte writer
 * emits it as a long inside an object frame. The text writer prints instanceID:value, and
 * toRelease sets it back to 0L.
 */
using ShineEngine;

public class HelpCommunityPlayerRequest:HGameRequest
{
	public const int dataID=16019;

	/** 实例ID */
	public long instanceID;

	public HelpCommunityPlayerRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "HelpCommunityPlayerRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeLong(instanceID);/** 实例ID */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("instanceID");
		writer.sb.Append(':');
		writer.sb.Append(instanceID);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceID=0L;
	}
		
	/** 构造 */
	public static HelpCommunityPlayerRequest create(long instanceID)
	{
		HelpCommunityPlayerRequest re=(HelpCommunityPlayerRequest)BytesControl.createRequest(dataID);

		// The id is copied in without checks. A value of 0L is the same as the released state.
		re.instanceID=instanceID;
		
		return re;
	}
}
