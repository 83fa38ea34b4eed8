/*
 * Request that reports a finished share by the int shareId. create sets it, and it is written as
 * one int inside the object frame and printed as shareId:value. toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 告知服务器分享完成
/// </summary>
public class ShareFinishRequest:HGameRequest
{
	public const int dataID=15893;

	/** 表ID */
	public int shareId;

	public ShareFinishRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ShareFinishRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(shareId);/** 表ID */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("shareId");
		writer.sb.Append(':');
		writer.sb.Append(shareId);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		shareId=0;
	}
		
	/** 构造 */
	public static ShareFinishRequest create(int shareId)
	{
		// BytesControl supplies the instance for dataID, and shareId is copied in unchecked.
		ShareFinishRequest re=(ShareFinishRequest)BytesControl.createRequest(dataID);

		re.shareId=shareId;
		
		return re;
	}
}
