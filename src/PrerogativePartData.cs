/*
 * Keeps an int-keyed map of PrerogativeOneData entries and supports binary serialization, copying,
 * comparison and text output for it through the BaseData overrides. Writers emit the entry count
 * and then each live slot as an int key plus its data value, and the full variant brackets this
 * with startWriteObj/endWriteObj. Readers mirror that layout and refill an existing map in place.
 * Deep copy clones every value, while shallow copy shares the map object itself.
 */
using ShineEngine;

/// <summary>
/// 特惠界面
/// </summary>
public class PrerogativePartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13209;

	/// <summary>
	/// funcMap
	/// </summary>
	public IntObjectMap<PrerogativeOneData> funcMap;

	public PrerogativePartData()
	{
		// Stores this type's id in the inherited _dataID field.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "PrerogativePartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The position returned by startReadObj must be passed unchanged to endReadObj after all
		// the entries are read.
		int _crisPos=stream.startReadObj();

		int len;
		IntObjectMap<PrerogativeOneData> map;

		// Clearing and reusing the map keeps the same object identity for any other holders.
		// ensureCapacity sizes it for the count about to be read.
		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PrerogativeOneData>(len=stream.readLen());
		}

		map=funcMap;

		// The pre-decrement loop runs len times: len=1 runs once with len 0 inside and exits at
		// -1.
		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PrerogativeOneData vField;

			BaseData vFieldData=stream.readDataFullNotNull();

			if(vFieldData!=null)
			{
				// A value of another type is converted only if that type is a base type of
				// PrerogativeOneData. Otherwise throwTypeReadError is called, and when the
				// base-type case applies, the value is shallow-copied into a new
				// PrerogativeOneData.
				if(vFieldData is PrerogativeOneData)
				{
					vField=(PrerogativeOneData)vFieldData;
				}
				else
				{
					vField=new PrerogativeOneData();
					
					if(!vFieldData.GetType().IsAssignableFrom(typeof(PrerogativeOneData)))
					{
						stream.throwTypeReadError(typeof(PrerogativeOneData),vFieldData.GetType());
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
			// The count precedes the entries, matching the readLen call in the readers.
			stream.writeLen(funcMap.size());

			if(!funcMap.isEmpty())
			{
				// The free value marks empty slots in the key array, and only the slots holding
				// another key are written, scanning from the highest index down.
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PrerogativeOneData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PrerogativeOneData v=values[i];

						// The key goes out before the value check, so a null value still leaves
						// its key in the stream and only triggers nullObjError.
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
		IntObjectMap<PrerogativeOneData> map;

		if((funcMap)!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(len=stream.readLen());
		}
		else
		{
			funcMap=new IntObjectMap<PrerogativeOneData>(len=stream.readLen());
		}

		map=funcMap;

		for(;--len>=0;)
		{
			int kField=stream.readInt();
			PrerogativeOneData vField;
			// The simple reader casts whatever readDataSimpleNotNull returns, without the type
			// check and copy used by the full reader.
			vField=(PrerogativeOneData)stream.readDataSimpleNotNull();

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

				PrerogativeOneData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PrerogativeOneData v=values[i];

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
		if(!(data is PrerogativePartData)) //判断是否不为空
		{
			return;
		}
		
		PrerogativePartData mData=(PrerogativePartData)data;

		// This assigns the source's map reference, so the two instances share one map afterwards.
		funcMap=mData.funcMap;
	}

	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PrerogativePartData)) //判断是否不为空
		{
			return;
		}
		
		PrerogativePartData mData=(PrerogativePartData)data;

		// When the source map is null, this map is also set to null and nullObjError is reported.
		if((mData.funcMap)!=null)
		{
			IntObjectMap<PrerogativeOneData> tmpFunc3;
			if((funcMap)!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<PrerogativeOneData>(mData.funcMap.size());
			}
			tmpFunc3=funcMap;

			if (!mData.funcMap.isEmpty())
			{
				int freeVal=mData.funcMap.getFreeValue();
				int[] table=mData.funcMap.getKeys();

				PrerogativeOneData[] values=mData.funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PrerogativeOneData v=values[i];

						int kT=kI;

						PrerogativeOneData vT;
						
						if(v!=null)
						{
							// The clone gives the copy its own PrerogativeOneData objects. A null
							// source value reports nullObjError and, if that returns, stores null
							// under its key.
							vT=(PrerogativeOneData)v.clone();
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
		// The cast is not guarded, so data must be a PrerogativePartData.
		PrerogativePartData mData=(PrerogativePartData)data;
		if((mData.funcMap)!=null)
		{
			if(funcMap==null)
				return false;

			// Unequal sizes return false at once. Otherwise each key in this map is looked up in
			// the other map, and the values are compared with dataEquals.
			if(funcMap.size()!=mData.funcMap.size())
				return false;

			IntObjectMap<PrerogativeOneData> tmp3 =mData.funcMap;
			
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();
				
				int[] table=funcMap.getKeys();

				PrerogativeOneData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						PrerogativeOneData v=values[i];
						
						PrerogativeOneData tV=((PrerogativeOneData)tmp3.get(kI));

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
			// The other map is null here, so equality holds only if this map is null as well.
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
		// Output looks like funcMap:Map<int,PrerogativeOneData>(2) followed by a braced block with
		// one key:value line per entry. A null map gives =null after the type name.
		writer.writeTabs();writer.sb.Append("funcMap");writer.sb.Append(':');writer.sb.Append("Map<int,PrerogativeOneData>");if((funcMap)!=null){writer.sb.Append('(');writer.sb.Append((funcMap.size()));writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(funcMap!=null)
		{
			if(!funcMap.isEmpty())
			{
				int freeVal=funcMap.getFreeValue();

				int[] table=funcMap.getKeys();

				PrerogativeOneData[] values=funcMap.getValues();

				for(int i=table.Length - 1;i >= 0;--i)
				{
					var kI=table[i];
					if(kI!=freeVal)
					{
						writer.writeTabs();
						
						writer.sb.Append(kI);
					
						writer.sb.Append(':');
						
						PrerogativeOneData v=values[i];

						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							// A null value is printed as a literal marker instead of calling
							// writeDataString on it.
							writer.sb.Append("PrerogativeOneData=null");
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
		// Supplies an empty map for a fresh instance, whose funcMap is otherwise null after
		// construction.
		funcMap=new IntObjectMap<PrerogativeOneData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Releasing drops the map reference without clearing the map or its values.
		funcMap=null;
	}
}
