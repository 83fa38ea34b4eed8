/*
 * Holds two int-keyed maps, huntData of TreasureHuntData and runningDataMap of AchievementData,
 * and implements the BaseData hooks that serialize, copy, compare, print, initialise and release
 * them. Both binary formats write huntData first and runningDataMap second, each as a length
 * followed by key/value pairs, so each read method must consume the maps in that same order. The
 * full format wraps everything in start/end object markers and checks value types, while the
 * simple format does neither. Shadow copy shares the map instances, whereas toCopy fills this
 * object's own maps with cloned values.
 */
using ShineEngine;

/// <summary>
/// TreasureHunt2PartData
/// </summary>
public class TreasureHunt2PartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13174;
	
	/// runningDataMap
	public IntObjectMap<AchievementData> runningDataMap;
	/// 大寻宝数据
	public IntObjectMap<TreasureHuntData> huntData;
	
	public TreasureHunt2PartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "TreasureHunt2PartData";
	}
	
	/// <summary>
	/// 从流中读取
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj must be handed to endReadObj once both maps have been read.
		int _off1=stream.startReadObj();
		
		// An existing map is cleared and reused with enough capacity; a new one is created only
		// when the field is null.
		int len=stream.readLen();
		
		if(huntData!=null)
		{
			huntData.clear();
			huntData.ensureCapacity(len);
		}
		else
		{
			huntData=new IntObjectMap<TreasureHuntData>(len);
		}
		
		IntObjectMap<TreasureHuntData> huntDataT=huntData;
		
		// The loop counts down but only its count matters: it reads exactly len key/value pairs,
		// each an int key followed by a full data object.
		for(int i=len-1;i>=0;--i)
		{
			int k1=stream.readInt();
			
			TreasureHuntData v1;
			
			// The stream may return a different BaseData type. A TreasureHuntData or subclass is
			// used as is. Otherwise a fresh TreasureHuntData is shadow-copied from it, but only if
			// the read type is a base type of TreasureHuntData; any other type goes to
			// throwTypeReadError.
			BaseData v1T=stream.readDataFullNotNull();
			
			if(v1T!=null)
			{
				if(v1T is TreasureHuntData)
				{
					v1=(TreasureHuntData)v1T;
				}
				else
				{
					v1=new TreasureHuntData();
					if(!v1T.GetType().IsAssignableFrom(typeof(TreasureHuntData)))
					{
						stream.throwTypeReadError(typeof(TreasureHuntData),v1T.GetType());
					}
					v1.shadowCopy(v1T);
				}
			}
			else
			{
				// A null result is still stored under its key.
				v1=null;
			}
			
			huntDataT.put(k1,v1);
		}
		
		int len1=stream.readLen();
		
		if(runningDataMap!=null)
		{
			runningDataMap.clear();
			runningDataMap.ensureCapacity(len1);
		}
		else
		{
			runningDataMap=new IntObjectMap<AchievementData>(len1);
		}
		
		IntObjectMap<AchievementData> runningDataMapT=runningDataMap;
		
		for(int i1=len1-1;i1>=0;--i1)
		{
			int k2=stream.readInt();
			
			AchievementData v2;
			
			BaseData v2T=stream.readDataFullNotNull();
			
			if(v2T!=null)
			{
				if(v2T is AchievementData)
				{
					v2=(AchievementData)v2T;
				}
				else
				{
					v2=new AchievementData();
					if(!v2T.GetType().IsAssignableFrom(typeof(AchievementData)))
					{
						stream.throwTypeReadError(typeof(AchievementData),v2T.GetType());
					}
					v2.shadowCopy(v2T);
				}
			}
			else
			{
				v2=null;
			}
			
			runningDataMapT.put(k2,v2);
		}
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// 写入到流
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the object frame that endWriteObj closes; it must match startReadObj/endReadObj on
		// the read side.
		int _off1=stream.startWriteObj();
		
		if(huntData!=null)
		{
			// The length is the entry count, not the key array length; the loop writes one pair
			// per real entry.
			stream.writeLen(huntData.size());
			if(!huntData.isEmpty())
			{
				// Key array slots equal to the free value are unused, so they are skipped. With an
				// 8-slot array holding 3 entries, this writes length 3 and then 3 pairs.
				int v1Free=huntData.getFreeValue();
				int[] keys=huntData.getKeys();
				TreasureHuntData[] values=huntData.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k1=keys[i];
					if(k1!=v1Free)
					{
						TreasureHuntData v1=values[i];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataFullNotNull(v1);
						}
						else
						{
							// A null value is not written after its key; only nullObjError is
							// called.
							nullObjError("huntDataV");
						}
					}
				}
			}
		}
		else
		{
			// When the whole map is null, no length is written for it and nullObjError is called.
			nullObjError("huntData");
		}
		
		if(runningDataMap!=null)
		{
			stream.writeLen(runningDataMap.size());
			if(!runningDataMap.isEmpty())
			{
				int v2Free=runningDataMap.getFreeValue();
				int[] keys=runningDataMap.getKeys();
				AchievementData[] values=runningDataMap.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k2=keys[i];
					if(k2!=v2Free)
					{
						AchievementData v2=values[i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataFullNotNull(v2);
						}
						else
						{
							nullObjError("runningDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDataMap");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// 从流中读取(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Reads without object framing. Each value is cast directly, so a value of another type
		// raises InvalidCastException instead of going through the full reader's type check.
		int len=stream.readLen();
		
		if(huntData!=null)
		{
			huntData.clear();
			huntData.ensureCapacity(len);
		}
		else
		{
			huntData=new IntObjectMap<TreasureHuntData>(len);
		}
		
		IntObjectMap<TreasureHuntData> huntDataT=huntData;
		
		for(int i=len-1;i>=0;--i)
		{
			int k1=stream.readInt();
			
			TreasureHuntData v1=(TreasureHuntData)stream.readDataSimpleNotNull();
			
			huntDataT.put(k1,v1);
		}
		
		int len1=stream.readLen();
		
		if(runningDataMap!=null)
		{
			runningDataMap.clear();
			runningDataMap.ensureCapacity(len1);
		}
		else
		{
			runningDataMap=new IntObjectMap<AchievementData>(len1);
		}
		
		IntObjectMap<AchievementData> runningDataMapT=runningDataMap;
		
		for(int i1=len1-1;i1>=0;--i1)
		{
			int k2=stream.readInt();
			
			AchievementData v2=(AchievementData)stream.readDataSimpleNotNull();
			
			runningDataMapT.put(k2,v2);
		}
	}
	
	/// <summary>
	/// 写入到流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as toWriteBytesFull without the object frame, using the simple value
		// encoding that toReadBytesSimple expects.
		if(huntData!=null)
		{
			stream.writeLen(huntData.size());
			if(!huntData.isEmpty())
			{
				int v1Free=huntData.getFreeValue();
				int[] keys=huntData.getKeys();
				TreasureHuntData[] values=huntData.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k1=keys[i];
					if(k1!=v1Free)
					{
						TreasureHuntData v1=values[i];
						
						stream.writeInt(k1);
						
						if(v1!=null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{
							nullObjError("huntDataV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("huntData");
		}
		
		if(runningDataMap!=null)
		{
			stream.writeLen(runningDataMap.size());
			if(!runningDataMap.isEmpty())
			{
				int v2Free=runningDataMap.getFreeValue();
				int[] keys=runningDataMap.getKeys();
				AchievementData[] values=runningDataMap.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k2=keys[i];
					if(k2!=v2Free)
					{
						AchievementData v2=values[i];
						
						stream.writeInt(k2);
						
						if(v2!=null)
						{
							stream.writeDataSimpleNotNull(v2);
						}
						else
						{
							nullObjError("runningDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDataMap");
		}
	}
	
	/// <summary>
	/// 实际复制(shadow)(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Input of any other type is ignored silently.
		if(!(data is TreasureHunt2PartData))
			return;
		
		TreasureHunt2PartData mData=(TreasureHunt2PartData)data;
		
		// Both objects now share the same map instances, so a later change through either one is
		// seen by the other.
		huntData=mData.huntData;
		
		runningDataMap=mData.runningDataMap;
	}
	
	/// <summary>
	/// 实际复制(拷贝数据)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is TreasureHunt2PartData))
			return;
		
		TreasureHunt2PartData mData=(TreasureHunt2PartData)data;
		
		// Deep copy: this object keeps or creates its own maps and stores a clone of every source
		// value, so no entries are shared with the source.
		if(mData.huntData!=null)
		{
			if(huntData!=null)
			{
				huntData.clear();
				huntData.ensureCapacity(mData.huntData.size());
			}
			else
			{
				huntData=new IntObjectMap<TreasureHuntData>(mData.huntData.size());
			}
			
			var huntDataT=huntData;
			
			if(!mData.huntData.isEmpty())
			{
				int v1Free=mData.huntData.getFreeValue();
				int[] keys=mData.huntData.getKeys();
				TreasureHuntData[] values=mData.huntData.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k1=keys[i];
					if(k1!=v1Free)
					{
						TreasureHuntData v1=values[i];
						
						TreasureHuntData v1U;
						if(v1!=null)
						{
							v1U=(TreasureHuntData)v1.clone();
						}
						else
						{
							// A null source value stays null under the same key and is reported.
							v1U=null;
							nullObjError("huntDataU");
						}
						
						huntDataT.put(k1,v1U);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well.
			huntData=null;
			nullObjError("huntData");
		}
		
		if(mData.runningDataMap!=null)
		{
			if(runningDataMap!=null)
			{
				runningDataMap.clear();
				runningDataMap.ensureCapacity(mData.runningDataMap.size());
			}
			else
			{
				runningDataMap=new IntObjectMap<AchievementData>(mData.runningDataMap.size());
			}
			
			var runningDataMapT=runningDataMap;
			
			if(!mData.runningDataMap.isEmpty())
			{
				int v2Free=mData.runningDataMap.getFreeValue();
				int[] keys=mData.runningDataMap.getKeys();
				AchievementData[] values=mData.runningDataMap.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k2=keys[i];
					if(k2!=v2Free)
					{
						AchievementData v2=values[i];
						
						AchievementData v2U;
						if(v2!=null)
						{
							v2U=(AchievementData)v2.clone();
						}
						else
						{
							v2U=null;
							nullObjError("runningDataMapU");
						}
						
						runningDataMapT.put(k2,v2U);
					}
				}
			}
		}
		else
		{
			runningDataMap=null;
			nullObjError("runningDataMap");
		}
	}
	
	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Cast without the type check used by the copy methods, so passing another type throws
		// InvalidCastException.
		TreasureHunt2PartData mData=(TreasureHunt2PartData)data;
		
		if(mData.huntData!=null)
		{
			if(huntData==null)
				return false;
			
			// Sizes must match first. After that, checking that every key here matches the other
			// map covers both directions, because an extra key in the other map would have changed
			// its size.
			if(huntData.size()!=mData.huntData.size())
				return false;
			
			IntObjectMap<TreasureHuntData> otherM=mData.huntData;
			
			if(!huntData.isEmpty())
			{
				int v1Free=huntData.getFreeValue();
				int[] keys=huntData.getKeys();
				TreasureHuntData[] values=huntData.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k1=keys[i];
					if(k1!=v1Free)
					{
						TreasureHuntData v1=values[i];
						
						TreasureHuntData v1O;
						// When the other map yields null for a key, this side's value must also be
						// null; otherwise both values must be non-null and dataEquals.
						if((v1O=otherM.get(k1))!=null)
						{
							if(v1==null)
								return false;
							
							if(!v1.dataEquals(v1O))
								return false;
						}
						else
						{
							if(v1!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// This side must be null too when the other map is null.
			if(this.huntData!=null)
				return false;
		}
		
		if(mData.runningDataMap!=null)
		{
			if(runningDataMap==null)
				return false;
			
			if(runningDataMap.size()!=mData.runningDataMap.size())
				return false;
			
			IntObjectMap<AchievementData> otherM=mData.runningDataMap;
			
			if(!runningDataMap.isEmpty())
			{
				int v2Free=runningDataMap.getFreeValue();
				int[] keys=runningDataMap.getKeys();
				AchievementData[] values=runningDataMap.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k2=keys[i];
					if(k2!=v2Free)
					{
						AchievementData v2=values[i];
						
						AchievementData v2O;
						if((v2O=otherM.get(k2))!=null)
						{
							if(v2==null)
								return false;
							
							if(!v2.dataEquals(v2O))
								return false;
						}
						else
						{
							if(v2!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(this.runningDataMap!=null)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// 写到dataWriter里(tab一层的内容,并写为多行)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints a header such as huntData:Map<int,TreasureHuntData>(2), then a braced block with
		// one key:value line per entry, where nested data writes itself through writeDataString.
		writer.writeTabs();
		writer.sb.Append("huntData");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,TreasureHuntData>");
		if(huntData!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(huntData.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!huntData.isEmpty())
			{
				int v1Free=huntData.getFreeValue();
				int[] keys=huntData.getKeys();
				TreasureHuntData[] values=huntData.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k1=keys[i];
					if(k1!=v1Free)
					{
						TreasureHuntData v1=values[i];
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("TreasureHuntData=null");
						}
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null map prints as the header followed by =null, with no braces.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		// Same layout for the second map, and again null values print as AchievementData=null.
		writer.writeTabs();
		writer.sb.Append("runningDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!runningDataMap.isEmpty())
			{
				int v2Free=runningDataMap.getFreeValue();
				int[] keys=runningDataMap.getKeys();
				AchievementData[] values=runningDataMap.getValues();
				
				for(int i=keys.Length - 1;i>=0;--i)
				{
					int k2=keys[i];
					if(k2!=v2Free)
					{
						AchievementData v2=values[i];
						writer.writeTabs();
						writer.sb.Append(k2);
						writer.sb.Append(':');
						
						if(v2!=null)
						{
							v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AchievementData=null");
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
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Starts both maps empty, so the serializers take their empty-map path rather than the
		// nullObjError path.
		huntData=new IntObjectMap<TreasureHuntData>();
		runningDataMap=new IntObjectMap<AchievementData>();
	}
	
	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only drops the references. Neither map is cleared here, and no entries are handed to the
		// pool.
		huntData=null;
		runningDataMap=null;
	}
}
