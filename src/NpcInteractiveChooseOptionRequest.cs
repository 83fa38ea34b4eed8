/*
 * Builds the request with data ID 15857, which carries three ints: npcId, option and index. create
 * fills them on an instance from BytesControl.createRequest. toWriteBytesFull, toWriteDataString
 * and toRelease each walk the fields in declaration order, writing them, printing them as
 * name:value lines or zeroing them.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class NpcInteractiveChooseOptionRequest:HGameRequest
{
	public const int dataID=15857;
	
	public int npcId;
	
	public int option;
	
	public int index;
	
	public NpcInteractiveChooseOptionRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "NpcInteractiveChooseOptionRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Inside the frame the bytes run npcId, option, index as three ints, and the order of
		// these writes is the layout.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.npcId);

		//int
		stream.writeInt(this.option);

		//int
		stream.writeInt(this.index);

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
		writer.sb.Append("option");
		writer.sb.Append(':');
		writer.sb.Append(option);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/// <summary>
	/// After the base release all three ints go back to 0, so a released instance holds no earlier
	/// choice.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.npcId=0;

		//int
		this.option=0;

		//int
		this.index=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static NpcInteractiveChooseOptionRequest create(int npcId,int option,int index)
	{
		NpcInteractiveChooseOptionRequest re=(NpcInteractiveChooseOptionRequest)BytesControl.createRequest(dataID);
		re.npcId=npcId;
		re.option=option;
		re.index=index;
		return re;
	}
}
