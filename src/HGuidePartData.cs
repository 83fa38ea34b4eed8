/*
 * Extends the guide part data with an int-to-int map and implements the BaseData hooks for it:
 * full and simple stream read and write, shallow and deep copy, equality, text dump, default
 * initialisation and release. Each hook calls the base first and then handles the single map, and
 * each reader expects the count-then-pairs layout its matching writer produced.
 */
using ShineEngine;

/// <summary>
/// 引导区块数据(生成类)(Hotfix)
/// </summary>
public class HGuidePartData:GuidePartData
{
	/** 数据类型ID */
	public const int dataID=13121;
	/// <summary>
	/// 新手隔离引导时间
	/// </summary>
	public IntIntMap defineGuideMap=new IntIntMap();
	
	/// <summary>
	/// Stores the constant 13121 in the inherited _dataID.
	/// </summary>
	public HGuidePartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "HGuidePartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Brackets the map with startReadObj and endReadObj, matching the
		// startWriteObj/endWriteObj pair in toWriteBytesFull; the simple format has no bracket.
		int _startPos=stream.startReadObj();
		
		int defineGuideMapLen=stream.readLen();
		
		// The map is created at declaration, but toRelease nulls it, so the null branch rebuilds
		// it sized to the incoming count; otherwise it is cleared and reused.
		if(defineGuideMap!=null)
		{
			defineGuideMap.clear();
			defineGuideMap.ensureCapacity(defineGuideMapLen);
		}
		else
		{
			defineGuideMap=new IntIntMap(defineGuideMapLen);
		}
		
		IntIntMap defineGuideMapT=defineGuideMap;
		
		for(int defineGuideMapI=defineGuideMapLen - 1;defineGuideMapI >= 0;--defineGuideMapI)
		{
			// Each entry is a key int followed by a value int, len pairs in total; with len 2 four
			// ints are read.
			int defineGuideMapK=stream.readInt();
			int defineGuideMapV=stream.readInt();
			defineGuideMapT.put(defineGuideMapK,defineGuideMapV);
		}
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _startPos=stream.startWriteObj();
		
