/*
 * Holds an int-keyed map of ActivityBattlePassData and carries it through the BaseData lifecycle:
 * binary read and write in full and simple forms, shallow and deep copy, equality, debug text,
 * default setup and pool release. Every writer emits a length followed by key/value pairs, and the
 * matching reader must consume them in that order, refilling an existing map in place. The full
 * form wraps its fields in start/end object markers and accepts values of a related type, while
 * the simple form casts each value directly.
 */
using ShineEngine;

public class ActivityBattlePassPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13213;
	/// <summary>
	/// 当前功能数据map
	/// </summary>
	public IntObjectMap<ActivityBattlePassData> funcDataMap;
	
	public ActivityBattlePassPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ActivityBattlePassPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The position from startReadObj goes back to endReadObj after the last field, so the two
		// calls must stay paired around everything this method reads.
		int _startPos=stream.startReadObj();
		
		int funcDataMap_len=stream.readLen();
		// A map that already exists is cleared and grown to the read count instead of being
		// replaced, so a reused instance keeps its storage.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMap_len);
		}
		else
		{
			funcDataMap=new IntObjectMap<ActivityBattlePassData>(funcDataMap_len);
		}
		
		IntObjectMap<ActivityBattlePassData> funcDataMap_inv=funcDataMap;
		
		// The counter only tracks how many pairs are left; pairs are still read in stream order,
		// so a length of 2 reads key, value, key, value.
		for(int funcDataMap_i=funcDataMap_len-1;funcDataMap_i>=0;--funcDataMap_i)
		{
			int funcDataMap_k=stream.readInt();
			ActivityBattlePassData funcDataMap_v;
			BaseData funcDataMap_vv=stream.readDataFullNotNull();
			if(funcDataMap_vv!=null)
			{
				// A value of another runtime type is accepted only when that type is a base of
				// ActivityBattlePassData; its fields are shadow-copied into a new
				// ActivityBattlePassData, and any other type is passed with the expected type to
				// throwTypeReadError.
				if(funcDataMap_vv is ActivityBattlePassData)
				{
					funcDataMap_v=(ActivityBattlePassData)funcDataMap_vv;
				}
				else
				{
					funcDataMap_v=new ActivityBattlePassData();
					
					if(!funcDataMap_vv.GetType().IsAssignableFrom(typeof(ActivityBattlePassData)))
					{
						stream.throwTypeReadError(typeof(ActivityBattlePassData),funcDataMap_vv.GetType());
					}
					
					funcDataMap_v.shadowCopy(funcDataMap_vv);
				}
			}
			else
			{
				funcDataMap_v=null;
			}
			
			funcDataMap_inv.put(funcDataMap_k,funcDataMap_v);
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// getFreeValue is the key that marks an unused slot in the backing arrays, so
				// skipping it writes only live entries. With keys 3 and 7 in slots 5 and 1, the
				// scan from the last slot writes length 2, then 3 and its value, then 7 and its
				// value.
				int funcDataMap_eV=funcDataMap.getFreeValue();
				int[] funcDataMap_ks=funcDataMap.getKeys();
				ActivityBattlePassData[] funcDataMap_vs=funcDataMap.getValues();
				for(int funcDataMap_i=funcDataMap_ks.Length-1;funcDataMap_i>=0;--funcDataMap_i)
				{
					if(funcDataMap_ks[funcDataMap_i]!=funcDataMap_eV)
					{
						int funcDataMap_k=funcDataMap_ks[funcDataMap_i];
						ActivityBattlePassData funcDataMap_v=funcDataMap_vs[funcDataMap_i];
						stream.writeInt(funcDataMap_k);
						if(funcDataMap_v!=null)
						{
							stream.writeDataFullNotNull(funcDataMap_v);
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
		
		stream.endWriteObj(_startPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same pair layout as the full form but with no object markers, and each value is cast
		// straight to ActivityBattlePassData with no related-type conversion.
		int funcDataMap_len=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMap_len);
		}
		else
		{
			funcDataMap=new IntObjectMap<ActivityBattlePassData>(funcDataMap_len);
		}
		
		IntObjectMap<ActivityBattlePassData> funcDataMap_inv=funcDataMap;
		
		for(int funcDataMap_i=funcDataMap_len-1;funcDataMap_i>=0;--funcDataMap_i)
		{
			int funcDataMap_k=stream.readInt();
			ActivityBattlePassData funcDataMap_v=(ActivityBattlePassData)stream.readDataSimpleNotNull();
			
			funcDataMap_inv.put(funcDataMap_k,funcDataMap_v);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_eV=funcDataMap.getFreeValue();
				int[] funcDataMap_ks=funcDataMap.getKeys();
				ActivityBattlePassData[] funcDataMap_vs=funcDataMap.getValues();
				for(int funcDataMap_i=funcDataMap_ks.Length-1;funcDataMap_i>=0;--funcDataMap_i)
				{
					if(funcDataMap_ks[funcDataMap_i]!=funcDataMap_eV)
					{
						int funcDataMap_k=funcDataMap_ks[funcDataMap_i];
						ActivityBattlePassData funcDataMap_v=funcDataMap_vs[funcDataMap_i];
						stream.writeInt(funcDataMap_k);
						if(funcDataMap_v!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMap_v);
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
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityBattlePassPartData))
			return;
		
		ActivityBattlePassPartData mData=(ActivityBattlePassPartData)data;
		
		// Only the reference is taken, so both objects share one map and a change made through
		// either is seen by the other.
		this.funcDataMap=mData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBattlePassPartData))
			return;
		
		ActivityBattlePassPartData mData=(ActivityBattlePassPartData)data;
		
		// Refills this object's own map with a clone of each source value, so the copy shares no
		// entries with mData; a null source map leaves this map null as well.
		if(mData.funcDataMap!=null)
		{
			if(this.funcDataMap!=null)
			{
				this.funcDataMap.clear();
				this.funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				this.funcDataMap=new IntObjectMap<ActivityBattlePassData>(mData.funcDataMap.size());
			}
			
			IntObjectMap<ActivityBattlePassData> funcDataMapT=this.funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMap_eV=mData.funcDataMap.getFreeValue();
				int[] funcDataMap_ks=mData.funcDataMap.getKeys();
				ActivityBattlePassData[] funcDataMap_vs=mData.funcDataMap.getValues();
				for(int funcDataMap_i=funcDataMap_ks.Length-1;funcDataMap_i>=0;--funcDataMap_i)
				{
					if(funcDataMap_ks[funcDataMap_i]!=funcDataMap_eV)
					{
						ActivityBattlePassData funcDataMap_v=funcDataMap_vs[funcDataMap_i];
						int funcDataMap_k;
						ActivityBattlePassData funcDataMap_v2;
						funcDataMap_k=funcDataMap_ks[funcDataMap_i];
						if(funcDataMap_v!=null)
						{
							funcDataMap_v2=(ActivityBattlePassData)funcDataMap_v.clone();
						}
						else
						{
							funcDataMap_v2=null;
							nullObjError("funcDataMapU");
						}
						funcDataMapT.put(funcDataMap_k,funcDataMap_v2);
					}
				}
			}
		}
		else
		{
			this.funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so callers must pass an ActivityBattlePassPartData. Sizes are
		// compared before any entry, then each of this map's keys is looked up in mData; for
		// example {1:a} and {1:b} are equal only when a.dataEquals(b) holds.
		ActivityBattlePassPartData mData=(ActivityBattlePassPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(this.funcDataMap==null)
				return false;
			
			if(this.funcDataMap.size()!=mData.funcDataMap.size())
			{
				return false;
			}
			
			IntObjectMap<ActivityBattlePassData> funcDataMapT=mData.funcDataMap;
			
			if(!this.funcDataMap.isEmpty())
			{
				int funcDataMap_eV=this.funcDataMap.getFreeValue();
				int[] funcDataMap_ks=this.funcDataMap.getKeys();
				ActivityBattlePassData[] funcDataMap_vs=this.funcDataMap.getValues();
				for(int funcDataMap_i=funcDataMap_ks.Length-1;funcDataMap_i>=0;--funcDataMap_i)
				{
					if(funcDataMap_ks[funcDataMap_i]!=funcDataMap_eV)
					{
						ActivityBattlePassData funcDataMap_v=funcDataMap_vs[funcDataMap_i];
						int funcDataMap_k=funcDataMap_ks[funcDataMap_i];
						ActivityBattlePassData funcDataMap_v3=funcDataMapT.get(funcDataMap_k);
						if(funcDataMap_v3!=null)
						{
							if(funcDataMap_v==null)
							{
								return false;
							}
							
							if(!funcDataMap_v.dataEquals(funcDataMap_v3))
							{
								return false;
							}
						}
						else if(funcDataMap_v!=null)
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
		// For two entries this prints funcDataMap:Map<int,ActivityBattlePassData>(2), then a
		// braced block with one tabbed key: line per entry; a null map prints =null after the type
		// text instead.
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ActivityBattlePassData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMap_eV=funcDataMap.getFreeValue();
				int[] funcDataMap_ks=funcDataMap.getKeys();
				ActivityBattlePassData[] funcDataMap_vs=funcDataMap.getValues();
				for(int funcDataMap_i=funcDataMap_ks.Length-1;funcDataMap_i>=0;--funcDataMap_i)
				{
					if(funcDataMap_ks[funcDataMap_i]!=funcDataMap_eV)
					{
						int funcDataMap_k=funcDataMap_ks[funcDataMap_i];
						ActivityBattlePassData funcDataMap_v=funcDataMap_vs[funcDataMap_i];
						writer.writeTabs();
						writer.sb.Append(funcDataMap_k);
						writer.sb.Append(':');
						if(funcDataMap_v!=null)
						{
							funcDataMap_v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ActivityBattlePassData=null");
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
		// An empty map lets the writers take their non-null branch and lets toCopy reuse it rather
		// than allocate a new one.
		this.funcDataMap=new IntObjectMap<ActivityBattlePassData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Release drops the reference without clearing the map, so a map shared through
		// toShadowCopy stays intact for its other holder.
		this.funcDataMap=null;
	}
}
