/*
 * Carries one int, activityType, as a request. create sets it on an instance obtained from
 * BytesControl by dataID. toWriteBytesFull writes it after the base data inside an object block,
 * toWriteDataString prints it as a debug line, and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 请求生成格子(gameID:103)(BaseSendSMethod
/// </summary>
public class GeneratePathRequest:HGameRequest
{
	/// <summary>
	/// 活动唯一标识
	/// </summary>
	public int activityType;
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15836;
	
	public GeneratePathRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GeneratePathRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The int sits between startWriteObj and endWriteObj; its place there is the layout the
		// reading side expects.
		stream.writeInt(activityType);//activityType
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("activityType");
		writer.sb.Append(':');
		// For activityType 5, this produces "activityType:5" at the writer's current indent.
		writer.sb.Append(activityType);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 so a released instance does not keep the previous activity value.
		activityType=0;
	}
	
	public static GeneratePathRequest create(int activityType)
	{
		GeneratePathRequest re=(GeneratePathRequest)BytesControl.createRequest(dataID);
		re.activityType=activityType;
		return re;
	}
}
