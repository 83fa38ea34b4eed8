/*
 * Builds the request with data ID 15882, which carries one int, zoneOffTime. create fills it on an
 * instance from BytesControl.createRequest, and toWriteBytesFull frames it after the base fields.
 * toWriteDataString prints zoneOffTime:value, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class RefreshZoneOffTimeRequest:HGameRequest
{
	public const int dataID=15882;
	
	public int zoneOffTime;
	
	public RefreshZoneOffTimeRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "RefreshZoneOffTimeRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// zoneOffTime goes through writeInt like any other int field, with no conversion applied
		// here.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.zoneOffTime);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("zoneOffTime");
		writer.sb.Append(':');
		writer.sb.Append(zoneOffTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.zoneOffTime=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static RefreshZoneOffTimeRequest create(int zoneOffTime)
	{
		RefreshZoneOffTimeRequest re=(RefreshZoneOffTimeRequest)BytesControl.createRequest(dataID);
		re.zoneOffTime=zoneOffTime;
		return re;
	}
}
