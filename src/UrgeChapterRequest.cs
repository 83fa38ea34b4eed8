/*
 * Builds the request with data ID 15970, which carries chapter and npcId. create sets both on an
 * instance from BytesControl.createRequest, and toWriteBytesFull frames them with chapter first.
 * toWriteDataString prints each as a name:value line, and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class UrgeChapterRequest:HGameRequest
{
	public const int dataID=15970;
	
	public int chapter;
	
	public int npcId;
	
	public UrgeChapterRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "UrgeChapterRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame holds chapter then npcId, the same order as the create parameters.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.chapter);

		//int
		stream.writeInt(this.npcId);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("chapter");
		writer.sb.Append(':');
		writer.sb.Append(chapter);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.chapter=0;

		//int
		this.npcId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static UrgeChapterRequest create(int chapter,int npcId)
	{
		// create(3, 40) yields chapter 3 and npcId 40.
		UrgeChapterRequest re=(UrgeChapterRequest)BytesControl.createRequest(dataID);
		re.chapter=chapter;
		re.npcId=npcId;
		return re;
	}
}
