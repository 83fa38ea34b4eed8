/*
 * Offline client work data for placing one decoration item: a block id, an instance id, and a
 * nested DecorateItemPosData holding its position. Each override runs the base
 * ClientOfflineWorkData step first, then handles the fields in the order blockId, instanceId,
 * posDo. The nested position data uses the full or simple data calls that match the outer form.
 */
using ShineEngine;

/// <summary>
/// 装修数据(离线登录状态)
/// </summary>
public class DecorateItemCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 装修Id
	/// </summary>
	public int blockId;

	/// <summary>
	/// 放置物id
	/// </summary>
	public int instanceId;

	/// <summary>
	/// 装修坐标信息
	/// </summary>
	public DecorateItemPosData posDo;

	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6322;

	public DecorateItemCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DecorateItemCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _off1=stream.startReadObj();
		
		blockId=stream.readInt();
		instanceId=stream.readInt();
		{
			// The nested object is checked like a map item in DecorateData. It is used directly
			// when it is a DecorateItemPosData, shadow-copied into a new one when its type is a
			// base of DecorateItemPosData, and rejected through throwTypeReadError otherwise. A
			// null result leaves posDo null.
			BaseData ob=stream.readDataFullNotNull();
			
			if(ob!=null)
			{
				if(ob is DecorateItemPosData)
				{
					posDo=(DecorateItemPosData)ob;
				}
				else
				{
					posDo=new DecorateItemPosData();
					
					if(!ob.GetType().IsAssignableFrom(typeof(DecorateItemPosData)))
					{
						stream.throwTypeReadError(typeof(DecorateItemPosData),ob.GetType());
					}
					
					posDo.shadowCopy(ob);
				}
			}
			else
			{
				posDo=null;
			}
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off1=stream.startWriteObj();
		
		stream.writeInt(blockId);
		stream.writeInt(instanceId);
		
		if(posDo!=null)
		{
			stream.writeDataFullNotNull(posDo);
		}
		else
		{
			// A null posDo writes nothing for this field and is reported through nullObjError.
			nullObjError("posDo");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		blockId=stream.readInt();
		instanceId=stream.readInt();
		// The simple read casts the nested object directly, with no type fallback.
		posDo=(DecorateItemPosData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(blockId);
		stream.writeInt(instanceId);
		
		if(posDo!=null)
		{
			stream.writeDataSimpleNotNull(posDo);
		}
		else
		{
			nullObjError("posDo");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is DecorateItemCWData))
			return;
		
		DecorateItemCWData mData=(DecorateItemCWData)data;
		blockId=mData.blockId;
		instanceId=mData.instanceId;
		// Shadow copy shares the same posDo object with the source.
		posDo=mData.posDo;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is DecorateItemCWData))
			return;
		
		DecorateItemCWData mData=(DecorateItemCWData)data;
		blockId=mData.blockId;
		instanceId=mData.instanceId;
		
		if(mData.posDo!=null)
		{
			// Full copy clones posDo, so later edits on either side stay separate.
			posDo=(DecorateItemPosData)mData.posDo.clone();
		}
		else
		{
			posDo=null;
			nullObjError("posDo");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		DecorateItemCWData mData=(DecorateItemCWData)data;
		if(blockId!=mData.blockId)
			return false;
		if(instanceId!=mData.instanceId)
			return false;
		
		if(mData.posDo!=null)
		{
			if(posDo==null)
				return false;
			if(!posDo.dataEquals(mData.posDo))
				return false;
		}
		else if(posDo!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("blockId");
		writer.sb.Append(':');
		writer.sb.Append(blockId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("instanceId");
		writer.sb.Append(':');
		writer.sb.Append(instanceId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("posDo");
		writer.sb.Append(':');
		
		if(posDo!=null)
		{
			posDo.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DecorateItemPosData=null");
		}
		
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		// Creates a default position object whose pos is an empty array, so a fresh instance can
		// be written without a null posDo.
		posDo=new DecorateItemPosData();
		posDo.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// After the base release, zeroes both ids and drops posDo.
		blockId=0;
		instanceId=0;
		posDo=null;
	}

}
