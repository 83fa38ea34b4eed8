/*
 * Builds the request with data ID 15856, which carries two ints, npcId and action. create sets
 * both on an instance from BytesControl.createRequest. The byte writer, the text dump and the
 * release reset all handle npcId first and action second.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class NpcInteractiveChooseActionRequest:HGameRequest
{
	public const int dataID=15856;
	
	public int npcId;
	
	public int action;
	
	public NpcInteractiveChooseActionRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "NpcInteractiveChooseActionRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The field bytes go npcId then action inside the frame opened here, so swapping the two
		// writes changes the layout that the frame carries.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.npcId);

		//int
		stream.writeInt(this.action);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("action");
		writer.sb.Append(':');
		writer.sb.Append(action);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.npcId=0;

		//int
		this.action=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static NpcInteractiveChooseActionRequest create(int npcId,int action)
	{
		// The cast needs createRequest to return this class for dataID; any other type throws
		// InvalidCastException.
		NpcInteractiveChooseActionRequest re=(NpcInteractiveChooseActionRequest)BytesControl.createRequest(dataID);
		re.npcId=npcId;
		re.action=action;
		return re;
	}
}
