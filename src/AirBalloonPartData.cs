/*
 * Holds a map from an int key to AirBalloonData records and implements the BaseData hooks for this
 * type: full and simple binary read/write, shallow and deep copy, value equality, text dump,
 * default setup and release. The read methods refill the map in place, reusing the existing
 * instance when there is one. The write and copy methods walk the map's raw key and value arrays
 * and skip slots whose key equals the map's free value. The full form wraps the entries in
 * startReadObj/endReadObj or startWriteObj/endWriteObj framing; the simple form writes bare
 * entries.
 */
using ShineEngine;

/// <summary>
/// 上升气球(functionDataMap:key:functionType)
/// </summary>
public class AirBalloonPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13199;
	
	/// <summary>
	/// 上升气球(key:functionType)
	/// </summary>
	public IntObjectMap<AirBalloonData> functionDataMap;
	
	/// <summary>
	/// 构造
	/// </summary>
	public AirBalloonPartData()
	{
		// Sets the base-class ID to the same value as the dataID constant, so the two must be kept
		// in step.
		_dataID=13199;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AirBalloonPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The version returned here must be handed back to endReadObj once the entries are read.
		int _version=stream.startReadObj();
		
		// The entry count comes first; with len=2 the loop below runs for i=1 and i=0 and reads
		// two key/value pairs.
		int len=stream.readLen();
		
		// An existing map is cleared and grown to len, so earlier entries never survive a read.
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(len);
		}
		else
		{
			functionDataMap=new IntObjectMap<AirBalloonData>(len);
		}
		
		IntObjectMap<AirBalloonData> functionDataMapT=functionDataMap;
		
		for(int i=len-1;i>=0;--i)
		{
			int k1;
			k1=stream.readInt();
			
			AirBalloonData v1;
			
			BaseData _v1=stream.readDataFullNotNull();
			// The stream may return an object of a base type. If so, a new AirBalloonData is
			// created and shadow-copied from it. A type error is raised if the object's type is
			// not a base of AirBalloonData.
			if(_v1!=null) { if(_v1 is AirBalloonData) { v1=(AirBalloonData)_v1; } else { v1=new AirBalloonData(); if(!_v1.GetType().IsAssignableFrom(typeof(AirBalloonData))) { stream.throwTypeReadError(typeof(AirBalloonData),_v1.GetType()); } v1.shadowCopy(_v1); } } else { v1=null; };
			
			functionDataMapT.put(k1,v1);
		}
		
		stream.endReadObj(_version);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _indexf=stream.startWriteObj();
		
		if(functionDataMap!=null)
		{
			// The count is written first. The loop below must emit exactly this many key/value
			// pairs, in key-then-value order, to match the read side.
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keys=functionDataMap.getKeys();
				AirBalloonData[] values=functionDataMap.getValues();
				AirBalloonData v;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					// Slots holding the free value are empty hash slots, not entries.
					if(keys[i]!=freeVal)
					{
						v=values[i];
						
						stream.writeInt(keys[i]);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("functionDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}
		
		stream.endWriteObj(_indexf);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=stream.readLen();
		
		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(len);
		}
		else
		{
			functionDataMap=new IntObjectMap<AirBalloonData>(len);
		}
		
		IntObjectMap<AirBalloonData> functionDataMapT=functionDataMap;
		
		for(int i=len-1;i>=0;--i)
		{
			int k1;
			k1=stream.readInt();
			
			AirBalloonData v1;
			// Unlike the full read, the result is cast directly, with no type check or conversion.
			v1=(AirBalloonData)stream.readDataSimpleNotNull();
			
			functionDataMapT.put(k1,v1);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keys=functionDataMap.getKeys();
				AirBalloonData[] values=functionDataMap.getValues();
				AirBalloonData v;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if(keys[i]!=freeVal)
					{
						v=values[i];
						
						stream.writeInt(keys[i]);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("functionDataMapV");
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
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AirBalloonPartData))
		return;
		
		AirBalloonPartData mData=(AirBalloonPartData)data;
		
		// Shares the same map instance, so changes made through either object show in both.
		functionDataMap=mData.functionDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is AirBalloonPartData))
		return;
		
		AirBalloonPartData mData=(AirBalloonPartData)data;
		
		// Makes a deep copy: each value is cloned into this object's own map.
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(mData.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<AirBalloonData>(mData.functionDataMap.size());
			}
			
			IntObjectMap<AirBalloonData> functionDataMapT=functionDataMap;
			
			if(!mData.functionDataMap.isEmpty())
			{
				int freeVal=mData.functionDataMap.getFreeValue();
				int[] keys=mData.functionDataMap.getKeys();
				AirBalloonData[] values=mData.functionDataMap.getValues();
				AirBalloonData v;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if(keys[i]!=freeVal)
					{
						v=values[i];
						
						int k=keys[i];
						
						AirBalloonData v2;
						
						if(v!=null)
						{
							v2=(AirBalloonData)v.clone();
						}
						else
						{
							v2=null;
							nullObjError("functionDataMapU");
						}
						
						functionDataMapT.put(k,v2);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well before the error is reported.
			functionDataMap=null;
			nullObjError("functionDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so the caller must pass an AirBalloonPartData.
		AirBalloonPartData mData=(AirBalloonPartData)data;
		
		if(mData.functionDataMap!=null)
		{
			if(functionDataMap==null)
			return false;
			
			// Sizes are compared first. The loop then only needs to look up this map's keys in the
			// other map.
			if(functionDataMap.size()!=mData.functionDataMap.size())
			{
				return false;
			}
			
			IntObjectMap<AirBalloonData> functionDataMapT=mData.functionDataMap;
			
			if(!functionDataMap.isEmpty())
			{
				int freeVal=functionDataMap.getFreeValue();
				int[] keys=functionDataMap.getKeys();
				AirBalloonData[] values=functionDataMap.getValues();
				AirBalloonData v;
				AirBalloonData v2;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if(keys[i]!=freeVal)
					{
						v=values[i];
						
						v2=functionDataMapT.get(keys[i]);
						
						// A value that is null on only one side makes the maps unequal. Two
						// non-null values are compared with dataEquals.
						if(v2!=null)
						{
							if(v==null)
							{
								return false;
							}
							else if(!v.dataEquals(v2))
							{
								return false;
							}
						}
						else
						{
							if(v!=null)
							{
								return false;
							}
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
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		// Produces text such as "functionDataMap:Map<int,AirBalloonData>(2)", followed by a braced
		// block with one "key:value" line per entry.
		writer.sb.Append("Map<int,AirBalloonData>");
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
				AirBalloonData[] values=functionDataMap.getValues();
				AirBalloonData v;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if(keys[i]!=freeVal)
					{
						v=values[i];
						
						writer.writeTabs();
						writer.sb.Append(keys[i]);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AirBalloonData=null");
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
	
	public override void initDefault()
	{
		// The default is an empty map rather than null, so the write methods do not reach
		// nullObjError.
		functionDataMap=new IntObjectMap<AirBalloonData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only drops the reference. The map and its values are not returned to the pool here.
		functionDataMap=null;
	}
}
