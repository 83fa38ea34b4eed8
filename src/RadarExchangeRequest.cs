/*
 * Defines a request message that carries one int id. create sets it on a pooled instance, and
 * toWriteBytesFull writes it in an object frame. toWriteDataString prints id:value, and toRelease
 * zeroes the field.
 */
using ShineEngine;

/// <summary>
/// 雷达-兑换道具请求
/// </summary>
public class RadarExchangeRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15861;
	
	/// <summary>
	/// id
	/// </summary>
	public int id;
	
	/// <summary>
	/// 构造
	/// </summary>
	public RadarExchangeRequest()
	{
		_dataID=RadarExchangeRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "RadarExchangeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.id);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// The base class text comes first, then one tab-indented line per field, for example id:12.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.id=0;
		
    }
	
	public static RadarExchangeRequest create(int id)
	{
		// createRequest supplies the instance by type ID; the cast throws if it returns another
		// type.
		RadarExchangeRequest re=(RadarExchangeRequest)BytesControl.createRequest(RadarExchangeRequest.dataID);
		re.id=id;
		return re;
	}
}
