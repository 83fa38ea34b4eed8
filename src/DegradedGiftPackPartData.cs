/*
 * Holds one map, funcDataMap, from int keys to DegradedGiftPackData, and implements the BaseData
 * hooks for it: full and simple serialization, shallow and deep copy, equality, a text dump,
 * default setup and release. In both forms the map is encoded as a length followed by key/value
 * pairs, so each reader must keep the same layout as its writer. The map must be non-null before
 * writing, which initDefault ensures; toRelease clears it again.
 */
using ShineEngine;

public class DegradedGiftPackPartData:BaseData
{
	/** 数据id */
	public const int dataID=13197;

	/** 功能类型数据 */
	public IntObjectMap<DegradedGiftPackData> funcDataMap;

	/// <summary>
	/// Sets _dataID to 13197; toRelease leaves this value in place for pooled instances.
	/// </summary>
	public DegradedGiftPackPartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DegradedGiftPackPartData";
	}

	/// <summary>
	/// Reads the count, then refills funcDataMap in place (clear and ensureCapacity when it
	/// exists), so an instance sharing the map through toShadowCopy sees the new entries. A value
	/// that is not a DegradedGiftPackData is shadow-copied into a new one, after a value whose type
	/// is not a base of DegradedGiftPackData has been passed to throwTypeReadError.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int sstart=stream.startReadObj();

		int useLen=stream.readLen();

		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(useLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<DegradedGiftPackData>(useLen);
		}
		IntObjectMap<DegradedGiftPackData> funcDataMapT=funcDataMap;

		for(int i=useLen - 1;i >= 0;--i)
		{
			int k1=stream.readInt();
			BaseData vv = stream.readDataFullNotNull();
			DegradedGiftPackData v1;
			if(vv!=null)
			{
				if(vv is DegradedGiftPackData)
				{
					v1=(DegradedGiftPackData)vv;
				}
				else
				{
					v1=new DegradedGiftPackData();
					if(!vv.GetType().IsAssignableFrom(typeof(DegradedGiftPackData)))
					{
						stream.throwTypeReadError(typeof(DegradedGiftPackData),vv.GetType());
					}
					v1.shadowCopy(vv);
				}
			}
			else
			{
				v1=null;
			}
			funcDataMapT.put(k1,v1);
		}
