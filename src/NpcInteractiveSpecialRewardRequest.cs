/*
 * Builds the request with data ID 15858, which carries npcId, actionId and sepcialId. actionId is
 * declared before sepcialId, yet create, the byte writer, the text dump and toRelease all take
 * npcId, then sepcialId, then actionId.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class NpcInteractiveSpecialRewardRequest:HGameRequest
{
	public const int dataID=15858;
	
	public int npcId;
	
	public int actionId;
	
	public int sepcialId;
	
	public NpcInteractiveSpecialRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "NpcInteractiveSpecialRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The byte order inside the frame is npcId, sepcialId, actionId, set by these writes and
		// not by the field declarations. Keep it in step with the create parameter order when
		// editing.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.npcId);

		//int
		stream.writeInt(this.sepcialId);

		//int
		stream.writeInt(this.actionId);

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
		writer.sb.Append("sepcialId");
		writer.sb.Append(':');
		writer.sb.Append(sepcialId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("actionId");
		writer.sb.Append(':');
		writer.sb.Append(actionId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.npcId=0;

		//int
		this.sepcialId=0;

		//int
		this.actionId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static NpcInteractiveSpecialRewardRequest create(int npcId,int sepcialId,int actionId)
	{
		// Arguments map by name, so create(5, 9, 2) gives npcId 5, sepcialId 9 and actionId 2.
		NpcInteractiveSpecialRewardRequest re=(NpcInteractiveSpecialRewardRequest)BytesControl.createRequest(dataID);
		re.npcId=npcId;
		re.sepcialId=sepcialId;
		re.actionId=actionId;
		return re;
	}
}
