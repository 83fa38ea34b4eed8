/*
 * Defines a request message that carries a long player ID and an HRadarRoleSocialData object.
 * create stores the object by reference, and copyData replaces it with a clone. Serialization
 * writes the ID and then the full object. toRelease returns the nested object to the pool before
 * dropping it, and a null object is reported through nullObjError.
 */
using ShineEngine;

/// <summary>
/// 雷达-打招呼请求
/// </summary>
public class RadarHelloRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15862;
	
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long playerId;
	
	/// <summary>
	/// 社交数据
	/// </summary>
	public HRadarRoleSocialData hRadarRoleSocialDO;
	
	/// <summary>
	/// 构造
	/// </summary>
	public RadarHelloRequest()
	{
		_dataID=RadarHelloRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
		// Cloning gives this request its own copy of the nested data; a null reference stays null
		// and is reported by name.
		HRadarRoleSocialData hRadarRoleSocialDOT=this.hRadarRoleSocialDO;
		if(hRadarRoleSocialDOT!=null)
		{
			this.hRadarRoleSocialDO=(HRadarRoleSocialData)hRadarRoleSocialDOT.clone();
		}
		else
		{
			this.hRadarRoleSocialDO=null;nullObjError("hRadarRoleSocialDO");
		}
		
	}

	public override string getDataClassName()
	{
		return "RadarHelloRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeLong(this.playerId);
		
		if(hRadarRoleSocialDO!=null)
		{
			// When the object is null, the else branch writes nothing for it and only calls
			// nullObjError.
			stream.writeDataFullNotNull(this.hRadarRoleSocialDO);
		}
		else
		{
			nullObjError("hRadarRoleSocialDO");
		}
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("playerId");
		writer.sb.Append(':');
		writer.sb.Append(playerId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("hRadarRoleSocialDO");
		writer.sb.Append(':');
		if(hRadarRoleSocialDO!=null)
		{
			this.hRadarRoleSocialDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("HRadarRoleSocialData=null");
		}
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.playerId=0L;
		
		// The nested object goes back to the pool together with this request, and then the
		// reference is cleared.
		if(this.hRadarRoleSocialDO!=null)
		{
			this.hRadarRoleSocialDO.release(pool);
		}
		this.hRadarRoleSocialDO=null;
		
    }
	
	public static RadarHelloRequest create(long playerId,HRadarRoleSocialData hRadarRoleSocialDO)
	{
		RadarHelloRequest re=(RadarHelloRequest)BytesControl.createRequest(RadarHelloRequest.dataID);
		re.playerId=playerId;
		re.hRadarRoleSocialDO=hRadarRoleSocialDO;
		return re;
	}
}
