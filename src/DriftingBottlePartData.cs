/*
 * Holds a player's drifting-bottle state and implements the BaseData hooks for it: full and simple
 * binary reading and writing, shallow and deep copying, deep equality, a text dump, default setup
 * and release. The state is throw, salvage and daily counters, two timestamps, and a long-keyed
 * map of bottle records. Every method visits the fields in one fixed order, which is also the wire
 * order. In that order the daily counters go salvage, reply, throw, which differs from their
 * declaration order, and throwBottleStartTime comes after the map. Adding or moving a field means
 * changing every read and write method together; otherwise each read takes bytes meant for a
 * different field.
 */
using ShineEngine;

/// <summary>
/// 玩家漂流瓶数据部件(tid:13145)
/// </summary>
public class DriftingBottlePartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13145;
	
	/// <summary>
	/// 投掷瓶子次数
	/// </summary>
	public int throwBottleTimes;
	/// <summary>
	/// 捞瓶子次数
	/// </summary>
	public int salvageBottleTimes;
	/// <summary>
	/// 开始恢复时间(为0则此时已经满瓶)
	/// </summary>
	public long salvageBottleStartRecoverTime;
	/// <summary>
	/// 每日捞瓶子次数
	/// </summary>
	public int dailySalvageBottleTimes;
	/// <summary>
	/// 每日投掷瓶子次数
	/// </summary>
	public int dailyThrowBottleTimes;
	/// <summary>
	/// 每日回复瓶子次数
	/// </summary>
	public int dailyReplyBottleTimes;
	/// <summary>
	/// 漂流瓶数据 适合key=id; value=漂流瓶数据
	/// </summary>
	public LongObjectMap<DriftingBottleBottleData> bottlesMap;
	/// <summary>
	/// 投掷瓶子开始时间时间(可用于主动刷新)
	/// </summary>
	public long throwBottleStartTime;
	
	/// <summary>
	/// Sets the inherited _dataID to the type constant 13145.
	/// </summary>
	public DriftingBottlePartData()
	{
	    _dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DriftingBottlePartData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The _num from startReadObj must be passed back to endReadObj after the last field, which
		// here is throwBottleStartTime.
		int _num=stream.startReadObj();
		
		throwBottleTimes=stream.readInt();
		
		salvageBottleTimes=stream.readInt();
		
		// This is a long read with readLong. Swapping it with a neighbouring int read would shift
		// every later field on the stream.
		salvageBottleStartRecoverTime=stream.readLong();
		
		dailySalvageBottleTimes=stream.readInt();
		
		// The reply count is read before the throw count, matching both writers.
		dailyReplyBottleTimes=stream.readInt();
		
		dailyThrowBottleTimes=stream.readInt();
		
		{
			// Reuses the existing bottle map when there is one, clearing it first and reserving
			// room for len entries, so holders of that reference see the new contents.
			int len=stream.readLen();
			
			if(bottlesMap!=null)
			{
				bottlesMap.clear();
				bottlesMap.ensureCapacity(len);
			}
			else
			{
				bottlesMap=new LongObjectMap<DriftingBottleBottleData>(len);
			}
			
			LongObjectMap<DriftingBottleBottleData> bottlesMapT=bottlesMap;
			for(int i=len - 1;i >= 0;--i)
			{
				// Keys are longs, read and written with readLong and writeLong.
				long k=stream.readLong();
				DriftingBottleBottleData v;
			    // A DriftingBottleBottleData, or a subclass of it, is kept as read. An object
			    // whose type is a base type of DriftingBottleBottleData is shallow-copied into a
			    // new DriftingBottleBottleData. Any other type goes to throwTypeReadError.
			    BaseData bd=stream.readDataFullNotNull();
			    if (bd!=null)
			    {
				  if(bd is DriftingBottleBottleData)
				  {
					  v=(DriftingBottleBottleData)bd;
				  }
				  else
				  {
				      v=new DriftingBottleBottleData();
					  if(!bd.GetType().IsAssignableFrom(typeof(DriftingBottleBottleData)))
					  {
						 stream.throwTypeReadError(typeof(DriftingBottleBottleData),bd.GetType());
					  }

    				v.shadowCopy(bd);
				  }
				}
				else
				{
				  v=null;
				}
				
				bottlesMapT.put(k,v);
			}
		}
		
		// Read after the map because the writer emits it after the map.
		throwBottleStartTime=stream.readLong();
		
		stream.endReadObj(_num);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();
		
		stream.writeInt(throwBottleTimes);
		
		stream.writeInt(salvageBottleTimes);
		
		stream.writeLong(salvageBottleStartRecoverTime);
		
		stream.writeInt(dailySalvageBottleTimes);
		
		stream.writeInt(dailyReplyBottleTimes);
		
		stream.writeInt(dailyThrowBottleTimes);
		
		if(bottlesMap!=null)
		{
			// The count written is size(), and the reader loops exactly that many times.
			stream.writeLen(bottlesMap.size());
			
			if(!bottlesMap.isEmpty())
			{
			    // Slots whose key equals the free value are empty and are skipped. For example, a
			    // map holding bottle IDs 101 and 205 writes the count 2 and then two key/value
			    // pairs, whatever the length of the backing array.
			    long _freeVal=bottlesMap.getFreeValue();
				long[] _keys=bottlesMap.getKeys();
				DriftingBottleBottleData[] _values=bottlesMap.getValues();
				
				// Walking the array from its end gives slot order, not insertion order. This is
				// harmless because the reader puts entries back by key.
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					long k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DriftingBottleBottleData v=_values[_i];
						
						stream.writeLong(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// A null bottle is reported through nullObjError instead of being
							// serialised.
							nullObjError("bottlesMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bottlesMap");
		}
		
		// The trailing timestamp must stay after the map to match both readers.
		stream.writeLong(throwBottleStartTime);
		
		stream.endWriteObj(_num);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same field order as the full read but without object markers, so only a stream
		// from toWriteBytesSimple matches it.
		throwBottleTimes=stream.readInt();
		
		salvageBottleTimes=stream.readInt();
		
		salvageBottleStartRecoverTime=stream.readLong();
		
		dailySalvageBottleTimes=stream.readInt();
		
		dailyReplyBottleTimes=stream.readInt();
		
		dailyThrowBottleTimes=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(bottlesMap!=null)
			{
				bottlesMap.clear();
				bottlesMap.ensureCapacity(len);
			}
			else
			{
				bottlesMap=new LongObjectMap<DriftingBottleBottleData>(len);
			}
			
			LongObjectMap<DriftingBottleBottleData> bottlesMapT=bottlesMap;
			for(int i=len - 1;i >= 0;--i)
			{
				long k=stream.readLong();
				// No subtype adaptation happens here: the cast needs a DriftingBottleBottleData
				// and throws InvalidCastException otherwise.
				DriftingBottleBottleData v=(DriftingBottleBottleData)stream.readDataSimpleNotNull();
				
				bottlesMapT.put(k,v);
			}
		}
		
		throwBottleStartTime=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toReadBytesSimple field for field, including the reply-before-throw order of the
		// daily counters.
		stream.writeInt(throwBottleTimes);
		
		stream.writeInt(salvageBottleTimes);
		
		stream.writeLong(salvageBottleStartRecoverTime);
		
		stream.writeInt(dailySalvageBottleTimes);
		
		stream.writeInt(dailyReplyBottleTimes);
		
		stream.writeInt(dailyThrowBottleTimes);
		
		if(bottlesMap!=null)
		{
			stream.writeLen(bottlesMap.size());
			
			if(!bottlesMap.isEmpty())
			{
			    long _freeVal=bottlesMap.getFreeValue();
				long[] _keys=bottlesMap.getKeys();
				DriftingBottleBottleData[] _values=bottlesMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					long k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DriftingBottleBottleData v=_values[_i];
						
						stream.writeLong(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("bottlesMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("bottlesMap");
		}
		
		stream.writeLong(throwBottleStartTime);
	}
	
	/// <summary>
	/// 复制数据(shadow)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DriftingBottlePartData))
			return;
		
		DriftingBottlePartData mData=(DriftingBottlePartData)data;
		
		// Scalars are copied by value, while the map is copied by reference further down.
		throwBottleTimes=mData.throwBottleTimes;
		
		salvageBottleTimes=mData.salvageBottleTimes;
		
		salvageBottleStartRecoverTime=mData.salvageBottleStartRecoverTime;
		
		dailySalvageBottleTimes=mData.dailySalvageBottleTimes;
		
		dailyReplyBottleTimes=mData.dailyReplyBottleTimes;
		
		dailyThrowBottleTimes=mData.dailyThrowBottleTimes;
		
		// After this both objects use one map, so adding or removing a bottle through either
		// object changes both.
		bottlesMap=mData.bottlesMap;
		
		throwBottleStartTime=mData.throwBottleStartTime;
	}
	
	/// <summary>
	/// 复制数据(唯一，基于shadowCopy)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DriftingBottlePartData))
			return;
		
		DriftingBottlePartData mData=(DriftingBottlePartData)data;
		
		throwBottleTimes=mData.throwBottleTimes;
		
		salvageBottleTimes=mData.salvageBottleTimes;
		
		salvageBottleStartRecoverTime=mData.salvageBottleStartRecoverTime;
		
		dailySalvageBottleTimes=mData.dailySalvageBottleTimes;
		
		dailyReplyBottleTimes=mData.dailyReplyBottleTimes;
		
		dailyThrowBottleTimes=mData.dailyThrowBottleTimes;
		
		// Unlike the shadow copy, this fills this object's own map, reusing it if present, with
		// v.clone() for each bottle instead of the source's references. A null source map sets
		// this map to null and is reported.
		if(mData.bottlesMap!=null)
		{
			if(bottlesMap!=null)
			{
				bottlesMap.clear();
				bottlesMap.ensureCapacity(mData.bottlesMap.size());
			}
			else
			{
				bottlesMap=new LongObjectMap<DriftingBottleBottleData>(mData.bottlesMap.size());
			}
			
			LongObjectMap<DriftingBottleBottleData> bottlesMapT=bottlesMap;
			if(!mData.bottlesMap.isEmpty())
			{
				long _freeVal=mData.bottlesMap.getFreeValue();
				long[] _keys=mData.bottlesMap.getKeys();
				DriftingBottleBottleData[] _values=mData.bottlesMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					long k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DriftingBottleBottleData v=_values[_i];
						
						long kT=k;
						DriftingBottleBottleData vT;
						
						if(v!=null)
						{
							vT=(DriftingBottleBottleData)v.clone();
						}
						else
						{
							vT=null;
							nullObjError("bottlesMapU");
						}
						
						bottlesMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			bottlesMap=null;
			nullObjError("bottlesMap");
		}
		
		throwBottleStartTime=mData.throwBottleStartTime;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so data must be a DriftingBottlePartData. The scalar
		// counters are compared first, so any counter mismatch returns false before the map is
		// walked.
		DriftingBottlePartData mData=(DriftingBottlePartData)data;
		
		if(throwBottleTimes!=mData.throwBottleTimes)
			return false;
		
		if(salvageBottleTimes!=mData.salvageBottleTimes)
			return false;
		
		if(salvageBottleStartRecoverTime!=mData.salvageBottleStartRecoverTime)
			return false;
		
		if(dailySalvageBottleTimes!=mData.dailySalvageBottleTimes)
			return false;
		
		if(dailyReplyBottleTimes!=mData.dailyReplyBottleTimes)
			return false;
		
		if(dailyThrowBottleTimes!=mData.dailyThrowBottleTimes)
			return false;
		
		if(mData.bottlesMap!=null)
		{
			if(bottlesMap==null)
				return false;
			
			// With equal sizes, matching every key of this map proves the maps equal. For example,
			// {101:a,205:b} and {101:a,300:c} are both size 2, but key 205 has no value in the
			// other map while b is non-null, so the result is false.
			if(bottlesMap.size()!=mData.bottlesMap.size())
				return false;
			
			LongObjectMap<DriftingBottleBottleData> bottlesMapT=(LongObjectMap<DriftingBottleBottleData>)mData.bottlesMap;
			
			if(!bottlesMap.isEmpty())
			{
				long _freeVal=bottlesMap.getFreeValue();
				long[] _keys=bottlesMap.getKeys();
				DriftingBottleBottleData[] _values=bottlesMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					long k=_keys[_i];
					if(k!=_freeVal)
					{
						DriftingBottleBottleData v=_values[_i];
						
						DriftingBottleBottleData vT=bottlesMapT.get(k);
						if(vT!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(vT))
								return false;
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(bottlesMap!=null)
		{
			return false;
		}
		
		// The timestamp is compared last, after the map, following the field order.
		if(throwBottleStartTime!=mData.throwBottleStartTime)
			return false;
		
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes each scalar on its own tabbed line as name:value, for example throwBottleTimes:3.
		writer.writeTabs();
		writer.sb.Append("throwBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(throwBottleTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("salvageBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(salvageBottleTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("salvageBottleStartRecoverTime");
		writer.sb.Append(':');
		writer.sb.Append(salvageBottleStartRecoverTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dailySalvageBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(dailySalvageBottleTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dailyReplyBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(dailyReplyBottleTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dailyThrowBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(dailyThrowBottleTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("bottlesMap");
		writer.sb.Append(':');
		// The map prints as its type, the entry count in parentheses, then a braced block of
		// key:value lines, or =null when absent.
		writer.sb.Append("Map<long,DriftingBottleBottleData>");
		if(bottlesMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(bottlesMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!bottlesMap.isEmpty())
			{
				long _freeVal=bottlesMap.getFreeValue();
				long[] _keys=bottlesMap.getKeys();
				DriftingBottleBottleData[] _values=bottlesMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					long k=_keys[_i];
					
					if(k!=_freeVal)
					{
						DriftingBottleBottleData v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DriftingBottleBottleData=null");
						}
						
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("throwBottleStartTime");
		writer.sb.Append(':');
		writer.sb.Append(throwBottleStartTime);
		writer.writeEnter();
	}

	public override void initDefault()
	{
        // Only the map is created here; the scalar fields keep their zero defaults.
        bottlesMap=new LongObjectMap<DriftingBottleBottleData>();
    }

	/// <summary>
	/// 析构
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Leaves every field of this class as a freshly constructed instance has it: zero counters
		// and timestamps, and a null map.
		throwBottleTimes=0;
		
		salvageBottleTimes=0;
		
		salvageBottleStartRecoverTime=0L;
		
		dailySalvageBottleTimes=0;
		
		dailyReplyBottleTimes=0;
		
		dailyThrowBottleTimes=0;
		
		bottlesMap=null;
		
		throwBottleStartTime=0L;
	}
}
