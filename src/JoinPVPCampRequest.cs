/*
 * Defines a request message that carries one int camp type. create sets it on a pooled instance,
 * and toWriteBytesFull writes it inside an object frame. toWriteDataString prints it as
 * campType:value, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 加入PVP阵营请求
/// </summary>
public class JoinPVPCampRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15918;
	
	/// <summary>
	/// 阵营类型
	/// </summary>
	public int campType;
	
	/// <summary>
	/// 构造
	/// </summary>
	public JoinPVPCampRequest()
	{
		_dataID=JoinPVPCampRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "JoinPVPCampRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		// campType is the only value in the frame, so the body is one int after the base data.
		stream.writeInt(this.campType);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		// Resetting to 0 keeps a pooled instance from carrying the previous camp type into its
		// next use.
		this.campType=0;
		
    }
	
	public static JoinPVPCampRequest create(int campType)
	{
		JoinPVPCampRequest re=(JoinPVPCampRequest)BytesControl.createRequest(JoinPVPCampRequest.dataID);
		re.campType=campType;
		return re;
	}
}
