/*
 * Stores an int-keyed map of ContinuousLevelData and lets BaseData serialize, copy, compare, print
 * and pool it. Both byte formats write the map length followed by each key and value, and the full
 * format also wraps them in startWriteObj/endWriteObj. Every traversal reads the map's raw key and
 * value arrays and skips slots whose key equals the map's free value. Writing needs a non-null map
 * and non-null values, and initDefault supplies an empty map for that.
 */
using ShineEngine;

public class ContinuousLevelPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13236;
	
	/** f10101 */
	public IntObjectMap<ContinuousLevelData> funcMap;
	
	public ContinuousLevelPartData()
	{
		// Gives the instance the constant type ID 13236 through the inherited field.
		_dataID=dataID;
	}
	
	public override string getDataClassName(){return "ContinuousLevelPartData";}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Position returned here is passed to endReadObj once the map is read, bracketing the
		// full-format fields.
		int _startPos=stream.startReadObj();
		int funcMapLen=stream.readLen();
		
		// A pooled or reused object keeps its map, cleared and sized to the incoming count;
		// otherwise a new map is created with that capacity.
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<ContinuousLevelData>(funcMapLen);
		}
		
		IntObjectMap<ContinuousLevelData> funcMapT=funcMap;
		
		// Counts down from len-1 to 0 purely as a loop counter; a length of 0 leaves the map
		// empty.
		for(int funcMapI=funcMapLen-1;funcMapI>=0;--funcMapI)
		{
			int funcMapK;
			ContinuousLevelData funcMapV;
			
			funcMapK=stream.readInt();
			
			BaseData funcMapV2=stream.readDataFullNotNull();
			
			// Values of the exact type are stored directly; other types go through the
			// assignability check and a shallow copy into a new ContinuousLevelData.
			if(funcMapV2!=null)
			{
				if(funcMapV2 is ContinuousLevelData)
				{
					funcMapV=(ContinuousLevelData)funcMapV2;
				}
				else
				{
					funcMapV=new ContinuousLevelData();
					
					if(!funcMapV2.GetType().IsAssignableFrom(typeof(ContinuousLevelData)))
					{
						stream.throwTypeReadError(typeof(ContinuousLevelData),funcMapV2.GetType());
					}
					
					funcMapV.shadowCopy(funcMapV2);
				}
			}
			else
			{
				funcMapV=null;
			}
			
			funcMapT.put(funcMapK,funcMapV);
		}
		
		stream.endReadObj(_startPos);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		if(funcMap!=null)
		{
			// Length first, so the reader knows how many pairs follow; keys 5 and 9 write 2, then
			// 5 with its value and 9 with its value in slot order.
			stream.writeLen(funcMap.size());
			if(!funcMap.isEmpty())
			{
				int[] keyS=funcMap.getKeys();
				int funcMapFreeValue=funcMap.getFreeValue();
				ContinuousLevelData[] values=funcMap.getValues();
				// Iterates slots from the last index down; only slots whose key differs from the
				// free value are written.
				for(int funcMapI=keyS.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapK=keyS[funcMapI];
					if(funcMapK!=funcMapFreeValue)
					{
						ContinuousLevelData funcMapV=values[funcMapI];
						stream.writeInt(funcMapK);
						
						if(funcMapV!=null)
						{
							stream.writeDataFullNotNull(funcMapV); //直接写值
						}
						else
						{
							// The key was already written before the null check, so the stream
							// holds that key with no value after it.
							nullObjError("funcMapV");
						}
						
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same layout as the full reader but without the object bracket.
		int funcMapLen=stream.readLen();
		
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<ContinuousLevelData>(funcMapLen);
		}
		
		IntObjectMap<ContinuousLevelData> funcMapT=funcMap;
		
		for(int funcMapI=funcMapLen-1;funcMapI>=0;--funcMapI)
		{
			int funcMapK;
			ContinuousLevelData funcMapV;
			
			funcMapK=stream.readInt();
			// Cast straight to ContinuousLevelData; no type check or copy is done in the simple
			// format.
			funcMapV=(ContinuousLevelData)stream.readDataSimpleNotNull();
			
			funcMapT.put(funcMapK,funcMapV);
		}
		
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toReadBytesSimple: count, then each key and value.
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			if(!funcMap.isEmpty())
			{
				int[] keyS=funcMap.getKeys();
				int funcMapFreeValue=funcMap.getFreeValue();
				ContinuousLevelData[] values=funcMap.getValues();
				for(int funcMapI=keyS.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapK=keyS[funcMapI];
					if(funcMapK!=funcMapFreeValue)
					{
						ContinuousLevelData funcMapV=values[funcMapI];
						stream.writeInt(funcMapK);
						
						if(funcMapV!=null)
						{
							stream.writeDataSimpleNotNull(funcMapV); //直接写值
						}
						else
						{
							nullObjError("funcMapV");
						}
						
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
	}
	
	/** 复制(潜拷贝)(为了快) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ContinuousLevelPartData))
			return;
			
		ContinuousLevelPartData mData=(ContinuousLevelPartData)data;
		
		// The map reference is shared, so later changes through either object affect both.
		funcMap=mData.funcMap;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is ContinuousLevelPartData))
			return;
			
		ContinuousLevelPartData mData=(ContinuousLevelPartData)data;
		
		// The deep copy keeps this object's map when present, empties and resizes it, then inserts
		// a clone of each source value.
		if(mData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<ContinuousLevelData>(mData.funcMap.size());
			}
			
			IntObjectMap<ContinuousLevelData> funcMapT=funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int[] keyS=mData.funcMap.getKeys();
				int funcMapFreeValue=mData.funcMap.getFreeValue();
				ContinuousLevelData[] values=mData.funcMap.getValues();
				for(int funcMapI=keyS.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapK=keyS[funcMapI];
					
					if(funcMapK!=funcMapFreeValue)
					{
						ContinuousLevelData funcMapV=values[funcMapI];
						int funcMapU;
						
						funcMapU=funcMapK;
						
						ContinuousLevelData funcMapV2;
						
						if(funcMapV!=null)
						{
							// Cloning keeps the copy's values independent of the source's values.
							funcMapV2=(ContinuousLevelData)funcMapV.clone();
						}
						else
						{
							funcMapV2=null;
							nullObjError("funcMapU");
						}
						
						funcMapT.put(funcMapU,funcMapV2);
					}
				}
			}
			
		}
		else
		{
			// A null source map makes this map null and reports nullObjError.
			funcMap=null;
			nullObjError("funcMap");
		}
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		
		ContinuousLevelPartData mData=(ContinuousLevelPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
				return false;
			// Size is checked first so a one-way lookup of this map's keys in the other map
			// decides equality.
			if(funcMap.size()!=mData.funcMap.size())
				return false;
			IntObjectMap<ContinuousLevelData> funcMapT=mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int[] keyS=funcMap.getKeys();
				int funcMapFreeValue=funcMap.getFreeValue();
				ContinuousLevelData[] values=funcMap.getValues();
				for(int funcMapI=keyS.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapK=keyS[funcMapI];
					
					if(funcMapK!=funcMapFreeValue)
					{
						ContinuousLevelData funcMapV=values[funcMapI];
						// A missing key in the other map returns null, which matches only a null
						// value here.
						ContinuousLevelData funcMapV2=funcMapT.get(funcMapK);
						if(funcMapV2!=null)
						{
							if(funcMapV==null)
								return false;
						
							if(!(funcMapV.dataEquals(funcMapV2)))
								return false;
						}
						else
						{
							if(funcMapV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(this.funcMap!=null)
				return false;
		}
		
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		// Writes a header like "funcMap:Map<int,ContinuousLevelData>(2)", then a braced block of
		// "key:value" lines, or "=null" for a null map.
		writer.sb.Append("Map<int,ContinuousLevelData>");
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcMap.isEmpty())
			{
				int[] keyS=funcMap.getKeys();
				int funcMapFreeValue=funcMap.getFreeValue();
				ContinuousLevelData[] values=funcMap.getValues();
				for(int funcMapI=keyS.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapK=keyS[funcMapI];
					
					if(funcMapK!=funcMapFreeValue)
					{
						ContinuousLevelData funcMapV=values[funcMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcMapK);
						writer.sb.Append(':');
						if(funcMapV!=null)
						{
							funcMapV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ContinuousLevelData=null");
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
	
	/** 构造初始化 */
	public override void initDefault()
	{
		
		// An empty map lets a newly built object be written without triggering the null-map error.
		funcMap=new IntObjectMap<ContinuousLevelData>();
		
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// Clears the reference before the object goes back to the pool.
		funcMap=null;
	}
}
