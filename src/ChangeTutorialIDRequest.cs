/*
 * Request that carries one int, tutorialID, under the message id dataID. create gets an instance
 * from BytesControl by that id and fills the field. toWriteBytesFull serializes the field,
 * toWriteDataString renders it as tutorialID:value, and toRelease sets it back to 0.
 */
using ShineEngine;

public class ChangeTutorialIDRequest:HGameRequest
{
	public const int dataID=15827;

	/** 编号 */
	public int tutorialID;

	public ChangeTutorialIDRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ChangeTutorialIDRequest";
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("tutorialID");
		writer.sb.Append(':');
		writer.sb.Append(tutorialID);
		
		writer.writeEnter();
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The position returned here must be passed to endWriteObj, so every field write has to
		// sit between these two calls.
		int _pos=stream.startWriteObj();
		
		stream.writeInt(tutorialID);/** 编号 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		tutorialID=0;
	}
		
	/** 构造 */
	public static ChangeTutorialIDRequest create(int tutorialID)
	{
		ChangeTutorialIDRequest re=(ChangeTutorialIDRequest)BytesControl.createRequest(dataID);

		re.tutorialID=tutorialID;
		
		return re;
	}
}
