/*
 * Defines a request message with one int type field. create sets it on a pooled instance, and
 * toWriteBytesFull writes it in an object frame. toWriteDataString prints type:value, and
 * toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 雷达-请求
/// </summary>
public class RadarRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15863;
	
	/// <summary>
	/// 类型
	/// </summary>
	public int type;
	
	/// <summary>
	/// 构造
	/// </summary>
	public RadarRequest()
	{
		_dataID=RadarRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "RadarRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		// This single int is the whole body after the base data.
		stream.writeInt(this.type);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		// Reset so the next pooled use starts from 0.
		this.type=0;
		
    }
	
	public static RadarRequest create(int type)
	{
		RadarRequest re=(RadarRequest)BytesControl.createRequest(RadarRequest.dataID);
		re.type=type;
		return re;
	}
}
