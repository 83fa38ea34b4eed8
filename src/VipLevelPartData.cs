/*
 * Holds a map from int keys to VipLvData records, and implements the BaseData hooks to serialize
 * it in full and simple stream forms, copy it shallowly or deeply, compare it, print it, and reset
 * it for reuse. The map is written as its size followed by key/value pairs. Key slots equal to the
 * map's free value are skipped, and each value goes through the stream's data methods. Deep copy
 * clones every value, while shallow copy shares the whole map.
 */
using ShineEngine;

/// <summary>
/// VIP等级部分数据(beC使用)
/// </summary>
public class VipLevelPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13162;

	/** 玩家VIP等级数据 */
	public IntObjectMap<VipLvData> vipLvDOS;

	public VipLevelPartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "VipLevelPartData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)

	{
		// The full read brackets the map with startReadObj and endReadObj. An existing map is
		// cleared and resized rather than replaced.
		int n=stream.startReadObj();

		int len=stream.readLen();

		if(vipLvDOS!=null)
		{
			vipLvDOS.clear();
			vipLvDOS.ensureCapacity(len);
		}
		else
		{
			vipLvDOS=new IntObjectMap<VipLvData>(len);
		}

		IntObjectMap<VipLvData> vipLvDOST=vipLvDOS;

		for(int i=len - 1;i >= 0;--i)
		{
			int vipLvDOSK;
			VipLvData vipLvDOSV;

			vipLvDOSK=stream.readInt();

			// The value arrives as BaseData. A VipLvData is stored as is. Otherwise a new
			// VipLvData is shallow-copied from it, after throwTypeReadError unless the read type
			// is VipLvData or a base type of it.
			BaseData vipLvDOSV__=stream.readDataFullNotNull();

			if(vipLvDOSV__!=null)
			{
				if(vipLvDOSV__ is VipLvData)
				{
					vipLvDOSV=(VipLvData)vipLvDOSV__;
				}
				else
				{
					vipLvDOSV=new VipLvData();

					if(!vipLvDOSV__.GetType().IsAssignableFrom(typeof(VipLvData)))
					{
						stream.throwTypeReadError(typeof(VipLvData),vipLvDOSV__.GetType());
					}

					vipLvDOSV.shadowCopy(vipLvDOSV__);
				}
			}
			else
			{
				// A null result is stored as a null value under its key.
				vipLvDOSV=null;
			}

			vipLvDOST.put(vipLvDOSK,vipLvDOSV);
		}

		stream.endReadObj(n);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)

	{
		int n=stream.startWriteObj();

		if(vipLvDOS!=null)
		{
			stream.writeLen(vipLvDOS.size());

			if(!vipLvDOS.isEmpty())
			{
				// Keys and values come from parallel arrays at the same index. Slots whose key
				// equals getFreeValue() are skipped, and each pair is written key first.
				int vk=vipLvDOS.getFreeValue();
				int[] tka=vipLvDOS.getKeys();
				VipLvData[] tva=vipLvDOS.getValues();

				int k;
				VipLvData v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((k=tka[i1])!=vk)
					{
						v=tva[i1];
						stream.writeInt(k);

						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// A null value is reported through nullObjError instead of being
							// serialized.
							nullObjError("vipLvDOSV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("vipLvDOS");
		}

		stream.endWriteObj(n);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)

	{
		int len=stream.readLen();

		if(vipLvDOS!=null)
		{
			vipLvDOS.clear();
			vipLvDOS.ensureCapacity(len);
		}
		else
		{
			vipLvDOS=new IntObjectMap<VipLvData>(len);
		}

		IntObjectMap<VipLvData> vipLvDOST=vipLvDOS;

		for(int i=len - 1;i >= 0;--i)
		{
			int vipLvDOSK;
			VipLvData vipLvDOSV;

			vipLvDOSK=stream.readInt();
			// The simple form casts the read value directly, with no conversion step, so the
			// stream must hold a VipLvData here.
			vipLvDOSV=(VipLvData)stream.readDataSimpleNotNull();
			vipLvDOST.put(vipLvDOSK,vipLvDOSV);
		}
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)

	{
		// Same pair layout as the full writer, minus the object bracket and using the simple data
		// writer.
		if(vipLvDOS!=null)
		{
			stream.writeLen(vipLvDOS.size());

			if(!vipLvDOS.isEmpty())
			{
				int vk=vipLvDOS.getFreeValue();
				int[] tka=vipLvDOS.getKeys();
				VipLvData[] tva=vipLvDOS.getValues();

				int k;
				VipLvData v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((k=tka[i1])!=vk)
					{
						v=tva[i1];
						stream.writeInt(k);

						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("vipLvDOSV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("vipLvDOS");
		}
	}

	/** 复制(浅拷贝)(将属性对象完整复制) */
	protected override void toShadowCopy(BaseData data)

	{
		if(!(data is VipLevelPartData))
		{
			return;
		}

		VipLevelPartData mData=(VipLevelPartData)data;

		// The map itself is shared, so puts or clears through either object affect both.
		vipLvDOS=mData.vipLvDOS;
	} 

	/** 复制(深拷贝)(数据向) */
	protected override void toCopy(BaseData data)

	{
		if(!(data is VipLevelPartData))
		{
			return;
		}

		VipLevelPartData mData=(VipLevelPartData)data;

		if(mData.vipLvDOS!=null)
		{
			if(vipLvDOS!=null)
			{
				vipLvDOS.clear();
				vipLvDOS.ensureCapacity(mData.vipLvDOS.size());
			}
			else
			{
				vipLvDOS=new IntObjectMap<VipLvData>(mData.vipLvDOS.size());
			}

			IntObjectMap<VipLvData> vipLvDOST=vipLvDOS;

			if(!mData.vipLvDOS.isEmpty())
			{
				int vk=mData.vipLvDOS.getFreeValue();
				int[] tka=mData.vipLvDOS.getKeys();
				VipLvData[] tva=mData.vipLvDOS.getValues();

				int k;
				VipLvData v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((k=tka[i1])!=vk)
					{
						v=tva[i1];
						int vipLvDOSK;
						VipLvData vipLvDOSV;

						vipLvDOSK=k;

						if(v!=null)
						{
							// Each value is cloned, so the copy's records are independent of the
							// source's. A null value becomes a null entry and is reported.
							vipLvDOSV=(VipLvData)v.clone();
						}
						else
						{
							vipLvDOSV=null;
							nullObjError("vipLvDOSU");
						}

						vipLvDOST.put(vipLvDOSK,vipLvDOSV);
					}
				}
			}
		}
		else
		{
			vipLvDOS=null;
			nullObjError("vipLvDOS");
		}
	} 

	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so data must be a VipLevelPartData.
		VipLevelPartData mData=(VipLevelPartData)data;

		if(mData.vipLvDOS!=null)
		{
			if(vipLvDOS==null)
			{
				return false;
			}

			if(vipLvDOS.size()!=mData.vipLvDOS.size())
			{
				return false;
			}

			IntObjectMap<VipLvData> vipLvDOST=mData.vipLvDOS;

			if(!vipLvDOS.isEmpty())
			{
				int vk=vipLvDOS.getFreeValue();
				int[] tka=vipLvDOS.getKeys();
				VipLvData[] tva=vipLvDOS.getValues();

				int k;
				VipLvData v;

				VipLvData u;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((k=tka[i1])!=vk)
					{
						v=tva[i1];

						// With sizes equal, every key of this map is looked up in the other. A
						// non-null match must pass dataEquals against this value, and a null
						// lookup requires this value to be null as well.
						if((u=vipLvDOST.get(k))!=null)
						{
							if(v==null)
							{
								return false;
							}

							if(!v.dataEquals(u))
							{
								return false;
							}
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(vipLvDOS!=null)
		{
			return false;
		}

		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("vipLvDOS");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,VipLvData>");

		if(vipLvDOS!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(vipLvDOS.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!vipLvDOS.isEmpty())
			{
				int vk=vipLvDOS.getFreeValue();
				int[] tka=vipLvDOS.getKeys();
				VipLvData[] tva=vipLvDOS.getValues();

				int k;
				VipLvData v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((k=tka[i1])!=vk)
					{
					v=tva[i1];
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');

					if(v!=null)
					{
						// Nested records print through their own writeDataString, after the key
						// and a colon.
						v.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("VipLvData=null");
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

	/** 构造函数默认赋值 */
	public override void initDefault()
	{
		vipLvDOS=new IntObjectMap<VipLvData>();
	}

	/** 清空数据(对象会重复利用) */
	protected override void toRelease(DataPool pool)
	{
		// Drops the map reference, which leaves a map shared through toShadowCopy intact.
		// initDefault, a read or toCopy must run before the next write, or nullObjError is called.
		vipLvDOS=null;
	}
}
