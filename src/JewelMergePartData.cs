/*
 * Holds a map from integer function ID to JewelMergeData and implements the BaseData hooks that
 * serialize, copy, compare, print, initialize and release it. Both byte formats write a length
 * followed by key/value pairs. The full format wraps them in a versioned object block and the
 * simple format does not. Reads refill the existing map, while copies either share the map or
 * clone each value.
 */
using System;
using ShineEngine;

/// <summary>
/// 珠宝融合玩法数据
/// </summary>
public class JewelMergePartData:BaseData
{
	/** id类型(全局唯一ID) */
	public const int dataID=13206;
	
	/** 功能ID:功能数据 */
	public IntObjectMap<JewelMergeData> funcDataMap;
	
	/// <summary>
	/// Stores the same number as the public dataID constant in the inherited _dataID.
	/// </summary>
	public JewelMergePartData()
	{
		_dataID=13206;
	}
	
	public override String getDataClassName()
	{
		return "JewelMergePartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _version_=stream.startReadObj();
		//funcDataMap
		{
			// The writer stores size(), so exactly len key/value pairs follow, and a zero length
			// leaves an empty map.
			int len=stream.readLen();
			
			// An existing map is cleared and grown instead of replaced, so any object still
			// holding this map reference sees the new contents.
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<JewelMergeData>(len);
			}
			
			IntObjectMap<JewelMergeData> map=funcDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int key=stream.readInt();
				JewelMergeData v;
				// A result that is not a JewelMergeData passes only if its runtime type is a base
				// of JewelMergeData, and its fields are then shadow-copied into a fresh
				// JewelMergeData; otherwise the stream raises a type read error.
				BaseData vv=stream.readDataFullNotNull();
				if(vv!=null)
				{
					if(vv is JewelMergeData)
					{
						v=(JewelMergeData)vv;
					}
					else
					{
						v=new JewelMergeData();
						
						if(!vv.GetType().IsAssignableFrom(typeof(JewelMergeData)))
						{
							stream.throwTypeReadError(typeof(JewelMergeData),vv.GetType());
						}
						
						v.shadowCopy(vv);
					}
				}
				else
				{
					v=null;
				}
				
				map.put(key,v);
			}
		}
		
		stream.endReadObj(_version_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _version_=stream.startWriteObj();
		//funcDataMap
		{
			if(funcDataMap!=null)
			{
				// The count is size() rather than keyV.Length, because the loop walks the raw key
				// array and skips slots that hold the map's free value, so the count matches the
				// pairs actually written.
				stream.writeLen(funcDataMap.size());
				
				if(!funcDataMap.isEmpty())
				{
					int freeVal=funcDataMap.getFreeValue();
					int[] keyV=this.funcDataMap.getKeys();
					JewelMergeData[] valueV=this.funcDataMap.getValues();
					for(int i=keyV.Length-1;i >= 0;--i)
					{
						int k=keyV[i];
						if(k!=freeVal)
						{
							JewelMergeData v=valueV[i];
							stream.writeInt(k);
							if(v!=null)
							{
								stream.writeDataFullNotNull(v);
							}
							else
							{
								nullObjError("funcDataMapV");
							}
						}
					}
				}
			}
			else
			{
				nullObjError("funcDataMap");
			}
		}
		
		stream.endWriteObj(_version_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		//funcDataMap
		{
			// Same layout as the full read without the version block, and each value is cast
			// straight to JewelMergeData with no type check.
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<JewelMergeData>(len);
			}
			
			IntObjectMap<JewelMergeData> map=funcDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int key=stream.readInt();
				JewelMergeData v=(JewelMergeData)stream.readDataSimpleNotNull();
				
				map.put(key,v);
			}
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//funcDataMap
		{
			if(funcDataMap!=null)
			{
				stream.writeLen(funcDataMap.size());
				
				if(!funcDataMap.isEmpty())
				{
					int freeVal=funcDataMap.getFreeValue();
					int[] keyV=this.funcDataMap.getKeys();
					JewelMergeData[] valueV=this.funcDataMap.getValues();
					for(int i=keyV.Length-1;i >= 0;--i)
					{
						int k=keyV[i];
						if(k!=freeVal)
						{
							JewelMergeData v=valueV[i];
							stream.writeInt(k);
							if(v!=null)
							{
								stream.writeDataSimpleNotNull(v);
							}
							else
							{
								nullObjError("funcDataMapV");
							}
						}
					}
				}
			}
			else
			{
				nullObjError("funcDataMap");
			}
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is JewelMergePartData))
			return;
		
		JewelMergePartData mData=(JewelMergePartData)data;
		
		// Shares the source's map reference, so later changes made through either object show up
		// in both.
		this.funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is JewelMergePartData))
			return;
		
		JewelMergePartData mData=(JewelMergePartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			// Deep copy: the map is cleared or created at the source size, then each occupied
			// source slot is put with a clone of its value.
			if(this.funcDataMap!=null)
			{
				this.funcDataMap.clear();
				this.funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				this.funcDataMap=new IntObjectMap<JewelMergeData>(mData.funcDataMap.size());
			}
			IntObjectMap<JewelMergeData> map=this.funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int freeVal=mData.funcDataMap.getFreeValue();
				int[] keyV=mData.funcDataMap.getKeys();
				JewelMergeData[] valueV=mData.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						JewelMergeData v=valueV[i];
						
						int k2=k;
						JewelMergeData v2;
						if(v!=null)
						{
							v2=(JewelMergeData)v.clone();
						}
						else
						{
							v2=null;
							nullObjError("funcDataMapU");
						}
						
						map.put(k2,v2);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this object with a null map too, and nullObjError reports
			// it.
			this.funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override Boolean toDataEquals(BaseData data)
	{
		// Casts without a type test, so the argument has to be a JewelMergePartData.
		JewelMergePartData mData=(JewelMergePartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			if(this.funcDataMap==null)
				return false;
			
			// Equal sizes plus an equal value in the other map for every key here make the maps
			// equal; two null maps are also equal, and a single null map is not.
			if(this.funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<JewelMergeData> map=mData.funcDataMap;
			
			if(!this.funcDataMap.isEmpty())
			{
				int freeVal=this.funcDataMap.getFreeValue();
				int[] keyV=this.funcDataMap.getKeys();
				JewelMergeData[] valueV=this.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						JewelMergeData v=valueV[i];
						
						JewelMergeData v2=map.get(k);
						
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(v2))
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
		else if(this.funcDataMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// With two entries this prints funcDataMap:Map<int,JewelMergeData>(2), then the braces
		// around one tabbed line per entry, written as the key, a colon and the value's own text.
		writer.sb.Append("Map<int,JewelMergeData>");
		
		if(this.funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!this.funcDataMap.isEmpty())
			{
				int freeVal=this.funcDataMap.getFreeValue();
				int[] keyV=this.funcDataMap.getKeys();
				JewelMergeData[] valueV=this.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						JewelMergeData v=valueV[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("JewelMergeData=null");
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
		// Starts with an empty map so the serializers do not report a null map.
		this.funcDataMap=new IntObjectMap<JewelMergeData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Drops the reference without clearing the map, so an object that shares it through
		// toShadowCopy keeps its entries.
		this.funcDataMap=null;
	}
}
