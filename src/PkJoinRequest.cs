/*
 * Defines a request message with a single int function ID. create sets it on an instance from
 * BytesControl, and toWriteBytesFull writes it in one object frame. toWriteDataString prints
 * funcId:value, and toRelease zeroes the field.
 */
using ShineEngine;

/// <summary>
/// 拉对比参与
/// </summary>
public class PkJoinRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=16130;
	
	/// <summary>
	/// 功能ID[key]
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 构造
	/// </summary>
	public PkJoinRequest()
	{
		_dataID=PkJoinRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "PkJoinRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		// Only funcId is written, so the body is exactly one int after the base data.
		stream.writeInt(this.funcId);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		// Cleared so that a reused instance starts at 0.
		this.funcId=0;
		
    }
	
	public static PkJoinRequest create(int funcId)
	{
		PkJoinRequest re=(PkJoinRequest)BytesControl.createRequest(PkJoinRequest.dataID);
		re.funcId=funcId;
		return re;
	}
}
