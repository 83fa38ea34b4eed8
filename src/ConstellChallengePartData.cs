/*
 * Holds a player's constellation-challenge state: an int-keyed map of ConstellChallengeData plus
 * the ID of the last constellation challenged, and lets BaseData serialize, copy, compare, print
 * and pool it. The full and simple byte formats share one field order: map length, then each key
 * with its value, then lastConstellation. Only the full format brackets the fields with
 * startReadObj/endReadObj positions. Every map walk reads the map's raw key and value arrays and
 * skips slots whose key equals the map's free value. Writing needs a non-null map with non-null
 * values, which initDefault provides as an empty map.
 */
using ShineEngine;

public class ConstellChallengePartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13182;
	
	/** 各位置完成最高挑战 */
	public IntObjectMap<ConstellChallengeData> challengeDOMap;
	/** 最后一次挑战的星座ID */
	public int lastConstellation;
	
	public ConstellChallengePartData()
	{
		// Puts the constant type ID 13182 on the instance through the inherited field.
		_dataID=dataID;
	}
	
	public override string getDataClassName(){return "ConstellChallengePartData";}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned position goes back to endReadObj after the last field, so the two calls
		// bracket every field read in the full format.
		int _startPos=stream.startReadObj();
		int challengeDOMapLen=stream.readLen();
		
		// An existing map is reused: cleared and grown to the incoming count instead of
		// reallocated; a null map is created with that count as its capacity.
		if(challengeDOMap!=null)
		{
			challengeDOMap.clear();
			challengeDOMap.ensureCapacity(challengeDOMapLen);
		}
		else
		{
			challengeDOMap=new IntObjectMap<ConstellChallengeData>(challengeDOMapLen);
		}
		
		IntObjectMap<ConstellChallengeData> challengeDOMapT=challengeDOMap;
		
		// The index only counts entries down from len-1 to 0; keys come from the stream, so an
		// input length of 0 reads no pairs.
		for(int challengeDOMapI=challengeDOMapLen-1;challengeDOMapI>=0;--challengeDOMapI)
		{
			int challengeDOMapK;
			ConstellChallengeData challengeDOMapV;
			
			challengeDOMapK=stream.readInt();
			
			BaseData challengeDOMapV2=stream.readDataFullNotNull();
			
			// A value of the exact type is stored as is; any other type passes the assignability
			// check and is shallow-copied into a new ConstellChallengeData.
			if(challengeDOMapV2!=null)
			{
				if(challengeDOMapV2 is ConstellChallengeData)
				{
					challengeDOMapV=(ConstellChallengeData)challengeDOMapV2;
				}
				else
				{
					challengeDOMapV=new ConstellChallengeData();
					
					if(!challengeDOMapV2.GetType().IsAssignableFrom(typeof(ConstellChallengeData)))
					{
						stream.throwTypeReadError(typeof(ConstellChallengeData),challengeDOMapV2.GetType());
					}
					
					challengeDOMapV.shadowCopy(challengeDOMapV2);
				}
			}
			else
			{
				challengeDOMapV=null;
			}
			
			// A key repeated in the stream is put again, so the later value wins.
			challengeDOMapT.put(challengeDOMapK,challengeDOMapV);
		}
		
		// Read after all map entries, matching the position toWriteBytesFull gives it.
		lastConstellation=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		if(challengeDOMap!=null)
		{
			// The count goes first because the reader loops exactly that many times; a map holding
			// keys 3 and 7 writes 2, then two key/value pairs, then lastConstellation.
			stream.writeLen(challengeDOMap.size());
			if(!challengeDOMap.isEmpty())
			{
				int[] keyS=challengeDOMap.getKeys();
				int challengeDOMapFreeValue=challengeDOMap.getFreeValue();
				ConstellChallengeData[] values=challengeDOMap.getValues();
				// Walks the slot arrays from the end; only slots whose key differs from the free
				// value hold entries and are written.
				for(int challengeDOMapI=keyS.Length-1;challengeDOMapI >= 0;--challengeDOMapI)
				{
					int challengeDOMapK=keyS[challengeDOMapI];
					if(challengeDOMapK!=challengeDOMapFreeValue)
					{
						ConstellChallengeData challengeDOMapV=values[challengeDOMapI];
						stream.writeInt(challengeDOMapK);
						
						if(challengeDOMapV!=null)
						{
							stream.writeDataFullNotNull(challengeDOMapV); //直接写值
						}
						else
						{
							// The key has already been written here, so the stream carries a key
							// with no value after it.
							nullObjError("challengeDOMapV");
						}
						
					}
				}
			}
		}
		else
		{
			nullObjError("challengeDOMap");
		}
		
		// Written last in both formats, so any new field must be added in the same spot on the
		// read side.
		stream.writeInt(lastConstellation);
		
		stream.endWriteObj(_startPos);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same layout as the full reader without the start/end object bracket.
		int challengeDOMapLen=stream.readLen();
		
		if(challengeDOMap!=null)
		{
			challengeDOMap.clear();
			challengeDOMap.ensureCapacity(challengeDOMapLen);
		}
		else
		{
			challengeDOMap=new IntObjectMap<ConstellChallengeData>(challengeDOMapLen);
		}
		
		IntObjectMap<ConstellChallengeData> challengeDOMapT=challengeDOMap;
		
		for(int challengeDOMapI=challengeDOMapLen-1;challengeDOMapI>=0;--challengeDOMapI)
		{
			int challengeDOMapK;
			ConstellChallengeData challengeDOMapV;
			
			challengeDOMapK=stream.readInt();
			// The simple format casts the result straight to ConstellChallengeData, with no type
			// check or copy.
			challengeDOMapV=(ConstellChallengeData)stream.readDataSimpleNotNull();
			
			challengeDOMapT.put(challengeDOMapK,challengeDOMapV);
		}
		
		lastConstellation=stream.readInt();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toReadBytesSimple field for field: count, pairs, then lastConstellation.
		if(challengeDOMap!=null)
		{
			stream.writeLen(challengeDOMap.size());
			if(!challengeDOMap.isEmpty())
			{
				int[] keyS=challengeDOMap.getKeys();
				int challengeDOMapFreeValue=challengeDOMap.getFreeValue();
				ConstellChallengeData[] values=challengeDOMap.getValues();
				for(int challengeDOMapI=keyS.Length-1;challengeDOMapI >= 0;--challengeDOMapI)
				{
					int challengeDOMapK=keyS[challengeDOMapI];
					if(challengeDOMapK!=challengeDOMapFreeValue)
					{
						ConstellChallengeData challengeDOMapV=values[challengeDOMapI];
						stream.writeInt(challengeDOMapK);
						
						if(challengeDOMapV!=null)
						{
							stream.writeDataSimpleNotNull(challengeDOMapV); //直接写值
						}
						else
						{
							nullObjError("challengeDOMapV");
						}
						
					}
				}
			}
		}
		else
		{
			nullObjError("challengeDOMap");
		}
		
		stream.writeInt(lastConstellation);
	}
	
	/** 复制(潜拷贝)(为了快) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ConstellChallengePartData))
			return;
			
		ConstellChallengePartData mData=(ConstellChallengePartData)data;
		
		// The map reference is shared, so later puts or clears on either object show in both.
		challengeDOMap=mData.challengeDOMap;
		lastConstellation=mData.lastConstellation;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is ConstellChallengePartData))
			return;
			
		ConstellChallengePartData mData=(ConstellChallengePartData)data;
		
		// A deep copy reuses this object's own map (cleared, resized) and fills it with clones of
		// the source values.
		if(mData.challengeDOMap!=null)
		{
			if(challengeDOMap!=null)
			{
				challengeDOMap.clear();
				challengeDOMap.ensureCapacity(mData.challengeDOMap.size());
			}
			else
			{
				challengeDOMap=new IntObjectMap<ConstellChallengeData>(mData.challengeDOMap.size());
			}
			
			IntObjectMap<ConstellChallengeData> challengeDOMapT=challengeDOMap;
			
			if(!mData.challengeDOMap.isEmpty())
			{
				int[] keyS=mData.challengeDOMap.getKeys();
				int challengeDOMapFreeValue=mData.challengeDOMap.getFreeValue();
				ConstellChallengeData[] values=mData.challengeDOMap.getValues();
				for(int challengeDOMapI=keyS.Length-1;challengeDOMapI >= 0;--challengeDOMapI)
				{
					int challengeDOMapK=keyS[challengeDOMapI];
					
					if(challengeDOMapK!=challengeDOMapFreeValue)
					{
						ConstellChallengeData challengeDOMapV=values[challengeDOMapI];
						int challengeDOMapU;
						
						challengeDOMapU=challengeDOMapK;
						
						ConstellChallengeData challengeDOMapV2;
						
						if(challengeDOMapV!=null)
						{
							// Each value is cloned so the two maps hold no shared
							// ConstellChallengeData objects.
							challengeDOMapV2=(ConstellChallengeData)challengeDOMapV.clone();
						}
						else
						{
							challengeDOMapV2=null;
							nullObjError("challengeDOMapU");
						}
						
						challengeDOMapT.put(challengeDOMapU,challengeDOMapV2);
					}
				}
			}
			
		}
		else
		{
			// A null source map leaves this map null and reports nullObjError.
			challengeDOMap=null;
			nullObjError("challengeDOMap");
		}
		lastConstellation=mData.lastConstellation;
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		
		ConstellChallengePartData mData=(ConstellChallengePartData)data;
		
		if(mData.challengeDOMap!=null)
		{
			if(challengeDOMap==null)
				return false;
			// Sizes are compared first, so checking only this map's keys against the other map is
			// enough; with sizes 2 and 2 and keys {3,7} here, keys {3,8} there fail at key 7.
			if(challengeDOMap.size()!=mData.challengeDOMap.size())
				return false;
			IntObjectMap<ConstellChallengeData> challengeDOMapT=mData.challengeDOMap;
			
			if(!challengeDOMap.isEmpty())
			{
				int[] keyS=challengeDOMap.getKeys();
				int challengeDOMapFreeValue=challengeDOMap.getFreeValue();
				ConstellChallengeData[] values=challengeDOMap.getValues();
				for(int challengeDOMapI=keyS.Length-1;challengeDOMapI >= 0;--challengeDOMapI)
				{
					int challengeDOMapK=keyS[challengeDOMapI];
					
					if(challengeDOMapK!=challengeDOMapFreeValue)
					{
						ConstellChallengeData challengeDOMapV=values[challengeDOMapI];
						// A null from get counts the same as a stored null, and the pair matches
						// only if this side's value is null too.
						ConstellChallengeData challengeDOMapV2=challengeDOMapT.get(challengeDOMapK);
						if(challengeDOMapV2!=null)
						{
							if(challengeDOMapV==null)
								return false;
						
							if(!(challengeDOMapV.dataEquals(challengeDOMapV2)))
								return false;
						}
						else
						{
							if(challengeDOMapV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(this.challengeDOMap!=null)
				return false;
		}
		
		// Map and lastConstellation must both match for equality.
		if(this.lastConstellation!=mData.lastConstellation)
			return false;
		
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("challengeDOMap");
		writer.sb.Append(':');
		// Produces text such as "challengeDOMap:Map<int,ConstellChallengeData>(2)" followed by a
		// braced block with one "key:value" line per entry.
		writer.sb.Append("Map<int,ConstellChallengeData>");
		if(challengeDOMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(challengeDOMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!challengeDOMap.isEmpty())
			{
				int[] keyS=challengeDOMap.getKeys();
				int challengeDOMapFreeValue=challengeDOMap.getFreeValue();
				ConstellChallengeData[] values=challengeDOMap.getValues();
				for(int challengeDOMapI=keyS.Length-1;challengeDOMapI >= 0;--challengeDOMapI)
				{
					int challengeDOMapK=keyS[challengeDOMapI];
					
					if(challengeDOMapK!=challengeDOMapFreeValue)
					{
						ConstellChallengeData challengeDOMapV=values[challengeDOMapI];
						
						writer.writeTabs();
						writer.sb.Append(challengeDOMapK);
						writer.sb.Append(':');
						if(challengeDOMapV!=null)
						{
							challengeDOMapV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ConstellChallengeData=null");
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
		writer.sb.Append("lastConstellation");
		writer.sb.Append(':');
		writer.sb.Append(lastConstellation);
		writer.writeEnter();
		
	}
	
	/** 构造初始化 */
	public override void initDefault()
	{
		
		// An empty map lets a fresh object be written without hitting the null-map error;
		// lastConstellation is not touched here.
		challengeDOMap=new IntObjectMap<ConstellChallengeData>();
		
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// Drops the map reference and zeroes the int before the object returns to the pool.
		challengeDOMap=null;
		lastConstellation=0;
	}
}
