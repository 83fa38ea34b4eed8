/*
 * Holds a lucky value and an int-keyed map of FruitSlotOneData, and supplies the BaseData hooks
 * for byte reading and writing, copying, equality, text dumps and reset. Both byte formats put
 * luckyValue first, then the entry count, then key/value pairs, so each reader must take fields in
 * exactly the order its writer emits them. The full format brackets the fields with
 * startWriteObj/endWriteObj (or the read pair) and uses the full value form, while the simple
 * format does neither. Shadow copy shares the map object, whereas toCopy builds a separate map of
 * cloned values.
 */
using ShineEngine;

/** 水果机部分数据 */
public class FruitSlotsPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13154;
	
	/** 功能数据表 */
	public IntObjectMap<FruitSlotOneData> functionDataMap;
	
	/// <summary>
	/// Plain int carried through both byte formats, both copies and the equality check; toRelease
	/// sets it back to 0.
	/// </summary>
	public int luckyValue;
	
	public FruitSlotsPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FruitSlotsPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1;
		
		int _len;
		
		// The offset returned here is passed to endReadObj only after every field has been read.
		_off1=stream.startReadObj();
		
		luckyValue=stream.readInt();
		
		// An existing map is cleared and grown to the incoming count, otherwise one is allocated
		// at that size; either way earlier entries are gone before the pairs are read.
		_len=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len);
		}
		else
		{
			functionDataMap=new IntObjectMap<FruitSlotOneData>(_len);
		}
		
		IntObjectMap<FruitSlotOneData> functionDataMapT=functionDataMap;
		
		// Counts down only to read exactly _len pairs: for a written length of 2 the body runs
		// with _i1=1 and then _i1=0.
		for(int _i1=_len-1;_i1>=0;--_i1)
		{
			int k1;
			FruitSlotOneData v1;
			
			k1=stream.readInt();
			
			BaseData _arg;
			if((_arg=stream.readDataFullNotNull())!=null)
			{
				// An object of another type is accepted only when its runtime type is a base of
				// FruitSlotOneData; its fields are then shadow-copied into a fresh
				// FruitSlotOneData, and any other type goes to the stream's type-read error.
				if(_arg is FruitSlotOneData)
				{
					v1=(FruitSlotOneData)_arg;
				}
				else
				{
					v1=new FruitSlotOneData();
					if(!((_arg.GetType()).IsAssignableFrom( typeof( FruitSlotOneData))))
					{
						stream.throwTypeReadError(typeof(FruitSlotOneData),_arg.GetType());
					}
					v1.shadowCopy(_arg);
				}
			}
			else
			{
				v1=null;
			}
			
			functionDataMapT.put(k1,v1);
		}
		
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1;
		
		_off1=stream.startWriteObj();
		
		stream.writeInt(luckyValue);
		
		// With a null map, no length or entries are written and nullObjError is called instead.
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keysT=functionDataMap.getKeys();
				FruitSlotOneData[] valuesT=functionDataMap.getValues();
				FruitSlotOneData v1;
				// Walks the map's backing key array from the end and treats any slot holding the
				// free value as empty, so only live entries are written and their number matches
				// the size written above.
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
							nullObjError("functionDataMapV" );
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toWriteBytesSimple, without the object offset bracketing that the
		// full reader uses.
		int _len;
		
		luckyValue=stream.readInt();
		
		_len=stream.readLen();
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len);
		}
		else
		{
			functionDataMap=new IntObjectMap<FruitSlotOneData>(_len);
		}
		
		IntObjectMap<FruitSlotOneData> functionDataMapT=functionDataMap;
		
		for(int _i1=_len-1;_i1>=0;--_i1)
		{
			int k1;
			FruitSlotOneData v1;
			
			k1=stream.readInt();
			
			// Casts the value directly, without the base-type fallback that the full reader has.
			v1=(FruitSlotOneData)stream.readDataSimpleNotNull();
			functionDataMapT.put(k1,v1);
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(luckyValue);
		
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keysT=functionDataMap.getKeys();
				FruitSlotOneData[] valuesT=functionDataMap.getValues();
				FruitSlotOneData v1;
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
							nullObjError("functionDataMapV" );
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}
	}
	
	/// <summary>
	/// Copies references only: afterwards both objects share one functionDataMap instance, so entry
	/// changes made through either one show in the other.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FruitSlotsPartData))
			return;
		
		FruitSlotsPartData dataT=(FruitSlotsPartData)data;
		
		luckyValue=dataT.luckyValue;
		
		functionDataMap=dataT.functionDataMap;
	}
	
	/// <summary>
	/// Unlike toShadowCopy, this fills this object's own map with clone() of each source value, so
	/// the two maps can later change independently; a null source map leaves this map null.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FruitSlotsPartData))
			return;
		
		FruitSlotsPartData dataT=(FruitSlotsPartData)data;
		
		luckyValue=dataT.luckyValue;
		
		if(dataT.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(dataT.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<FruitSlotOneData>(dataT.functionDataMap.size());
			}
			
			IntObjectMap<FruitSlotOneData> functionDataMapT=functionDataMap;
			
			if(!dataT.functionDataMap.isEmpty())
			{
				int freeValT=dataT.functionDataMap.getFreeValue();
				int[] keysT=dataT.functionDataMap.getKeys();
				FruitSlotOneData[] valuesT=dataT.functionDataMap.getValues();
				FruitSlotOneData v1;
				for(int _i1=keysT.Length-1;_i1>=0;--_i1)
				{
					if(keysT[_i1]!=freeValT)
					{
						v1=valuesT[_i1];
						int k1=keysT[_i1];
						FruitSlotOneData v2=v1!=null ? (FruitSlotOneData)v1.clone() : null;
						if(v1==null)
							nullObjError("functionDataMapU");
						functionDataMapT.put(k1,v2);
					}
				}
			}
		}
		else
		{
			functionDataMap=null;
			nullObjError("functionDataMap");
		}
	}
	
	/// <summary>
	/// The cast assumes a FruitSlotsPartData is passed. Sizes are compared first, so checking each
	/// live key of this map against the other map's get is enough to catch differing key sets; a
	/// key held here with a null value counts as equal to a missing key there.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		FruitSlotsPartData dataT=(FruitSlotsPartData)data;
		
		if(luckyValue!=dataT.luckyValue)
			return false;
		
		if(dataT.functionDataMap!=null)
		{
			if(functionDataMap==null)
				return false;
			
			if(functionDataMap.size()!=dataT.functionDataMap.size())
				return false;
			
			IntObjectMap<FruitSlotOneData> valueMap2=dataT.functionDataMap;
			
			if(!functionDataMap.isEmpty())
			{
				int freeValT=functionDataMap.getFreeValue();
				int[] keysT=functionDataMap.getKeys();
				FruitSlotOneData[] valuesT=functionDataMap.getValues();
				
				FruitSlotOneData v1;
				FruitSlotOneData v2;
				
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
			if(functionDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Writes luckyValue on one line, then a map header with the size in parentheses and, inside
	/// braces, one tabbed key:value line per live slot, or =null for a missing map.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("luckyValue");
		writer.sb.Append(':');
		writer.sb.Append(luckyValue);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,FruitSlotOneData>");
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keys=functionDataMap.getKeys();
				FruitSlotOneData[] values=functionDataMap.getValues();
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					if(keys[i]!=freeVal)
					{
						FruitSlotOneData v1=values[i];
						writer.writeTabs();
						writer.sb.Append(keys[i]);
						writer.sb.Append(':');
						if(v1 != null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("FruitSlotOneData=null");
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
	/// Only replaces the map with a new empty one; luckyValue is left as it is.
	/// </summary>
	public override void initDefault()
	{
		functionDataMap=new IntObjectMap<FruitSlotOneData>();
	}
	
	/// <summary>
	/// Because the map becomes null, a later read allocates a fresh map instead of clearing an old
	/// one.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		luckyValue=0;
		functionDataMap=null;
	}
}
