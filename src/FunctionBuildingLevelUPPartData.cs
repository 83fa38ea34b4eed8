/*
 * Holds an int-keyed map of FunctionBuildingLevelUPOneData plus two boolean switches, and supplies
 * the BaseData hooks for byte reading and writing, copying, equality, text dumps and reset. In
 * both byte formats the map comes first as a count followed by key/value pairs, then
 * prosperityTransfer, then lteCompensate, so each reader must consume fields in exactly that
 * order. The full format wraps the fields in startWriteObj/endWriteObj (or
 * startReadObj/endReadObj) and writes values in their full form, while the simple format writes
 * them bare. toShadowCopy shares the map instance, and toCopy fills a separate map with cloned
 * values.
 */
using ShineEngine;

/** 功能建筑升级部分数据 */
public class FunctionBuildingLevelUPPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13161;
	
	/** 数据映射 */
	public IntObjectMap<FunctionBuildingLevelUPOneData> dataMap;
	
	/** 繁荣值结转开关 */
	public bool prosperityTransfer;
	
	/// <summary>
	/// Read and written directly after prosperityTransfer in both byte formats; toRelease resets it
	/// to false.
	/// </summary>
	public bool lteCompensate;
	
	public FunctionBuildingLevelUPPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FunctionBuildingLevelUPPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1;
		
		int _len;
		
		// This offset is handed to endReadObj only after the map and both booleans have been
		// consumed.
		_off1=stream.startReadObj();
		
		// The count comes before any pair; an existing map is cleared and grown to it, otherwise a
		// new map of that capacity is created, so entries from an earlier read do not survive.
		_len=stream.readLen();
		if(dataMap!=null)
		{
			dataMap.clear();
			dataMap.ensureCapacity(_len);
		}
		else
		{
			dataMap=new IntObjectMap<FunctionBuildingLevelUPOneData>(_len);
		}
		
		IntObjectMap<FunctionBuildingLevelUPOneData> dataMapT=dataMap;
		
		// Runs once per pair regardless of direction; a count of 3 reads keys and values for
		// _i1=2, 1 and 0.
		for(int _i1=_len-1;_i1>=0;--_i1)
		{
			int k1;
			FunctionBuildingLevelUPOneData v1;
			
			k1=stream.readInt();
			
			BaseData _arg;
			if((_arg=stream.readDataFullNotNull())!=null)
			{
				// A decoded object of a different type is used only if its runtime type is a base
				// of FunctionBuildingLevelUPOneData, in which case its fields are shadow-copied
				// into a new instance; any other type is reported through throwTypeReadError.
				if(_arg is FunctionBuildingLevelUPOneData)
				{
					v1=(FunctionBuildingLevelUPOneData)_arg;
				}
				else
				{
					v1=new FunctionBuildingLevelUPOneData();
					if(!((_arg.GetType()).IsAssignableFrom( typeof( FunctionBuildingLevelUPOneData))))
					{
						stream.throwTypeReadError(typeof(FunctionBuildingLevelUPOneData),_arg.GetType());
					}
					v1.shadowCopy(_arg);
				}
			}
			else
			{
				v1=null;
			}
			
			dataMapT.put(k1,v1);
		}
		
		// The booleans follow the map, so a change in field order must be made in both the reader
		// and writer of the same format.
		prosperityTransfer=stream.readBoolean();
		
		lteCompensate=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1;
		
		_off1=stream.startWriteObj();
		
		// For a null map, nullObjError is called and neither a length nor any entry is written
		// before the booleans.
		if(dataMap!=null)
		{
			stream.writeLen(dataMap.size());
			if(!dataMap.isEmpty())
			{
				int freeVal=dataMap.getFreeValue();
				int[] keysT=dataMap.getKeys();
				FunctionBuildingLevelUPOneData[] valuesT=dataMap.getValues();
				FunctionBuildingLevelUPOneData v1;
				// Scans the backing key array from the end and skips slots equal to the map's free
				// value, so only live entries are emitted and their count equals the size written
				// first.
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					if(keysT[i]!=freeVal)
					{
						v1=valuesT[i];
						stream.writeInt(keysT[i]);
						if(v1 != null)
						{
							stream.writeDataFullNotNull(v1);
						}
						else
						{
							nullObjError("dataMapV" );
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dataMap");
		}
		
		stream.writeBoolean(prosperityTransfer);
		
		stream.writeBoolean(lteCompensate);
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len;
		
		// Mirrors toWriteBytesSimple: count, pairs, then the two booleans, with no object offset
		// bracketing.
		_len=stream.readLen();
		if(dataMap!=null)
		{
			dataMap.clear();
			dataMap.ensureCapacity(_len);
		}
		else
		{
			dataMap=new IntObjectMap<FunctionBuildingLevelUPOneData>(_len);
		}
		
		IntObjectMap<FunctionBuildingLevelUPOneData> dataMapT=dataMap;
		
		for(int _i1=_len-1;_i1>=0;--_i1)
		{
			int k1;
			FunctionBuildingLevelUPOneData v1;
			
			k1=stream.readInt();
			
			// The value is cast directly; unlike the full reader, there is no base-type fallback.
			v1=(FunctionBuildingLevelUPOneData)stream.readDataSimpleNotNull();
			dataMapT.put(k1,v1);
		}
		
		prosperityTransfer=stream.readBoolean();
		
		lteCompensate=stream.readBoolean();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(dataMap!=null)
		{
			stream.writeLen(dataMap.size());
			if(!dataMap.isEmpty())
			{
				int freeVal=dataMap.getFreeValue();
				int[] keysT=dataMap.getKeys();
				FunctionBuildingLevelUPOneData[] valuesT=dataMap.getValues();
				FunctionBuildingLevelUPOneData v1;
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					if(keysT[i]!=freeVal)
					{
						v1=valuesT[i];
						stream.writeInt(keysT[i]);
						if(v1 != null)
						{
							stream.writeDataSimpleNotNull(v1);
						}
						else
						{
							nullObjError("dataMapV" );
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dataMap");
		}
		
		stream.writeBoolean(prosperityTransfer);
		
		stream.writeBoolean(lteCompensate);
	}
	
	/// <summary>
	/// Assigns the source's map reference, so both objects then read and modify the same dataMap
	/// entries.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FunctionBuildingLevelUPPartData))
			return;
		
		FunctionBuildingLevelUPPartData dataT=(FunctionBuildingLevelUPPartData)data;
		
		dataMap=dataT.dataMap;
		
		prosperityTransfer=dataT.prosperityTransfer;
		
		lteCompensate=dataT.lteCompensate;
	}
	
	/// <summary>
	/// Builds an independent map by cloning each source value into it; if the source map is null
	/// this map becomes null and nullObjError is called.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FunctionBuildingLevelUPPartData))
			return;
		
		FunctionBuildingLevelUPPartData dataT=(FunctionBuildingLevelUPPartData)data;
		
		if(dataT.dataMap!=null)
		{
			if(dataMap!=null)
			{
				dataMap.clear();
				dataMap.ensureCapacity(dataT.dataMap.size());
			}
			else
			{
				dataMap=new IntObjectMap<FunctionBuildingLevelUPOneData>(dataT.dataMap.size());
			}
			
			IntObjectMap<FunctionBuildingLevelUPOneData> dataMapT=dataMap;
			
			if(!dataT.dataMap.isEmpty())
			{
				int freeValT=dataT.dataMap.getFreeValue();
				int[] keysT=dataT.dataMap.getKeys();
				FunctionBuildingLevelUPOneData[] valuesT=dataT.dataMap.getValues();
				FunctionBuildingLevelUPOneData v1;
				for(int _i1=keysT.Length-1;_i1>=0;--_i1)
				{
					if(keysT[_i1]!=freeValT)
					{
						v1=valuesT[_i1];
						int k1=keysT[_i1];
						FunctionBuildingLevelUPOneData v2=v1!=null ? (FunctionBuildingLevelUPOneData)v1.clone() : null;
						if(v1==null)
							nullObjError("dataMapU");
						dataMapT.put(k1,v2);
					}
				}
			}
		}
		else
		{
			dataMap=null;
			nullObjError("dataMap");
		}
		
		// The booleans are copied even when the source map was null.
		prosperityTransfer=dataT.prosperityTransfer;
		
		lteCompensate=dataT.lteCompensate;
	}
	
	/// <summary>
	/// Casts without a type check, so the argument must be a FunctionBuildingLevelUPPartData. After
	/// the sizes match, each live key here is looked up in the other map; a null value on this side
	/// equals an absent key on the other side, and a non-null value is compared through dataEquals.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		FunctionBuildingLevelUPPartData dataT=(FunctionBuildingLevelUPPartData)data;
		
		if(dataT.dataMap!=null)
		{
			if(dataMap==null)
				return false;
			
			if(dataMap.size()!=dataT.dataMap.size())
				return false;
			
			IntObjectMap<FunctionBuildingLevelUPOneData> valueMap2=dataT.dataMap;
			
			if(!dataMap.isEmpty())
			{
				int freeValT=dataMap.getFreeValue();
				int[] keysT=dataMap.getKeys();
				FunctionBuildingLevelUPOneData[] valuesT=dataMap.getValues();
				
				FunctionBuildingLevelUPOneData v1;
				FunctionBuildingLevelUPOneData v2;
				
				for(int _i1=keysT.Length-1;_i1>=0;--_i1)
				{
					if(keysT[_i1]!=freeValT)
					{
						v1=valuesT[_i1];
						if((v2=valueMap2.get(keysT[_i1]))!=null)
						{
							if(v1==null)
								return false;
							
							if(!v1.dataEquals(v2))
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
			if(dataMap!=null)
				return false;
		}
		
		// Checked only after the whole map has matched; any mismatch in a switch makes the objects
		// unequal.
		if(prosperityTransfer!=dataT.prosperityTransfer)
			return false;
		
		if(lteCompensate!=dataT.lteCompensate)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Dumps dataMap as a header with its size, then tabbed key:value lines inside braces, or
	/// =null, followed by one line per boolean.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("dataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,FunctionBuildingLevelUPOneData>");
		if(dataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(dataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!dataMap.isEmpty())
			{
				int freeVal=dataMap.getFreeValue();
				int[] keys=dataMap.getKeys();
				FunctionBuildingLevelUPOneData[] values=dataMap.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					if(keys[i]!=freeVal)
					{
						FunctionBuildingLevelUPOneData v1=values[i];
						writer.writeTabs();
						writer.sb.Append(keys[i]);
						writer.sb.Append(':');
						if(v1 != null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("FunctionBuildingLevelUPOneData=null");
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
		writer.sb.Append("prosperityTransfer");
		writer.sb.Append(':');
		writer.sb.Append((prosperityTransfer));
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lteCompensate");
		writer.sb.Append(':');
		writer.sb.Append((lteCompensate));
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives only the map a fresh empty instance; both booleans keep their current values.
	/// </summary>
	public override void initDefault()
	{
		dataMap=new IntObjectMap<FunctionBuildingLevelUPOneData>();
	}
	
	/// <summary>
	/// Nulling the map means the next read takes the allocation branch rather than clearing a
	/// reused map.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		dataMap=null;
		prosperityTransfer=false;
		lteCompensate=false;
	}
}
