/*
 * Holds the per-function puzzle level records, an int-keyed map of TangramGameData, and moves them
 * between memory, two byte formats and a debug text form. Each write method has a matching read
 * that must consume the same fields in the same order: a length, then one int key and one nested
 * record per entry. shadowCopy shares the source map, while copy rebuilds it with cloned records.
 * dataEquals compares the map sizes, then the record under each key.
 */
using ShineEngine;

/// <summary>
/// 拼图玩法数据
 ///<br> </br> 
 ///生成工具:ShineTool
/// </summary>
public class TangramGamePartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13190;
	
	/// <summary>
	/// 拼图关卡(funcID为key)
	/// </summary>
	public IntObjectMap<TangramGameData> funcDataMap;
	
	public TangramGamePartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "TangramGamePartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_09_;
		
		// The full format brackets the body between startReadObj and endReadObj, handing the
		// returned offset back at the end, to mirror startWriteObj and endWriteObj in
		// toWriteBytesFull.
		_off_09_=stream.startReadObj();
		
		int funcDataMapSize=stream.readLen();
		// An existing map is cleared and reused, so other holders of this map instance see it
		// refilled rather than replaced.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapSize);
		}
		else
		{
			funcDataMap=new IntObjectMap<TangramGameData>(funcDataMapSize);
		}
		
		IntObjectMap<TangramGameData> funcDataMapT=this.funcDataMap;
		
		// Counts down from size-1 to 0, so exactly the written number of pairs is consumed; a
		// length of 3 reads three key and record pairs.
		for(int funcDataMapI=funcDataMapSize-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int k;
			TangramGameData v;
			
			k=stream.readInt();
			BaseData vT=stream.readDataFullNotNull();
			if(vT!=null)
			{
				// A record decoded as another type is kept only if that type is TangramGameData or
				// one of its bases; its fields are then shadow-copied into a new TangramGameData,
				// and otherwise throwTypeReadError is called.
				if(vT is TangramGameData)
				{
					v=(TangramGameData)vT;
				}
				else
				{
					v=new TangramGameData();
					if(!(vT.GetType().IsAssignableFrom(typeof(TangramGameData))))
					{
						stream.throwTypeReadError(typeof(TangramGameData),vT.GetType());
					}
					v.shadowCopy(vT);
				}
			}
			else
			{
				v=null;
			}
			
			funcDataMapT.put(k,v);
		}
		
		stream.endReadObj(_off_09_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_10_=stream.startWriteObj();
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// Keys equal to the map's free value mark unused slots and are skipped, so the
				// number of pairs written matches the size written above.
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				TangramGameData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int k=funcDataMapK[funcDataMapI];
					if(k!=funcDataMapF)
					{
						TangramGameData v=funcDataMapV[funcDataMapI];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// A null value still has its key written, but no record follows it;
							// nullObjError is reported instead.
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
		
		stream.endWriteObj(_off_10_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcDataMapSize=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapSize);
		}
		else
		{
			funcDataMap=new IntObjectMap<TangramGameData>(funcDataMapSize);
		}
		
		IntObjectMap<TangramGameData> funcDataMapT=this.funcDataMap;
		
		for(int funcDataMapI=funcDataMapSize-1;funcDataMapI >= 0;--funcDataMapI)
		{
			int k;
			TangramGameData v;
			
			k=stream.readInt();
			// The simple format has no type check: the record is cast directly, which raises
			// InvalidCastException if the stream yields a different type.
			v=(TangramGameData)stream.readDataSimpleNotNull();
			
			funcDataMapT.put(k,v);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				TangramGameData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int k=funcDataMapK[funcDataMapI];
					if(k!=funcDataMapF)
					{
						TangramGameData v=funcDataMapV[funcDataMapI];
						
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
	
	protected override void toShadowCopy(BaseData data)
	{
		// Any other data type is ignored without error.
		if(!(data is TangramGamePartData))
			return;
		
		TangramGamePartData mergeData=(TangramGamePartData)data;
		
		// Shares the source map instance, so later changes through either object show in both;
		// copy builds a separate map.
		funcDataMap=mergeData.funcDataMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is TangramGamePartData))
			return;
		
		TangramGamePartData mergeData=(TangramGamePartData)data;
		
		if(mergeData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mergeData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<TangramGameData>(mergeData.funcDataMap.size());
			}
			
			IntObjectMap<TangramGameData> funcDataMapT=this.funcDataMap;
			
			if(!mergeData.funcDataMap.isEmpty())
			{
				int funcDataMapF=mergeData.funcDataMap.getFreeValue();
				int[] funcDataMapK=mergeData.funcDataMap.getKeys();
				TangramGameData[] funcDataMapV=mergeData.funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int k=funcDataMapK[funcDataMapI];
					if(k!=funcDataMapF)
					{
						TangramGameData v=funcDataMapV[funcDataMapI];
						
						int funcDataMapK2=k;
						TangramGameData funcDataMapV2;
						if(v!=null)
						{
							// Each record is cloned so this object owns its own records; a null
							// source record is put as null after nullObjError.
							funcDataMapV2=(TangramGameData)v.clone();
						}
						else
						{
							funcDataMapV2=null;
							nullObjError("funcDataMapU");
						}
						
						funcDataMapT.put(funcDataMapK2,funcDataMapV2);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null too, then reports it.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check, so the caller must pass a TangramGamePartData.
		TangramGamePartData mData=(TangramGamePartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// Equal sizes let a one-way check suffice: every key here must map to an equal record
			// there. For {1:a,2:b} against {1:a,3:c} the sizes match, but key 2 finds null in the
			// other map while b is not null, so the result is false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			var funcDataMapR=mData.funcDataMap;
			
			if(!this.funcDataMap.isEmpty())
			{
				int funcDataMapF=this.funcDataMap.getFreeValue();
				int[] funcDataMapK=this.funcDataMap.getKeys();
				TangramGameData[] funcDataMapV=this.funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int k=funcDataMapK[funcDataMapI];
					if(k!=funcDataMapF)
					{
						TangramGameData v=funcDataMapV[funcDataMapI];
						TangramGameData v2=funcDataMapR.get(k);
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
		else
		{
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// Produces funcDataMap:Map<int,TangramGameData>(2) followed by a braced block with one
		// key:record line per entry, or =null after the type when the map is null.
		writer.sb.Append("Map<int,TangramGameData>");
		
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				TangramGameData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length - 1;funcDataMapI >= 0;--funcDataMapI)
				{
					int k=funcDataMapK[funcDataMapI];
					if(k!=funcDataMapF)
					{
						TangramGameData v=funcDataMapV[funcDataMapI];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("TangramGameData=null");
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
		// Starts with an empty map so that a fresh record passes the writers' null checks.
		funcDataMap=new IntObjectMap<TangramGameData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
