/*
 * Keeps an int-keyed map of PigSavingPotData entries and gives it the BaseData lifecycle: binary
 * read and write, shallow and deep copy, equality and a text dump. The full binary form wraps the
 * map in a startWriteObj/endWriteObj frame, and the simple form writes the bare map. Both forms
 * write the entry count first and then one int key and one data value per entry. The matching
 * reader consumes exactly that sequence, so any change on one side must be mirrored on the other.
 * initDefault supplies an empty map and toRelease drops it to null.
 */
using ShineEngine;

/// <summary>
/// 存钱罐界面
/// </summary>
public class PigSavingPotPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13225;

	/// <summary>
	/// funcMap
	/// </summary>
	public IntObjectMap<PigSavingPotData> funcMap;

	public PigSavingPotPartData()
	{
		// Stores this type's id in the inherited _dataID field so the instance reports the dataID
		// constant.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "PigSavingPotPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The position returned here is passed back to endReadObj at the end, closing the frame
		// that toWriteBytesFull opened with startWriteObj.
		int _crisPos=stream.startReadObj();

		int len;
		IntObjectMap<PigSavingPotData> map;

		// An existing map is cleared and resized to the incoming count instead of being replaced,
		// so any other holder of the same map object sees the newly read contents.
		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PigSavingPotData>(len=stream.readLen());
		}

		map=funcMap;

		// The pre-decrement runs the body exactly len times: with len=3 it sees 2, 1 and 0, then
		// stops at -1. A count of 0 reads no entries.
		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PigSavingPotData vField;

			BaseData vFieldData=stream.readDataFullNotNull();

			if(vFieldData!=null)
			{
				// A value that is not already a PigSavingPotData is kept only if its runtime type
				// is a base type of PigSavingPotData, and otherwise throwTypeReadError is called.
				// A kept base-type value has its fields shallow-copied into a new
				// PigSavingPotData.
				if(vFieldData is PigSavingPotData)
				{
					vField=(PigSavingPotData)vFieldData;
				}
				else
				{
					vField=new PigSavingPotData();
					
					if(!vFieldData.GetType().IsAssignableFrom(typeof(PigSavingPotData)))
					{
						stream.throwTypeReadError(typeof(PigSavingPotData),vFieldData.GetType());
					}
					
					vField.shadowCopy(vFieldData);
				}
			}
			else
			{
				vField=null;
			}


			map.put(kField,vField);
		}

		stream.endReadObj(_crisPos);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _crisPos=stream.startWriteObj();

		if(funcMap!=null)
		{
			// The count is written even for an empty map, so the reader gets 0 and reads no pairs.
			stream.writeLen(funcMap.size());

			if(!funcMap.isEmpty())
			{
				// Keys equal to the free value mark unused slots in the raw key array. The loop
				// walks every slot from the last index down and skips those slots, so only live
				// entries are written.
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PigSavingPotData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PigSavingPotData v=values[i];

						// The key is written before the value check, so a null value still leaves
						// its key in the stream and only raises nullObjError.
						stream.writeInt(kI);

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

		stream.endWriteObj(_crisPos);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len;
		IntObjectMap<PigSavingPotData> map;

		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PigSavingPotData>(len=stream.readLen());
		}

		map=funcMap;

		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PigSavingPotData vField;
			// Unlike the full reader, the value is cast straight to PigSavingPotData, with no type
			// check and no base-type fallback.
			vField=(PigSavingPotData)stream.readDataSimpleNotNull();

			map.put(kField,vField);
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());

			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PigSavingPotData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PigSavingPotData v=values[i];

						stream.writeInt(kI);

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

	/// <summary>
	/// 浅拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PigSavingPotPartData)) //判断是否不为空
		{
			return;
		}
		
		PigSavingPotPartData mData=(PigSavingPotPartData)data;

		// This shares the same map object rather than copying it, so later puts or clears through
		// either instance show up in both.
		funcMap=mData.funcMap;
	}

	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PigSavingPotPartData)) //判断是否不为空
		{
			return;
		}
		
		PigSavingPotPartData mData=(PigSavingPotPartData)data;

		// If the source map is null, this map becomes null too and nullObjError is reported.
		if((mData.funcMap)!=null)
		{
			IntObjectMap<PigSavingPotData> tmpFunc3;
			if((funcMap)!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<PigSavingPotData>(mData.funcMap.size());
			}
			tmpFunc3=funcMap;

			if (!mData.funcMap.isEmpty())
			{
				int freeVal=mData.funcMap.getFreeValue();
				int[] table=mData.funcMap.getKeys();

				PigSavingPotData[] values=mData.funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PigSavingPotData v=values[i];

						int kT=kI;

						PigSavingPotData vT;
						
						if(v!=null)
						{
							// Each value is cloned so that the copy owns separate PigSavingPotData
							// objects. A null source value reports nullObjError and, if that
							// returns, stores null under the same key.
							vT=(PigSavingPotData)v.clone();
						}
						else
						{
							nullObjError("funcMapU");
						
							vT=null;

						}

						tmpFunc3.put(kT,vT);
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



	/// <summary>
	/// 数据是否相同
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so data must be a PigSavingPotPartData or the cast throws
		// InvalidCastException.
		PigSavingPotPartData mData=(PigSavingPotPartData)data;
		if((mData.funcMap)!=null)
		{
			if(funcMap==null)
				return false;

			// Sizes must match before the per-key loop, which looks each of this map's keys up in
			// the other map and compares the values with dataEquals. Two null maps compare equal.
			if(funcMap.size()!=mData.funcMap.size())
				return false;

			IntObjectMap<PigSavingPotData> tmp3 =mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();
				
				int[] table=funcMap.getKeys();

				PigSavingPotData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PigSavingPotData v=values[i];
						
						PigSavingPotData tV=((PigSavingPotData)tmp3.get(kI));

						if(tV!=null)
						{
							if(v==null)
								return false;

							if(!v.dataEquals(tV))
								return false;
						}
						else
						{
							if(v!=null)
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

	/// <summary>
	/// 转文本
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes a header such as funcMap:Map<int,PigSavingPotData>(2), then each entry as
		// key:value on its own tab-indented line inside braces. A null map prints =null after the
		// type name instead.
		writer.writeTabs();writer.sb.Append("funcMap");writer.sb.Append(':');writer.sb.Append("Map<int,PigSavingPotData>");if((funcMap)!=null){writer.sb.Append('(');writer.sb.Append((funcMap.size()));writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(funcMap!=null)
		{
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PigSavingPotData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						writer.writeTabs();
						
						writer.sb.Append(kI);
					
						writer.sb.Append(':');
						
						PigSavingPotData v=values[i];

						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PigSavingPotData=null");
						}

						writer.writeEnter();
					}
				}
			}
		}
		writer.writeRightBrace();}else{writer.sb.Append("=null");}writer.writeEnter();
	}


	public override void initDefault()
	{
		// A freshly constructed instance has a null funcMap until initDefault, a read or a deep
		// copy assigns one.
		funcMap=new IntObjectMap<PigSavingPotData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Only the reference is dropped here; the map and its values are not cleared or handed to
		// the pool.
		funcMap=null;
	}
}
