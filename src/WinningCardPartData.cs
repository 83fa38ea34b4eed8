/*
 * Keeps an int-keyed map of WinningCardData entries as BaseData. The full reader and writer wrap
 * the map in an object bracket and move items in full form, converting a base-typed item from the
 * stream into a WinningCardData; the simple pair drops the bracket and casts items directly.
 * Shallow copy shares the map, while deep copy rebuilds it with cloned items. Equality checks
 * null-ness and size, then each item through dataEquals. initDefault supplies an empty map and
 * toRelease sets it to null, so a released instance needs one of them, or a read, before a write
 * avoids nullObjError.
 */
using ShineEngine;

/// <summary>
/// 功能
/// </summary>
public class WinningCardPartData:BaseData
{
	/// <summary>
	/// Must match the value the constructor puts in _dataID.
	/// </summary>
	public const int dataID=13229;
	/// <summary>可投资功能Map</summary>
	public IntObjectMap<WinningCardData> funcMap;
	
	/** 构造 */
	public WinningCardPartData()
	{
		_dataID=13229;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "WinningCardPartData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is passed back to endReadObj after the map, matching
		// toWriteBytesFull.
		int _off1=stream.startReadObj();
		
		int len=stream.readLen();
		
		// An existing map is cleared and reused, so the instance identity survives a read.
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len);
		}
		else
		{
			funcMap=new IntObjectMap<WinningCardData>(len);
		}
		
		var map=funcMap;
		
		int k1;
		WinningCardData v1;
		
		for(int i=len-1;i>=0;--i)
		{
			k1=stream.readInt();
			
			// A read object that is not a WinningCardData is accepted only if its type is a base
			// type of WinningCardData. Its fields are then shallow-copied into a new
			// WinningCardData. Other types go to throwTypeReadError, and a null result is stored
			// as null.
			BaseData v1T=stream.readDataFullNotNull();
			
			if(v1T!=null)
			{
				if(!(v1T is WinningCardData))
				{
					BaseData v1N=new WinningCardData();
					if(!v1T.GetType().IsAssignableFrom(typeof(WinningCardData)))
					{
						stream.throwTypeReadError(typeof(WinningCardData),v1T.GetType());
					}
					v1N.shadowCopy(v1T);
					v1T=v1N;
				}
				v1=(WinningCardData)v1T;
			}
			else
			{
				v1=null;
			}
			map.put(k1,v1);
		}
		
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		if(funcMap!=null)
		{
			// The count written is size(), while entries are emitted only for keys other than
			// getFreeValue(), so the reader loops exactly size() times.
			stream.writeLen(funcMap.size());
			if(!funcMap.isEmpty())
			{
				int defV=funcMap.getFreeValue();
				int[] keys=funcMap.getKeys();
				WinningCardData[] values=funcMap.getValues();
				WinningCardData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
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
		stream.endWriteObj(_off1);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// No object bracket in the simple form; it pairs only with toWriteBytesSimple.
		int len=stream.readLen();
		
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len);
		}
		else
		{
			funcMap=new IntObjectMap<WinningCardData>(len);
		}
		
		var map=funcMap;
		
		int k1;
		WinningCardData v1;
		
		for(int i=len-1;i>=0;--i)
		{
			k1=stream.readInt();
			
			// A direct cast with no base-type conversion, unlike the full reader.
			v1=(WinningCardData)stream.readDataSimpleNotNull();
			
			map.put(k1,v1);
		}
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			if(!funcMap.isEmpty())
			{
				int defV=funcMap.getFreeValue();
				int[] keys=funcMap.getKeys();
				WinningCardData[] values=funcMap.getValues();
				WinningCardData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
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
	
	/** 复制(浅拷贝)(悬空引用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is WinningCardPartData))
			return;
		
		WinningCardPartData mData=(WinningCardPartData)data;
		
		// The map is shared by reference with the source.
		funcMap=mData.funcMap;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is WinningCardPartData))
			return;
		
		WinningCardPartData mData=(WinningCardPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<WinningCardData>(mData.funcMap.size());
			}
			IntObjectMap<WinningCardData> v1Map=funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int defV=mData.funcMap.getFreeValue();
				int[] keys=mData.funcMap.getKeys();
				WinningCardData[] values=mData.funcMap.getValues();
				WinningCardData v;
				int k;
				WinningCardData v1U;
				int k1;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						k1=k;
						
						if(v!=null)
						{
							// Each item is cloned, so the copy shares no WinningCardData instances
							// with the source.
							v1U=(WinningCardData)v.clone();
						}
						else
						{
							v1U=null;
							nullObjError("funcMapU");
						}
						v1Map.put(k1,v1U);
					}
				}
			}
		}
		else
		{
			funcMap=null;
			
			nullObjError("funcMap");
		}
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked; passing another BaseData subtype throws InvalidCastException.
		WinningCardPartData mData=(WinningCardPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
				return false;
			if(funcMap.size()!=mData.funcMap.size())
				return false;
			
			IntObjectMap<WinningCardData> v1Map=mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int defV=funcMap.getFreeValue();
				int[] keys=funcMap.getKeys();
				WinningCardData[] values=funcMap.getValues();
				WinningCardData v;
				WinningCardData v1;
				int k;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						v1=v1Map.get(k);
						
						if(v1!=null)
						{
							if(v==null)
								return false;
							// Items are compared by dataEquals, not by reference.
							if(!v.dataEquals(v1))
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
		else
		{
			if(funcMap!=null)
				return false;
		}
		return true;
	}
	
	/** 写数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		// Writes funcMap:Map<int,WinningCardData>(n), then each key with its item's own dump, or
		// =null for a null map.
		writer.sb.Append("Map<int,WinningCardData>");
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcMap.isEmpty())
			{
				int defV=funcMap.getFreeValue();
				int[] keys=funcMap.getKeys();
				WinningCardData[] values=funcMap.getValues();
				WinningCardData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("WinningCardData=null");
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
	
	/** 初始化初值 */
	public override void initDefault()
	{
		// An empty map lets the writers and the deep copy skip their null branches.
		funcMap=new IntObjectMap<WinningCardData>();
	}
	
	/** 回归默认 */
	protected override void toRelease(DataPool pool)
	{
		// Nulling the map means a write before initDefault or a read reports nullObjError.
		funcMap=null;
	}
}
