/*
 * Holds the left and right camp scores and a map from an int camp key to a list of long ids, and
 * implements the BaseData hooks over them. On the wire the two scores come first, then the map's
 * entry count, then for each entry the key, the list length and that many longs. Reads rebuild the
 * map, reusing an existing instance, and create a fresh LongList for each entry. The deep copy
 * also copies each list, while the shallow copy shares the map itself. initDefault supplies an
 * empty map, toRelease drops it to null, and the read and deep-copy methods recreate it when it is
 * null.
 */
using ShineEngine;

/// <summary>
/// 集换式积分赛全局数据(自动复制ProtoGen工具的代码)
/// </summary>
public class PvpCollectionExchangeGlobalData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6293;
	
	/// <summary>
	/// 左阵营积分
	/// </summary>
	public int leftCampScore;
	/// <summary>
	/// 右阵营积分
	/// </summary>
	public int rightCampScore;
	/// <summary>
	/// 阵营-玩家列表
	/// </summary>
	public IntObjectMap<LongList> campPlayerListMap;
	
	public PvpCollectionExchangeGlobalData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{ return "PvpCollectionExchangeGlobalData"; }

	///(读出ByteStream) 完整版
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full read brackets all fields with startReadObj and endReadObj, passing the returned
		// offset back at the end.
		int _off_=stream.startReadObj();
		leftCampScore=stream.readInt();
		rightCampScore=stream.readInt();
		int campPlayerListMapLen=stream.readLen();
		
		// An existing map is cleared and grown to the incoming entry count; otherwise a new map is
		// created with that count as its capacity.
		if(campPlayerListMap!=null)
		{
			campPlayerListMap.clear();
			campPlayerListMap.ensureCapacity(campPlayerListMapLen);
		}
		else
		{
			campPlayerListMap=new IntObjectMap<LongList>(campPlayerListMapLen);
		}
		
		IntObjectMap<LongList> mcampPlayerListMap=this.campPlayerListMap;
		
		// Runs once per entry: with 2 entries, k takes 1 and then 0.
		for(int kcampPlayerListMap=campPlayerListMapLen-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
		{
			int kcampPlayerListMapK;kcampPlayerListMapK=stream.readInt();
			LongList vcampPlayerListMap;
			int vcampPlayerListMapLen=stream.readLen();
			// Each entry gets a new list, so lists from an earlier read are never reused or
			// shared.
			vcampPlayerListMap=new LongList();
			LongList vcampPlayerListMapT=vcampPlayerListMap;
			
			// The inner count-down only sets how many longs are read. Each long is appended in
			// turn, so list order matches stream order: a length of 2 followed by 10 and 20 gives
			// [10,20].
			for(int kvcampPlayerListMap=vcampPlayerListMapLen-1;kvcampPlayerListMap>=0;--kvcampPlayerListMap)
			{
				long vcampPlayerListMapV;vcampPlayerListMapV=stream.readLong();
				vcampPlayerListMapT.add(vcampPlayerListMapV);
			}
			
			mcampPlayerListMap.put(kcampPlayerListMapK,vcampPlayerListMap);
		}
		
		stream.endReadObj(_off_);
	}
	
	///(写到ByteStream) 完整版
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(leftCampScore);
		stream.writeInt(rightCampScore);
		
		if(campPlayerListMap!=null)
		{
			// The entry count comes from size(). The loop below walks every key slot and writes
			// only the slots whose key differs from the free value.
			stream.writeLen(campPlayerListMap.size());
			
			if(!campPlayerListMap.isEmpty())
			{
				int mFreeValuecampPlayerListMap=campPlayerListMap.getFreeValue();
				int[] keycampPlayerListMap=campPlayerListMap.getKeys();
				LongList[] valuecampPlayerListMap=campPlayerListMap.getValues();
				
				for(int kcampPlayerListMap=keycampPlayerListMap.Length-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
				{
					int keyvcampPlayerListMap=keycampPlayerListMap[kcampPlayerListMap];
					
					if(keyvcampPlayerListMap!=mFreeValuecampPlayerListMap)
					{
						// The keys and values arrays share slot indexes, so a key's list is taken
						// from the same index.
						LongList valuevcampPlayerListMap=valuecampPlayerListMap[kcampPlayerListMap];
						int kcampPlayerListMapK=keyvcampPlayerListMap;
						// For example, the entry 1 -> [10,20] writes int 1, length 2, long 10 and
						// long 20.
						stream.writeInt(kcampPlayerListMapK);
						
						if(valuevcampPlayerListMap!=null)
						{
							stream.writeLen(valuevcampPlayerListMap.size());
							
							if(!valuevcampPlayerListMap.isEmpty())
							{
								long[] valuevcampPlayerListMapValues=valuevcampPlayerListMap.getValues();
								// The loop is bounded by length() rather than the backing array's
								// Length, so only the list's own count of values is written.
								int valuevcampPlayerListMapLen=valuevcampPlayerListMap.length();
								
								for(int index=0,len=valuevcampPlayerListMapLen;index<len;++index)
								{
									long valuevcampPlayerListMapV=valuevcampPlayerListMapValues[index];
									stream.writeLong(valuevcampPlayerListMapV);
									
								}
								
							}
						}
						else
						{
							// After the key, a null list leads only to a call to nullObjError.
							nullObjError("campPlayerListMapV");
						}
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("campPlayerListMap");
		}
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same layout as toReadBytesFull, without the startReadObj/endReadObj bracket.
		leftCampScore=stream.readInt();
		rightCampScore=stream.readInt();
		int campPlayerListMapLen=stream.readLen();
		
		if(campPlayerListMap!=null)
		{
			campPlayerListMap.clear();
			campPlayerListMap.ensureCapacity(campPlayerListMapLen);
		}
		else
		{
			campPlayerListMap=new IntObjectMap<LongList>(campPlayerListMapLen);
		}
		
		IntObjectMap<LongList> mcampPlayerListMap=this.campPlayerListMap;
		
		for(int kcampPlayerListMap=campPlayerListMapLen-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
		{
			int kcampPlayerListMapK;kcampPlayerListMapK=stream.readInt();
			LongList vcampPlayerListMap;
			int vcampPlayerListMapLen=stream.readLen();
			vcampPlayerListMap=new LongList();
			LongList vcampPlayerListMapT=vcampPlayerListMap;
			
			for(int kvcampPlayerListMap=vcampPlayerListMapLen-1;kvcampPlayerListMap>=0;--kvcampPlayerListMap)
			{
				long vcampPlayerListMapV;vcampPlayerListMapV=stream.readLong();
				vcampPlayerListMapT.add(vcampPlayerListMapV);
			}
			
			mcampPlayerListMap.put(kcampPlayerListMapK,vcampPlayerListMap);
		}
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull field for field, without the object bracket.
		stream.writeInt(leftCampScore);
		stream.writeInt(rightCampScore);
		
		if(campPlayerListMap!=null)
		{
			stream.writeLen(campPlayerListMap.size());
			
			if(!campPlayerListMap.isEmpty())
			{
				int mFreeValuecampPlayerListMap=campPlayerListMap.getFreeValue();
				int[] keycampPlayerListMap=campPlayerListMap.getKeys();
				LongList[] valuecampPlayerListMap=campPlayerListMap.getValues();
				
				for(int kcampPlayerListMap=keycampPlayerListMap.Length-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
				{
					int keyvcampPlayerListMap=keycampPlayerListMap[kcampPlayerListMap];
					
					if(keyvcampPlayerListMap!=mFreeValuecampPlayerListMap)
					{
						LongList valuevcampPlayerListMap=valuecampPlayerListMap[kcampPlayerListMap];
						int kcampPlayerListMapK=keyvcampPlayerListMap;
						stream.writeInt(kcampPlayerListMapK);
						
						if(valuevcampPlayerListMap!=null)
						{
							stream.writeLen(valuevcampPlayerListMap.size());
							
							if(!valuevcampPlayerListMap.isEmpty())
							{
								long[] valuevcampPlayerListMapValues=valuevcampPlayerListMap.getValues();
								int valuevcampPlayerListMapLen=valuevcampPlayerListMap.length();
								
								for(int index=0,len=valuevcampPlayerListMapLen;index<len;++index)
								{
									long valuevcampPlayerListMapV=valuevcampPlayerListMapValues[index];
									stream.writeLong(valuevcampPlayerListMapV);
									
								}
								
							}
						}
						else
						{
							nullObjError("campPlayerListMapV");
						}
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("campPlayerListMap");
		}
	}
	
	///<summary>
	///复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PvpCollectionExchangeGlobalData))
			return;
		
		PvpCollectionExchangeGlobalData dataT=(PvpCollectionExchangeGlobalData)data;
		
		leftCampScore=dataT.leftCampScore;
		rightCampScore=dataT.rightCampScore;
		// Shares the same map instance, and with it every LongList inside, so changes through
		// either object show in both.
		campPlayerListMap=dataT.campPlayerListMap;
	}
	
	///<summary>
	///复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpCollectionExchangeGlobalData))
			return;
		
		PvpCollectionExchangeGlobalData dataT=(PvpCollectionExchangeGlobalData)data;
		
		leftCampScore=dataT.leftCampScore;
		rightCampScore=dataT.rightCampScore;
		
		// The deep copy clears or creates this object's own map, sized to the source, and then
		// fills it entry by entry.
		if(dataT.campPlayerListMap!=null)
		{
			if(campPlayerListMap!=null)
			{
				campPlayerListMap.clear();
				campPlayerListMap.ensureCapacity(dataT.campPlayerListMap.size());
			}
			else
			{
				campPlayerListMap=new IntObjectMap<LongList>(dataT.campPlayerListMap.size());
			}
			
			IntObjectMap<LongList> ocampPlayerListMap=dataT.campPlayerListMap;
			IntObjectMap<LongList> kcampPlayerListMap=this.campPlayerListMap;
			
			if(!ocampPlayerListMap.isEmpty())
			{
				int mFreeValuecampPlayerListMap=ocampPlayerListMap.getFreeValue();
				int[] keycampPlayerListMap=ocampPlayerListMap.getKeys();
				LongList[] valuecampPlayerListMap=ocampPlayerListMap.getValues();
				
				for(int kvcampPlayerListMap=keycampPlayerListMap.Length-1;kvcampPlayerListMap>=0;--kvcampPlayerListMap)
				{
					int keyvcampPlayerListMap=keycampPlayerListMap[kvcampPlayerListMap];
					
					if(keyvcampPlayerListMap!=mFreeValuecampPlayerListMap)
					{
						// The source value is taken from the same slot index as its key.
						LongList valuecampPlayerListMapV=valuecampPlayerListMap[kvcampPlayerListMap];
						int campPlayerListMapV=keyvcampPlayerListMap;
						LongList campPlayerListMapU;
						
						if(valuecampPlayerListMapV!=null)
						{
							// A new LongList is built for each entry and filled value by value, so
							// the copy shares no list with the source.
							campPlayerListMapU=new LongList();
							LongList valuecampPlayerListMapVT=valuecampPlayerListMapV;
							
							if(!valuecampPlayerListMapVT.isEmpty())
							{
								long[] valuecampPlayerListMapVValues=valuecampPlayerListMapVT.getValues();
								int valuecampPlayerListMapVLen=valuecampPlayerListMapVT.length();
								
								for(int index=0,len=valuecampPlayerListMapVLen;index<len;++index)
								{
									long valuecampPlayerListMapVValue=valuecampPlayerListMapVValues[index];
									long DvaluecampPlayerListMapVValue=valuecampPlayerListMapVValue;
									campPlayerListMapU.add(DvaluecampPlayerListMapVValue);
									
								}
								
							}
						}
						else
						{
							// A null source list is stored as a null value under the same key,
							// after nullObjError is called.
							campPlayerListMapU=null;
							nullObjError("campPlayerListMapU");
						}
						kcampPlayerListMap.put(campPlayerListMapV,campPlayerListMapU);
					}
				}
				
			}
			
		}
		else
		{
			// A null source map leaves this map null as well, and nullObjError is called.
			campPlayerListMap=null;
			nullObjError("campPlayerListMap");
		}
		
	}
	
	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so callers must pass a PvpCollectionExchangeGlobalData.
		PvpCollectionExchangeGlobalData mdata=(PvpCollectionExchangeGlobalData)data;
		
		if(leftCampScore!=mdata.leftCampScore)
			return false;
		if(rightCampScore!=mdata.rightCampScore)
			return false;
		
		if(mdata.campPlayerListMap!=null)
		{
			if(campPlayerListMap==null)
				return false;
			// The sizes must match first; then each key here is looked up in the other map with
			// get.
			if(campPlayerListMap.size()!=mdata.campPlayerListMap.size())
				return false;
			
			IntObjectMap<LongList> omcampPlayerListMap=mdata.campPlayerListMap;
			
			if(!campPlayerListMap.isEmpty())
			{
				int mFreeValuecampPlayerListMap=campPlayerListMap.getFreeValue();
				int[] keycampPlayerListMap=campPlayerListMap.getKeys();
				LongList[] valuecampPlayerListMap=campPlayerListMap.getValues();
				
				for(int kcampPlayerListMap=keycampPlayerListMap.Length-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
				{
					int keyvcampPlayerListMap=keycampPlayerListMap[kcampPlayerListMap];
					
					if(keyvcampPlayerListMap!=mFreeValuecampPlayerListMap)
					{
						LongList valuevcampPlayerListMap=valuecampPlayerListMap[kcampPlayerListMap];
						// When get returns null, only a null list on this side counts as a match;
						// a list on this side makes the objects unequal.
						LongList oV=omcampPlayerListMap.get(keyvcampPlayerListMap);
						
						if(oV!=null)
						{
							if(valuevcampPlayerListMap==null)
								return false;
							if(valuevcampPlayerListMap.size()!=oV.size())
								return false;
							
							LongList ovaluevcampPlayerListMap=valuevcampPlayerListMap;
							LongList oVt=oV;
							
							// Lists are compared element by element at the same index, from the
							// last index down, so order matters: [1,2] and [2,1] differ.
							for(int i=ovaluevcampPlayerListMap.size();i-->0;)
							{
								long v0=ovaluevcampPlayerListMap.get(i);
								long v1=oVt.get(i);
								if(v0!=v1)
									return false;
							}
							
						}
						else if(valuevcampPlayerListMap!=null)
							return false;
					}
				}
				
			}
			
		}
		else if(campPlayerListMap!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///转换成字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("leftCampScore");
		writer.sb.Append(':');
		writer.sb.Append(leftCampScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rightCampScore");
		writer.sb.Append(':');
		writer.sb.Append(rightCampScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("campPlayerListMap");
		writer.sb.Append(':');
		// The output looks like campPlayerListMap:Map<int,LongList>(1), followed by a braced
		// block. Each entry prints as 1:List<long>(2) with its own braced block of indexed lines
		// such as 0:10 and 1:20.
		writer.sb.Append("Map<int,LongList>");
		
		if(campPlayerListMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(campPlayerListMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!campPlayerListMap.isEmpty())
			{
				int mFreeValuecampPlayerListMap=campPlayerListMap.getFreeValue();
				int[] keycampPlayerListMap=campPlayerListMap.getKeys();
				LongList[] valuecampPlayerListMap=campPlayerListMap.getValues();
				
				for(int kcampPlayerListMap=keycampPlayerListMap.Length-1;kcampPlayerListMap>=0;--kcampPlayerListMap)
				{
					int keyvcampPlayerListMap=keycampPlayerListMap[kcampPlayerListMap];
					
					if(keyvcampPlayerListMap!=mFreeValuecampPlayerListMap)
					{
						LongList valuevcampPlayerListMap=valuecampPlayerListMap[kcampPlayerListMap];
						writer.writeTabs();
						writer.sb.Append(keyvcampPlayerListMap);
						writer.sb.Append(':');
						writer.sb.Append("List<long>");
						
						if(valuevcampPlayerListMap!=null)
						{
							LongList valuevcampPlayerListMapT=valuevcampPlayerListMap;
							int valuevcampPlayerListMapSize=valuevcampPlayerListMapT.size();
							writer.sb.Append('(');
							writer.sb.Append(valuevcampPlayerListMapSize);
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							// Each value is printed with its list index n, not with a running
							// count across lists.
							for(int n=0;n<valuevcampPlayerListMapSize;++n)
							{
								long valuevcampPlayerListMapValue=valuevcampPlayerListMapT.get(n);
								writer.writeTabs();
								writer.sb.Append(n);
								writer.sb.Append(':');
								writer.sb.Append(valuevcampPlayerListMapValue);
								writer.writeEnter();
							}
							
							writer.writeRightBrace();
						}
						else
						{
							writer.sb.Append("=null");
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
	
	///(重置默认值)
	public override void initDefault()
	{
		// An empty map stands in for no entries, so the write and dump methods find a non-null map
		// after initDefault.
		campPlayerListMap=new IntObjectMap<LongList>();
	}
	
	///<summary>
	///清空回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		leftCampScore=0;
		rightCampScore=0;
		// Release drops the map reference, so a map shared through a shallow copy keeps its
		// contents.
		campPlayerListMap=null;
	}
}