//---------------------------------------

		stream.endReadObj(sstart);
	}

	/// <summary>
	/// Writes the entry count, then each occupied slot of the key array as a key followed by its
	/// full data, skipping keys equal to getFreeValue() because they mark empty slots. With 0
	/// entries, only the length is written; a null value goes to nullObjError after its key.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int sstart=stream.startWriteObj();

		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int freeValue=funcDataMap.getFreeValue();
				int[] keysT=funcDataMap.getKeys();
				DegradedGiftPackData[] valuesT=funcDataMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DegradedGiftPackData valueT=valuesT[i];
						stream.writeInt(keyT);
						if(valueT!=null)
						{
							stream.writeDataFullNotNull(valueT);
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
		//--------------

		stream.endWriteObj(sstart);
	}

	/// <summary>
	/// Unframed counterpart of toReadBytesFull; each value is cast directly, so a value of another
	/// type throws InvalidCastException.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int useLen=stream.readLen();

		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(useLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<DegradedGiftPackData>(useLen);
		}
		IntObjectMap<DegradedGiftPackData> funcDataMapT=funcDataMap;

		for(int i=useLen - 1;i >= 0;--i)
		{
			int k1=stream.readInt();
			DegradedGiftPackData v1=(DegradedGiftPackData)stream.readDataSimpleNotNull();
			funcDataMapT.put(k1,v1);
		}
		//------
	}

	/// <summary>
	/// Same layout as the full write but without the object frame, so it must stay in step with
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int freeValue=funcDataMap.getFreeValue();
				int[] keysT=funcDataMap.getKeys();
				DegradedGiftPackData[] valuesT=funcDataMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DegradedGiftPackData valueT=valuesT[i];
						stream.writeInt(keyT);
						if(valueT!=null)
						{
							stream.writeDataSimpleNotNull(valueT);
						}
						else
						{
							nullObjError("funcDataMapV");
						}
					}
				}
				// Nothing follows the enclosing if, so returning here has the same effect as
				// falling through.
				return;
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
	}

	/// <summary>
	/// Shares the source's map object rather than copying it, so later changes through either
	/// instance affect both; other data types are ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DegradedGiftPackPartData))
			return;

		DegradedGiftPackPartData mData=(DegradedGiftPackPartData)data;

		funcDataMap=mData.funcDataMap;
	}

	/// <summary>
	/// Deep copy: each non-null value is cloned into this map, which is reused or sized to the
	/// source's count. A null value is stored as null and passed to nullObjError. A null source map
	/// sets this map to null and goes to nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DegradedGiftPackPartData))
			return;

		DegradedGiftPackPartData mData=(DegradedGiftPackPartData)data;

		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<DegradedGiftPackData>(mData.funcDataMap.size());
			}
			IntObjectMap<DegradedGiftPackData> funcDataMapT=funcDataMap;

			if(!mData.funcDataMap.isEmpty())
			{
				int freeValue=mData.funcDataMap.getFreeValue();
				int[] keysT=mData.funcDataMap.getKeys();
				DegradedGiftPackData[] valuesT=mData.funcDataMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DegradedGiftPackData valueT=valuesT[i];
						int keyU=keyT;
						DegradedGiftPackData valueU;
						if(valueT!=null)
						{
							valueU=(DegradedGiftPackData)valueT.clone();
						}
						else
						{
							valueU=null;
							nullObjError("funcDataMapU");
						}
						funcDataMapT.put(keyU,valueU);
					}
				}
				return;
			}
		}
		else
		{
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}

	/// <summary>
	/// Equal when both maps are null, or when the sizes match and each key here has a value that
	/// dataEquals the other map's value under the same key. A null on one side only counts as a
	/// mismatch.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		DegradedGiftPackPartData mData=(DegradedGiftPackPartData)data;

		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null) return false;
			if(funcDataMap.size()!=mData.funcDataMap.size()) return false;
			IntObjectMap<DegradedGiftPackData> funcDataMapT=mData.funcDataMap;

			if(!funcDataMap.isEmpty())
			{
				int freeValue=funcDataMap.getFreeValue();
				int[] keysT=funcDataMap.getKeys();
				DegradedGiftPackData[] valuesT=funcDataMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DegradedGiftPackData valueT=valuesT[i];
						
						DegradedGiftPackData valueT2=funcDataMapT.get(keyT);
						
						if(valueT2!=null)
						{
							if(valueT==null)
								return false;
							
							if(!valueT.dataEquals(valueT2))
								return false;
						}
						else if(valueT!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(funcDataMap!=null)
		{
			return false;
		}
		//---------

		return true;
	}

	/// <summary>
	/// Prints funcDataMap:Map&lt;int,DegradedGiftPackData&gt;(n), then the entries one per line
	/// inside braces, or =null when the map is null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("funcDataMap"); writer.sb.Append(':'); writer.sb.Append("Map<int,DegradedGiftPackData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('('); writer.sb.Append(funcDataMap.size()); writer.sb.Append(')');  writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int freeValue=funcDataMap.getFreeValue();
				int[] keysT=funcDataMap.getKeys();
				DegradedGiftPackData[] valuesT=funcDataMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DegradedGiftPackData valueT=valuesT[i];
						writer.writeTabs();
						writer.sb.Append(keyT);
						writer.sb.Append(':');
						if(valueT!=null)
						{
							valueT.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DegradedGiftPackData=null");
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
		//------------
	}

	/// <summary>
	/// Creates an empty map so the write methods have something to serialize.
	/// </summary>
	public override void initDefault()
	{
		funcDataMap=new IntObjectMap<DegradedGiftPackData>();
	}

	/// <summary>
	/// Drops the map, so a released instance needs initDefault or a read before it can be written
	/// again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		funcDataMap=null;
	}
}
