/*
 * Keeps an int-keyed map of PkData entries and supports the BaseData operations on it: full and
 * simple binary read and write, shallow and deep copy, value equality and text output. The binary
 * layout is a length followed by key/value pairs, and the full form additionally sits inside a
 * startWriteObj/endWriteObj frame. Readers reuse an existing map object when there is one.
 * initDefault creates an empty map and toRelease sets it to null.
 */
using ShineEngine;

/// <summary>
/// 以战养战界面上
/// </summary>
public class PkPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13234;

	/// <summary>
	/// funcMap
	/// </summary>
	public IntObjectMap<PkData> funcMap;

	public PkPartData()
	{
		// Stores this type's id in the inherited _dataID field.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "PkPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Saves the frame position so that endReadObj can close the object that toWriteBytesFull
		// framed.
		int _crisPos=stream.startReadObj();

		int len;
		IntObjectMap<PkData> map;

		// Reuses the current map by clearing it and reserving room for the incoming count, rather
		// than allocating a new one.
		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PkData>(len=stream.readLen());
		}

		map=funcMap;

		// The loop body runs once per entry: a count of 2 reads two key/value pairs, and a count
		// of 0 reads none.
		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PkData vField;

			BaseData vFieldData=stream.readDataFullNotNull();

			if(vFieldData!=null)
			{
				// A non-PkData value passes only when PkData derives from its runtime type; any
				// other type goes to throwTypeReadError. A passing value is shallow-copied into a
				// new PkData before being stored.
				if(vFieldData is PkData)
				{
					vField=(PkData)vFieldData;
				}
				else
				{
					vField=new PkData();
					
					if(!vFieldData.GetType().IsAssignableFrom(typeof(PkData)))
					{
						stream.throwTypeReadError(typeof(PkData),vFieldData.GetType());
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
			// The size goes first so the reader knows how many pairs follow. An empty map writes
			// just this 0.
			stream.writeLen(funcMap.size());

			if(!funcMap.isEmpty())
			{
				// Slots whose key equals the free value are empty and are skipped as the raw key
				// array is scanned from the end.
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PkData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PkData v=values[i];

						// The key is always written for a live slot, and the value is written only
						// when it is non-null; a null value raises nullObjError.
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
		IntObjectMap<PkData> map;

		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PkData>(len=stream.readLen());
		}

		map=funcMap;

		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PkData vField;
			// The simple path trusts the stream and casts the value directly, with no type check
			// or copy fallback.
			vField=(PkData)stream.readDataSimpleNotNull();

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

				PkData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PkData v=values[i];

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
		if(!(data is PkPartData)) //判断是否不为空
		{
			return;
		}
		
		PkPartData mData=(PkPartData)data;

		// Both instances end up holding one and the same map, so later changes through either are
		// seen by the other.
		funcMap=mData.funcMap;
	}

	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PkPartData)) //判断是否不为空
		{
			return;
		}
		
		PkPartData mData=(PkPartData)data;

		// A null source map leaves this map null as well and reports nullObjError.
		if((mData.funcMap)!=null)
		{
			IntObjectMap<PkData> tmpFunc3;
			if((funcMap)!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<PkData>(mData.funcMap.size());
			}
			tmpFunc3=funcMap;

			if (!mData.funcMap.isEmpty())
			{
				int freeVal=mData.funcMap.getFreeValue();
				int[] table=mData.funcMap.getKeys();

				PkData[] values=mData.funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PkData v=values[i];

						int kT=kI;

						PkData vT;
						
						if(v!=null)
						{
							// Each value is cloned, so that changes to the copy's entries do not
							// reach the source. A null entry reports nullObjError and, if that
							// returns, is stored as null.
							vT=(PkData)v.clone();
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
		// The cast is unchecked, so a non-PkPartData argument throws InvalidCastException.
		PkPartData mData=(PkPartData)data;
		if((mData.funcMap)!=null)
		{
			if(funcMap==null)
				return false;

			// The map sizes must agree before each key of this map is looked up in the other map
			// and the values are compared with dataEquals.
			if(funcMap.size()!=mData.funcMap.size())
				return false;

			IntObjectMap<PkData> tmp3 =mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();
				
				int[] table=funcMap.getKeys();

				PkData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PkData v=values[i];
						
						PkData tV=((PkData)tmp3.get(kI));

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
			// Here the other map is null, so the two are equal only if this map is null too.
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
		// Prints funcMap:Map<int,PkData>(n) followed by a braced block with one key:value line per
		// entry, or funcMap:Map<int,PkData>=null when the map is null.
		writer.writeTabs();writer.sb.Append("funcMap");writer.sb.Append(':');writer.sb.Append("Map<int,PkData>");if((funcMap)!=null){writer.sb.Append('(');writer.sb.Append((funcMap.size()));writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(funcMap!=null)
		{
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PkData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						writer.writeTabs();
						
						writer.sb.Append(kI);
					
						writer.sb.Append(':');
						
						PkData v=values[i];

						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PkData=null");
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
		// Gives a fresh instance an empty map, since the constructor leaves funcMap null.
		funcMap=new IntObjectMap<PkData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Only the reference is cleared; the entries are not released individually here.
		funcMap=null;
	}
}
