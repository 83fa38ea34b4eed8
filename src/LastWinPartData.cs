/*
 * Keeps a map from integer function ID to LastWinFunOneData and implements the BaseData hooks for
 * it: full and simple serialization, shadow and deep copy, equality, text dump, default init and
 * release. On the wire the map is a length followed by key and value pairs, and only the full
 * format adds a versioned object block. Reads reuse whatever map is already present, toShadowCopy
 * shares the map, and toCopy rebuilds it from clones.
 */
using System;
using ShineEngine;

/// <summary>
/// 最后获胜玩法数据
/// </summary>
public class LastWinPartData:BaseData
{
	/** id类型(全局唯一ID) */
	public const int dataID=13177;
	
	/** 功能ID:功能数据 */
	public IntObjectMap<LastWinFunOneData> funcDataMap;
	
	/// <summary>
	/// Copies the public dataID constant's value into the inherited _dataID.
	/// </summary>
	public LastWinPartData()
	{
		_dataID=13177;
	}
	
	public override String getDataClassName()
	{
		return "LastWinPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _version_=stream.startReadObj();
		//funcDataMap
		{
			// len is the number of pairs the writer emitted, which was the map's size(), so the
			// loop reads exactly that many.
			int len=stream.readLen();
			
			// Reusing the current map (cleared, capacity raised to len) keeps the same instance
			// for anyone else referencing it.
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<LastWinFunOneData>(len);
			}
			
			IntObjectMap<LastWinFunOneData> map=funcDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int key=stream.readInt();
				LastWinFunOneData v;
				// If the decoded object is not a LastWinFunOneData but its runtime type is a base
				// of it, the fields are shadow-copied into a new LastWinFunOneData; any other type
				// triggers throwTypeReadError.
				BaseData vv=stream.readDataFullNotNull();
				if(vv!=null)
				{
					if(vv is LastWinFunOneData)
					{
						v=(LastWinFunOneData)vv;
					}
					else
					{
						v=new LastWinFunOneData();
						
						if(!vv.GetType().IsAssignableFrom(typeof(LastWinFunOneData)))
						{
							stream.throwTypeReadError(typeof(LastWinFunOneData),vv.GetType());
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
				// Writes size() and then iterates the backing key array, skipping slots equal to
				// getFreeValue(). Only occupied entries produce pairs, so the written count and
				// the pair count agree.
				stream.writeLen(funcDataMap.size());
				
				if(!funcDataMap.isEmpty())
				{
					int freeVal=funcDataMap.getFreeValue();
					int[] keyV=this.funcDataMap.getKeys();
					LastWinFunOneData[] valueV=this.funcDataMap.getValues();
					for(int i=keyV.Length-1;i >= 0;--i)
					{
						int k=keyV[i];
						if(k!=freeVal)
						{
							LastWinFunOneData v=valueV[i];
							stream.writeInt(k);
							if(v!=null)
							{
								stream.writeDataFullNotNull(v);
							}
							else
							{
								// A null value is reported through nullObjError under the tag
								// funcDataMapV.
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
			// No version block in the simple format, and the value is cast directly to
			// LastWinFunOneData.
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<LastWinFunOneData>(len);
			}
			
			IntObjectMap<LastWinFunOneData> map=funcDataMap;
			for(int i=len-1;i>=0;--i)
			{
				int key=stream.readInt();
				LastWinFunOneData v=(LastWinFunOneData)stream.readDataSimpleNotNull();
				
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
					LastWinFunOneData[] valueV=this.funcDataMap.getValues();
					for(int i=keyV.Length-1;i >= 0;--i)
					{
						int k=keyV[i];
						if(k!=freeVal)
						{
							LastWinFunOneData v=valueV[i];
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
		if(!(data is LastWinPartData))
			return;
		
		LastWinPartData mData=(LastWinPartData)data;
		
		// After this both objects hold the same map instance, so an edit through one is seen by
		// the other.
		this.funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is LastWinPartData))
			return;
		
		LastWinPartData mData=(LastWinPartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			// The target map is emptied or allocated with the source's size before refilling, so
			// entries from earlier contents never survive.
			if(this.funcDataMap!=null)
			{
				this.funcDataMap.clear();
				this.funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				this.funcDataMap=new IntObjectMap<LastWinFunOneData>(mData.funcDataMap.size());
			}
			IntObjectMap<LastWinFunOneData> map=this.funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int freeVal=mData.funcDataMap.getFreeValue();
				int[] keyV=mData.funcDataMap.getKeys();
				LastWinFunOneData[] valueV=mData.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						LastWinFunOneData v=valueV[i];
						
						int k2=k;
						LastWinFunOneData v2;
						if(v!=null)
						{
							// Each value is cloned, so this object and the source share no value
							// instances afterwards.
							v2=(LastWinFunOneData)v.clone();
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
			// Mirrors a null source map by nulling this one, and nullObjError reports it.
			this.funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override Boolean toDataEquals(BaseData data)
	{
		// No type check before the cast, so only a LastWinPartData may be passed in.
		LastWinPartData mData=(LastWinPartData)data;
		
		//funcDataMap
		if(mData.funcDataMap!=null)
		{
			if(this.funcDataMap==null)
				return false;
			
			// With equal sizes, checking that each key here has an equal value in the other map is
			// enough to prove the two maps equal.
			if(this.funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<LastWinFunOneData> map=mData.funcDataMap;
			
			if(!this.funcDataMap.isEmpty())
			{
				int freeVal=this.funcDataMap.getFreeValue();
				int[] keyV=this.funcDataMap.getKeys();
				LastWinFunOneData[] valueV=this.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						LastWinFunOneData v=valueV[i];
						
						LastWinFunOneData v2=map.get(k);
						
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
		// A map with three entries starts as funcDataMap:Map<int,LastWinFunOneData>(3) and then
		// lists each entry inside braces as key:value, using LastWinFunOneData=null for a null
		// value.
		writer.sb.Append("Map<int,LastWinFunOneData>");
		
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
				LastWinFunOneData[] valueV=this.funcDataMap.getValues();
				
				for(int i=keyV.Length-1;i >= 0;--i)
				{
					int k=keyV[i];
					if(k!=freeVal)
					{
						LastWinFunOneData v=valueV[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("LastWinFunOneData=null");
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
		// An empty map by default lets the serializers run without the null-map error.
		this.funcDataMap=new IntObjectMap<LastWinFunOneData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped and the map itself is left intact, which matters when
		// toShadowCopy has shared it with another object.
		this.funcDataMap=null;
	}
}
