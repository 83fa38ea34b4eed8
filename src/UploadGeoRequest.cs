/*
 * Builds the request that carries one GeoData object, obtained through BytesControl by ID 15903
 * and written as a nested data object.
 */
using ShineEngine;

/// <summary>
/// 上传地理信息
/// </summary>
public class UploadGeoRequest:HGameRequest
{
	/// <summary>
	/// 数据ID:15903
	/// </summary>
	public const int dataID=15903;
	
	/// <summary>
	/// 地理信息
	/// </summary>
	public GeoData geoDO;
	
	public UploadGeoRequest()
	{
		_dataID=15903;
	}
	
	/// <summary>
	/// Swaps in a clone so this request no longer shares its GeoData with the source; a null value
	/// stays null and nullObjError is called.
	/// </summary>
	protected override void copyData()
	{
		base.copyData();

		var mGeoDO=this.geoDO;
		if(mGeoDO!=null)
		{
			this.geoDO=(GeoData)mGeoDO.clone();
		}
		else
		{
			this.geoDO=null;
			nullObjError("geoDO");
		}
	}
	
	public override string getDataClassName()
	{
		return "UploadGeoRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		if(this.geoDO!=null)
		{
			stream.writeDataFullNotNull(this.geoDO);
		}
		else
		{
			nullObjError("geoDO");
		}
		
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("geoDO");writer.sb.Append(':');if(this.geoDO!=null)this.geoDO.writeDataString(writer);else writer.sb.Append("GeoData=null");writer.writeEnter();
	}
	
	/// <summary>
	/// The GeoData is released to the same pool and the field set to null, unlike the list request,
	/// which only clears its list.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		if(this.geoDO!=null)
			this.geoDO.release(pool);
		this.geoDO=null;
	}
	
	public static UploadGeoRequest create(GeoData geoDO)
	{
		UploadGeoRequest re=(UploadGeoRequest)BytesControl.createRequest(15903);
		re.geoDO=geoDO;
		return re;
	}
}
