/*
 * Wraps a single RadarData field in the BaseData hooks: full and simple binary forms, shallow and
 * deep copy, equality, a text dump, defaults and release. The full reader places the field between
 * start and end markers. It accepts a value of another type only after a type check and a shallow
 * copy into a new RadarData, while the simple reader casts directly.
 */
using ShineEngine;

/// <summary>
/// 雷达分片数据
/// </summary>
public class RadarPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13138;
	
	public RadarData radarDO;
	
	public RadarPartData()
	{
		_dataID=RadarPartData.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RadarPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1_=stream.startReadObj();
		
		BaseData radarDO_rO=stream.readDataFullNotNull();
		if(radarDO_rO!=null)
		{
			if(radarDO_rO is RadarData)
			{
				radarDO=(RadarData)radarDO_rO;
			}
			else
			{
				radarDO=new RadarData();
				// The read type must be RadarData or a base of it, otherwise throwTypeReadError is
				// called before the shallow copy.
				if(!radarDO_rO.GetType().IsAssignableFrom(typeof(RadarData)))
				{
					stream.throwTypeReadError(typeof(RadarData),radarDO_rO.GetType());
				}
				radarDO.shadowCopy(radarDO_rO);
			}
		}
		else
		{
			radarDO=null;
		}
		
		stream.endReadObj(_off1_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		if(radarDO!=null)
		{
			stream.writeDataFullNotNull(radarDO);
		}
		else
		{
			// A null field is reported through nullObjError instead of being written.
			nullObjError("radarDO");
		}
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		radarDO=(RadarData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(radarDO!=null)
		{
			stream.writeDataSimpleNotNull(radarDO);
		}
		else
		{
			nullObjError("radarDO");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is RadarPartData))
			return;
		
		RadarPartData mData=(RadarPartData)data;
		
		// Shares the reference, so both objects then point at the same RadarData.
		radarDO=mData.radarDO;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is RadarPartData))
			return;
		
		RadarPartData mData=(RadarPartData)data;
		
		if(mData.radarDO!=null)
		{
			// clone() gives this object its own RadarData instance instead of sharing the
			// source's.
			radarDO=(RadarData)mData.radarDO.clone();
		}
		else
		{
			radarDO=null;
			nullObjError("radarDO");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Assumes data is a RadarPartData. Two null fields compare equal, and a null against a
		// non-null one does not.
		RadarPartData mData=(RadarPartData)data;
		
		if(mData.radarDO!=null)
		{
			if(radarDO==null)
				return false;
			if(!radarDO.dataEquals(mData.radarDO))
				return false;
		}
		else
		{
			if(radarDO!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("radarDO");
		writer.sb.Append(':');
		if(radarDO!=null)
		{
			radarDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RadarData=null");
		}
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// The nested RadarData also gets its initDefault call, so a new part starts with an
		// initialized field, not a null one.
		radarDO=new RadarData();
		radarDO.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		radarDO=null;
	}
}