		if(defineGuideMap!=null)
		{
			stream.writeLen(defineGuideMap.size());
			
			if(!defineGuideMap.isEmpty())
			{
				// Slots whose key equals the free value are unused and skipped, so exactly size()
				// pairs follow the count.
				int defineGuideMapFreeValue=defineGuideMap.getFreeValue();
				
				int[] defineGuideMapKeys=defineGuideMap.getKeys();
				int[] defineGuideMapValues=defineGuideMap.getValues();
				
				for(int defineGuideMapI=defineGuideMapKeys.Length - 1;defineGuideMapI >= 0;--defineGuideMapI)
				{
					int defineGuideMapK=defineGuideMapKeys[defineGuideMapI];
					
					if(defineGuideMapK==defineGuideMapFreeValue)
						continue;
					
					int defineGuideMapV=defineGuideMapValues[defineGuideMapI];
					stream.writeInt(defineGuideMapK);
					stream.writeInt(defineGuideMapV);
				}
			}
		}
		else
		{
			// A null map is reported through nullObjError and no count is written here.
			nullObjError("defineGuideMap");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same key/value pair layout as the full read, minus the object bracket.
		base.toReadBytesSimple(stream);
		
		int defineGuideMapLen=stream.readLen();
		
		if(defineGuideMap!=null)
		{
			defineGuideMap.clear();
			defineGuideMap.ensureCapacity(defineGuideMapLen);
		}
		else
		{
			defineGuideMap=new IntIntMap(defineGuideMapLen);
		}
		
		IntIntMap defineGuideMapT=defineGuideMap;
		
		for(int defineGuideMapI=defineGuideMapLen - 1;defineGuideMapI >= 0;--defineGuideMapI)
		{
			int defineGuideMapK=stream.readInt();
			int defineGuideMapV=stream.readInt();
			defineGuideMapT.put(defineGuideMapK,defineGuideMapV);
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(defineGuideMap!=null)
		{
			stream.writeLen(defineGuideMap.size());
			
			if(!defineGuideMap.isEmpty())
			{
				int defineGuideMapFreeValue=defineGuideMap.getFreeValue();
				
				int[] defineGuideMapKeys=defineGuideMap.getKeys();
				int[] defineGuideMapValues=defineGuideMap.getValues();
				
				for(int defineGuideMapI=defineGuideMapKeys.Length - 1;defineGuideMapI >= 0;--defineGuideMapI)
				{
					int defineGuideMapK=defineGuideMapKeys[defineGuideMapI];
					
					if(defineGuideMapK==defineGuideMapFreeValue)
						continue;
					
					int defineGuideMapV=defineGuideMapValues[defineGuideMapI];
					stream.writeInt(defineGuideMapK);
					stream.writeInt(defineGuideMapV);
				}
			}
		}
		else
		{
			nullObjError("defineGuideMap");
		}
	}
	
	/// <summary>
	/// 浅拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is HGuidePartData))
			return;
		
		HGuidePartData mData=(HGuidePartData)data;
		
		// The two objects end up sharing one map instance.
		defineGuideMap=mData.defineGuideMap;
	}
	
	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is HGuidePartData))
			return;
		
		HGuidePartData mData=(HGuidePartData)data;
		
		//defineGuideMap
		if(mData.defineGuideMap!=null)
		{
			// Refills this object's own map from the source's pairs, so the two do not share a map
			// after a deep copy; a null source map nulls this one and is reported.
			if(defineGuideMap!=null)
			{
				defineGuideMap.clear();
				defineGuideMap.ensureCapacity(mData.defineGuideMap.size());
			}
			else
			{
				defineGuideMap=new IntIntMap(mData.defineGuideMap.size());
			}
			
			IntIntMap defineGuideMapT=defineGuideMap;
			
			if(!mData.defineGuideMap.isEmpty())
			{
				int defineGuideMapFreeValue=mData.defineGuideMap.getFreeValue();
				
				int[] defineGuideMapKeys=mData.defineGuideMap.getKeys();
				int[] defineGuideMapValues=mData.defineGuideMap.getValues();
				
				for(int defineGuideMapI=defineGuideMapKeys.Length - 1;defineGuideMapI >= 0;--defineGuideMapI)
				{
					int defineGuideMapK=defineGuideMapKeys[defineGuideMapI];
					
					if(defineGuideMapK==defineGuideMapFreeValue)
						continue;
					
					int defineGuideMapV=defineGuideMapValues[defineGuideMapI];
					
					int t_defineGuideMapK;
					int t_defineGuideMapV;
					t_defineGuideMapK=defineGuideMapK;
					t_defineGuideMapV=defineGuideMapV;
					defineGuideMapT.put(t_defineGuideMapK,t_defineGuideMapV);
				}
			}
		}
		else
		{
			defineGuideMap=null;
			nullObjError("defineGuideMap");
		}
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		HGuidePartData mData=(HGuidePartData)data;
		
		if(mData.defineGuideMap!=null)
		{
			if(defineGuideMap==null)
				return false;
			
			// Unequal sizes return false early; after that only this map's keys need checking.
			if(defineGuideMap.size()!=mData.defineGuideMap.size())
				return false;
			
			IntIntMap defineGuideMapT=mData.defineGuideMap;
			
			if(!defineGuideMap.isEmpty())
			{
				int defineGuideMapFreeValue=defineGuideMap.getFreeValue();
				
				int[] defineGuideMapKeys=defineGuideMap.getKeys();
				int[] defineGuideMapValues=defineGuideMap.getValues();
				
				for(int defineGuideMapI=defineGuideMapKeys.Length - 1;defineGuideMapI >= 0;--defineGuideMapI)
				{
					int defineGuideMapK=defineGuideMapKeys[defineGuideMapI];
					
					if(defineGuideMapK==defineGuideMapFreeValue)
						continue;
					
					int defineGuideMapV=defineGuideMapValues[defineGuideMapI];
					// contains guards the case where the key is absent from the other map but get
					// still yields a value equal to this one.
					int t_defineGuideMapV=defineGuideMapT.get(defineGuideMapK);
					
					if(defineGuideMapV!=t_defineGuideMapV || !defineGuideMapT.contains(defineGuideMapK))
						return false;
				}
			}
		}
		else
		{
			if(defineGuideMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		
		writer.sb.Append("defineGuideMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(defineGuideMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(defineGuideMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!defineGuideMap.isEmpty())
			{
				int defineGuideMapFreeValue=defineGuideMap.getFreeValue();
				
				int[] defineGuideMapKeys=defineGuideMap.getKeys();
				int[] defineGuideMapValues=defineGuideMap.getValues();
				
				for(int defineGuideMapI=defineGuideMapKeys.Length - 1;defineGuideMapI >= 0;--defineGuideMapI)
				{
					int defineGuideMapK=defineGuideMapKeys[defineGuideMapI];
					
					if(defineGuideMapK==defineGuideMapFreeValue)
						continue;
					
					int defineGuideMapV=defineGuideMapValues[defineGuideMapI];
					writer.writeTabs();
					writer.sb.Append(defineGuideMapK);
					writer.sb.Append(':');
					writer.sb.Append(defineGuideMapV);
					writer.writeEnter();
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Replaces the map with a fresh empty one.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		defineGuideMap=new IntIntMap();
	}
	
	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Nulls the map for pooling; the read and deep-copy paths recreate it.
		defineGuideMap=null;
	}
}
