/*
 * Wraps a single ShakeData field in the BaseData hooks: full and simple binary forms, shallow and
 * deep copy, equality, a text dump, defaults and release. Reading in full form wraps the field in
 * start and end markers. A value of another type is accepted only after a type check and a shallow
 * copy into a fresh ShakeData, whereas the simple form is read with a plain cast.
 */
using ShineEngine;

/// <summary>
/// 震动分片数据
/// </summary>
public class ShakePartData:BaseData
{
	/** 数据ID */
	public const int dataID=13137;
	
	public ShakeData shakeDO;
	
	public ShakePartData()
	{
		_dataID=ShakePartData.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ShakePartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be passed to endReadObj once the field has been read.
		int _off1_=stream.startReadObj();
		
		BaseData shakeDO_rO=stream.readDataFullNotNull();
		if(shakeDO_rO!=null)
		{
			if(shakeDO_rO is ShakeData)
			{
				shakeDO=(ShakeData)shakeDO_rO;
			}
			else
			{
				shakeDO=new ShakeData();
				// The read type must be ShakeData or a base of it, or throwTypeReadError is
				// called.
				if(!shakeDO_rO.GetType().IsAssignableFrom(typeof(ShakeData)))
				{
					stream.throwTypeReadError(typeof(ShakeData),shakeDO_rO.GetType());
				}
				shakeDO.shadowCopy(shakeDO_rO);
			}
		}
		else
		{
			shakeDO=null;
		}
		
		stream.endReadObj(_off1_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		if(shakeDO!=null)
		{
			stream.writeDataFullNotNull(shakeDO);
		}
		else
		{
			// Nothing is written for a null field. nullObjError is called in its place.
			nullObjError("shakeDO");
		}
		stream.endWriteObj(_off1_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		shakeDO=(ShakeData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(shakeDO!=null)
		{
			stream.writeDataSimpleNotNull(shakeDO);
		}
		else
		{
			nullObjError("shakeDO");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ShakePartData))
			return;
		
		ShakePartData mData=(ShakePartData)data;
		
		// Copies the reference only, so the two objects share one ShakeData afterwards.
		shakeDO=mData.shakeDO;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ShakePartData))
			return;
		
		ShakePartData mData=(ShakePartData)data;
		
		if(mData.shakeDO!=null)
		{
			// Deep copy: the source's ShakeData is cloned, so this object holds a separate
			// instance.
			shakeDO=(ShakeData)mData.shakeDO.clone();
		}
		else
		{
			shakeDO=null;
			nullObjError("shakeDO");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Assumes data is a ShakePartData. Both fields null is a match, and exactly one null is
		// not.
		ShakePartData mData=(ShakePartData)data;
		
		if(mData.shakeDO!=null)
		{
			if(shakeDO==null)
				return false;
			if(!shakeDO.dataEquals(mData.shakeDO))
				return false;
		}
		else
		{
			if(shakeDO!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("shakeDO");
		writer.sb.Append(':');
		if(shakeDO!=null)
		{
			shakeDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ShakeData=null");
		}
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// The nested ShakeData is initialized as well, so the writers find a non-null field.
		shakeDO=new ShakeData();
		shakeDO.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		shakeDO=null;
	}
}
