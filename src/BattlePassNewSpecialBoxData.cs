/*
 * Holds one box entry (an index, two flags and a map from item id to count) and moves it between
 * objects and byte streams. Each pair of read and write methods must handle fields in one order:
 * int, bool, bool, then a length followed by that many key/value int pairs. The copy, equality,
 * string and release overrides walk the map the same way, skipping backing-array slots whose key
 * equals the map's free value. Release drops the map, so initDefault, a read or a deep copy must
 * supply a new one.
 */
using ShineEngine;

public class BattlePassNewSpecialBoxData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID = 6420;

	/// <summary>
	/// 报名箱子索引（服务器计算目前服务器固定值为1不会增加）
	/// </summary>
	public int boxIndex;

	/// <summary>
	/// 可领取标记 后台初始化时按照进度数据里累计光之强标记
	/// </summary>
	public bool canGainFlag;

	/// <summary>
	/// 领取标记
	/// </summary>
	public bool gainFlag;

	/// <summary>
	/// 物品数据列表key:物品id value:数量
	/// </summary>
	public IntIntMap itemDataMap;
	public BattlePassNewSpecialBoxData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BattlePassNewSpecialBoxData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The start position returned here is handed to endReadObj, so the full format brackets
		// this object's fields; only data written by toWriteBytesFull should be read here.
		int _startPos=stream.startReadObj();

		boxIndex=stream.readInt();
		
		
		canGainFlag=stream.readBoolean();
		
		
		gainFlag=stream.readBoolean();
		

		// The map's length comes first and decides how many key/value pairs follow. An existing
		// map is cleared and reused rather than reallocated, so repeated reads into one object
		// keep its storage.
		int len899=stream.readLen();
		
		if(itemDataMap!=null)
		{
			itemDataMap.clear();
			itemDataMap.ensureCapacity(len899);
		}
		else
		{
			itemDataMap=new IntIntMap(len899);
		}
		
		IntIntMap itemDataMap900=itemDataMap;
		
		// The loop counts down only to run len899 times; entries are put in the order they appear
		// in the stream.
		for(int i899=len899-1;i899>=0;--i899)
		{
			int k900=stream.readInt();
			
			int v900=stream.readInt();
			
			itemDataMap900.put(k900,v900);
		}
		
		stream.endReadObj(_startPos);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();

		stream.writeInt(boxIndex);
		
		
		stream.writeBoolean(canGainFlag);
		
		
		stream.writeBoolean(gainFlag);
		
		if(itemDataMap!=null)
		{
			// The loop below emits one key/value pair per slot whose key is not the free value,
			// and the reader expects exactly as many pairs as this length. For {5:2, 9:1} the
			// stream gets 2, then 5,2 and 9,1 in backing-array order.
			stream.writeLen(itemDataMap.size());
			
			if(!itemDataMap.isEmpty())
			{
				// The keys and values arrays run in parallel, so index i901 pairs a key with its
				// value; slots holding the free value are empty and are skipped.
				int _freeVal900=itemDataMap.getFreeValue();
				int[] _keys900=itemDataMap.getKeys();
				int[] _values900=itemDataMap.getValues();
				
				for(int i901=_keys900.Length - 1;i901 >= 0;--i901)
				{
					int k900=_keys900[i901];
					
					if(k900!=_freeVal900)
					{
						int v900=_values900[i901];
						
						stream.writeInt(k900);
						
						stream.writeInt(v900);
					}
				}
			}
		}
		else
		{
			nullObjError("itemDataMap");
		}
		
		stream.endWriteObj(_startPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toWriteBytesSimple but with no object bracket, so this must only
		// read data written by the simple writer.
		boxIndex=stream.readInt();
		
		
		canGainFlag=stream.readBoolean();
		
		
		gainFlag=stream.readBoolean();
		

		int len899=stream.readLen();
		
		if(itemDataMap!=null)
		{
			itemDataMap.clear();
			itemDataMap.ensureCapacity(len899);
		}
		else
		{
			itemDataMap=new IntIntMap(len899);
		}
		
		IntIntMap itemDataMap900=itemDataMap;
		
		for(int i899=len899-1;i899>=0;--i899)
		{
			int k900=stream.readInt();
			
			int v900=stream.readInt();
			
			itemDataMap900.put(k900,v900);
		}
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(boxIndex);
		
		
		stream.writeBoolean(canGainFlag);
		
		
		stream.writeBoolean(gainFlag);
		
		if(itemDataMap!=null)
		{
			stream.writeLen(itemDataMap.size());
			
			if(!itemDataMap.isEmpty())
			{
				int _freeVal900=itemDataMap.getFreeValue();
				int[] _keys900=itemDataMap.getKeys();
				int[] _values900=itemDataMap.getValues();
				
				for(int i901=_keys900.Length - 1;i901 >= 0;--i901)
				{
					int k900=_keys900[i901];
					
					if(k900!=_freeVal900)
					{
						int v900=_values900[i901];
						
						stream.writeInt(k900);
						
						stream.writeInt(v900);
					}
				}
			}
		}
		else
		{
			nullObjError("itemDataMap");
		}
	}

	/** 复制(潜拷贝)(会被修改的部分new新的) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassNewSpecialBoxData))
			return;
		
		BattlePassNewSpecialBoxData mData=(BattlePassNewSpecialBoxData)data;
		
		boxIndex=mData.boxIndex;
		
		canGainFlag=mData.canGainFlag;
		
		gainFlag=mData.gainFlag;
		
		// Assigns the reference, so this object and the source share one map and edits through
		// either show in both. The scalar fields are copied by value.
		this.itemDataMap=mData.itemDataMap;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassNewSpecialBoxData))
			return;
		
		BattlePassNewSpecialBoxData mData=(BattlePassNewSpecialBoxData)data;
		
		boxIndex=mData.boxIndex;
		
		canGainFlag=mData.canGainFlag;
		
		gainFlag=mData.gainFlag;
		
		// Builds a separate map: an existing one is cleared and refilled, otherwise a new one is
		// sized to the source, so no storage is shared with mData.
		if(mData.itemDataMap!=null)
		{
			if(itemDataMap!=null)
			{
				itemDataMap.clear();
				itemDataMap.ensureCapacity(mData.itemDataMap.size());
			}
			else
			{
				itemDataMap=new IntIntMap(mData.itemDataMap.size());
			}
			
			IntIntMap itemDataMapT=itemDataMap;
			
			if(!mData.itemDataMap.isEmpty())
			{
				int _freeVal902=mData.itemDataMap.getFreeValue();
				int[] _keys902=mData.itemDataMap.getKeys();
				int[] _values902=mData.itemDataMap.getValues();
				
				for(int i903=_keys902.Length - 1;i903 >= 0;--i903)
				{
					int k902=_keys902[i903];
					
					if(k902!=_freeVal902)
					{
						int v902=_values902[i903];
						
						int kT=k902;
						
						int vT=v902;
						
						itemDataMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well before nullObjError is called.
			this.itemDataMap=null;
			nullObjError("itemDataMap");
		}
	}

	/** 是否数据相等(参考用) */
	protected override bool toDataEquals(BaseData data)
	{
		BattlePassNewSpecialBoxData mData=(BattlePassNewSpecialBoxData)data;
		
		if(boxIndex!=mData.boxIndex)
			return false;
		
		if(canGainFlag!=mData.canGainFlag)
			return false;
		
		if(gainFlag!=mData.gainFlag)
			return false;
		
		// Two null maps count as equal, and a null on only one side does not. Sizes are compared
		// first, so the loop only needs to look up this map's keys in the other.
		if(mData.itemDataMap!=null)
		{
			if(itemDataMap==null)
				return false;
			
			if(itemDataMap.size()!=mData.itemDataMap.size())
				return false;
			
			IntIntMap itemDataMapT=mData.itemDataMap;
			
			if(!itemDataMap.isEmpty())
			{
				int _freeVal903=itemDataMap.getFreeValue();
				int[] _keys903=itemDataMap.getKeys();
				int[] _values903=itemDataMap.getValues();
				
				for(int i904=_keys903.Length - 1;i904 >= 0;--i904)
				{
					int k903=_keys903[i904];
					
					if(k903!=_freeVal903)
					{
						int v903=_values903[i904];
						
						int v904T=itemDataMapT.get(k903);
						
						// contains is checked as well as the value, because get on a missing key
						// still returns some int, which could equal v903.
						if(v903!=v904T || !itemDataMapT.contains(k903))
							return false;
					}
				}
			}
		}
		else if(itemDataMap!=null)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("boxIndex");
		writer.sb.Append(':');
		writer.sb.Append(boxIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("canGainFlag");
		writer.sb.Append(':');
		writer.sb.Append(canGainFlag);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gainFlag");
		writer.sb.Append(':');
		writer.sb.Append(gainFlag);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("itemDataMap");
		writer.sb.Append(':');
		// Produces a header such as itemDataMap:Map<int,int>(2) followed by one key:value line per
		// entry inside braces, or =null when the map is missing.
		writer.sb.Append("Map<int,int>");
		
		if(itemDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(itemDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!itemDataMap.isEmpty())
			{
				int _freeVal905=itemDataMap.getFreeValue();
				int[] _keys905=itemDataMap.getKeys();
				int[] _values905=itemDataMap.getValues();
				
				for(int i906=_keys905.Length - 1;i906 >= 0;--i906)
				{
					int k905=_keys905[i906];
					
					if(k905!=_freeVal905)
					{
						int v905=_values905[i906];
						
						writer.writeTabs();
						writer.sb.Append(k905);
						
						writer.sb.Append(':');
						writer.sb.Append(v905);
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

	public override void initDefault()
	{

		// Gives a new object an empty map, so a write before any read takes the non-null branch.
		itemDataMap=new IntIntMap();
	}

	/** 回收 */
	protected override void toRelease(DataPool pool)
	{

		// Resets the fields so the object can be reused; the map is dropped rather than cleared.
		boxIndex=0;
		canGainFlag=false;
		gainFlag=false;
		itemDataMap=null;
	}
}
