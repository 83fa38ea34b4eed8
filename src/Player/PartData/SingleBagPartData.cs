/*
 * Holds a bag's contents as an int-keyed map of ItemData and implements the BaseData hooks that
 * serialize, copy, compare, print, default and reset it. The entry count is written first, then
 * each entry as its int key followed by the nested ItemData. The full and simple forms differ in
 * the object wrapper and in whether nested items use the full or the simple data calls. Reads and
 * deep copies clear and reuse an existing map, while toShadowCopy shares the map itself.
 */
using ShineEngine;

/// <summary>
/// 单背包部件数据
/// </summary>
public class SingleBagPartData:BaseData
{
	/// <summary>
	/// 物品组(key:格子序号)
	/// </summary>
	public IntObjectMap<ItemData> items;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2018;

	public SingleBagPartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SingleBagPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		{
			// The incoming count drives the loop, so exactly that many key/item pairs are read. An
			// existing map is cleared and grown to that capacity first; otherwise a new map is
			// sized to it.
			int itemsLen=stream.readLen();
			if(items!=null)
			{
				items.clear();
				items.ensureCapacity(itemsLen);
			}
			else
			{
				items=new IntObjectMap<ItemData>(itemsLen);
			}
			IntObjectMap<ItemData> itemsT=items;
			for(int itemsI=itemsLen - 1;itemsI >= 0;--itemsI)
			{
				int itemsK;
				ItemData itemsV;
				itemsK=stream.readInt();
				{
					// A read object that is already an ItemData is used as it is. Any other type
					// gets a new ItemData, an IsAssignableFrom check reported through
					// stream.throwTypeReadError, and then a shadow copy of its fields into the new
					// item.
					BaseData itemsV_b=stream.readDataFullNotNull();
					if(itemsV_b!=null)
					{
						if(itemsV_b is ItemData)
						{
							itemsV=(ItemData)itemsV_b;
						}
						else
						{
							itemsV=new ItemData();
							if(!itemsV_b.GetType().IsAssignableFrom(typeof(ItemData)))
							{
								stream.throwTypeReadError(typeof(ItemData),itemsV_b.GetType());
							}
							itemsV.shadowCopy(itemsV_b);
						}
					}
					else
					{
						itemsV=null;
					}
				}
				itemsT.put(itemsK,itemsV);
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		if(items!=null)
		{
			// size() is written before the entries, and the loop below emits one pair per slot
			// whose key is not getFreeValue(), so the reader's count and the pairs line up. The
			// loop walks the backing key array from its end.
			stream.writeLen(items.size());
			if(!items.isEmpty())
			{
				int itemsFree=items.getFreeValue();
				int[] itemsKeys=items.getKeys();
				ItemData[] itemsValues=items.getValues();
				for(int itemsI=itemsKeys.Length - 1;itemsI >= 0;--itemsI)
				{
					int itemsK=itemsKeys[itemsI];
					if(itemsK!=itemsFree)
					{
						ItemData itemsV=itemsValues[itemsI];
						stream.writeInt(itemsK);
						if(itemsV!=null)
						{
							stream.writeDataFullNotNull(itemsV);
						}
						else
						{
							nullObjError("itemsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("items");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			int itemsLen=stream.readLen();
			if(items!=null)
			{
				items.clear();
				items.ensureCapacity(itemsLen);
			}
			else
			{
				items=new IntObjectMap<ItemData>(itemsLen);
			}
			IntObjectMap<ItemData> itemsT=items;
			for(int itemsI=itemsLen - 1;itemsI >= 0;--itemsI)
			{
				int itemsK;
				ItemData itemsV;
				itemsK=stream.readInt();
				// The simple form casts the returned object straight to ItemData, without the
				// conversion step in toReadBytesFull.
				itemsV=(ItemData)stream.readDataSimpleNotNull();
				itemsT.put(itemsK,itemsV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(items!=null)
		{
			stream.writeLen(items.size());
			if(!items.isEmpty())
			{
				int itemsFree=items.getFreeValue();
				int[] itemsKeys=items.getKeys();
				ItemData[] itemsValues=items.getValues();
				for(int itemsI=itemsKeys.Length - 1;itemsI >= 0;--itemsI)
				{
					int itemsK=itemsKeys[itemsI];
					if(itemsK!=itemsFree)
					{
						ItemData itemsV=itemsValues[itemsI];
						stream.writeInt(itemsK);
						if(itemsV!=null)
						{
							stream.writeDataSimpleNotNull(itemsV);
						}
						else
						{
							nullObjError("itemsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("items");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SingleBagPartData))
			return;

		SingleBagPartData mData=(SingleBagPartData)data;

		// The map reference is shared, so entries added or removed through either instance show in
		// both.
		items=mData.items;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is SingleBagPartData))
			return;

		SingleBagPartData mData=(SingleBagPartData)data;

		// Each non-null item is cloned into this map, so the two bags share no ItemData. A null
		// item is kept as a null entry under the same key and reported to nullObjError. An
		// existing target map is cleared and reused.
		if(mData.items!=null)
		{
			if(items!=null)
			{
				items.clear();
				items.ensureCapacity(mData.items.size());
			}
			else
			{
				items=new IntObjectMap<ItemData>(mData.items.size());
			}
			IntObjectMap<ItemData> itemsT=items;
			if(!mData.items.isEmpty())
			{
				int itemsFree=mData.items.getFreeValue();
				int[] itemsKeys=mData.items.getKeys();
				ItemData[] itemsValues=mData.items.getValues();
				for(int itemsI=itemsKeys.Length - 1;itemsI >= 0;--itemsI)
				{
					int itemsK=itemsKeys[itemsI];
					if(itemsK!=itemsFree)
					{
						ItemData itemsV=itemsValues[itemsI];
						if(itemsV!=null)
						{
							itemsT.put(itemsK,(ItemData)itemsV.clone());
						}
						else
						{
							itemsT.put(itemsK,null);
							nullObjError("itemsV");
						}
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well.
			items=null;
			nullObjError("items");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		SingleBagPartData mData=(SingleBagPartData)data;

		if(mData.items!=null)
		{
			if(items==null)
				return false;
			// Equal sizes plus every key of this map being found in the other with an equal item
			// is enough. With distinct keys and the same count, the other map cannot hold an extra
			// key. Items are compared with dataEquals, and null matches only null.
			if(items.size()!=mData.items.size())
				return false;
			if(!items.isEmpty())
			{
				int itemsFree=items.getFreeValue();
				int[] itemsKeys=items.getKeys();
				ItemData[] itemsValues=items.getValues();
				for(int itemsI=itemsKeys.Length - 1;itemsI >= 0;--itemsI)
				{
					int itemsK=itemsKeys[itemsI];
					if(itemsK==itemsFree)
						continue;
					if(!mData.items.contains(itemsK))
						return false;
					if(mData.items.get(itemsK)!=null)
					{
						if(itemsValues[itemsI]==null)
							return false;
						if(!itemsValues[itemsI].dataEquals(mData.items.get(itemsK)))
							return false;
					}
					else if(itemsValues[itemsI]!=null)
						return false;
				}
			}
		}
		else if(items!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("items");
		writer.sb.Append(':');
		// Prints the entry count, then one indented key:item line per occupied slot inside braces.
		// Each item prints itself through writeDataString, and a null value prints as
		// ItemData=null.
		writer.sb.Append("Map<int,ItemData>");
		if(items!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(items.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!items.isEmpty())
			{
				int itemsFree=items.getFreeValue();
				int[] itemsKeys=items.getKeys();
				ItemData[] itemsValues=items.getValues();
				for(int itemsI=itemsKeys.Length - 1;itemsI >= 0;--itemsI)
				{
					int itemsK=itemsKeys[itemsI];
					if(itemsK==itemsFree)
						continue;
					ItemData itemsV=itemsValues[itemsI];
					writer.writeTabs();
					writer.sb.Append(itemsK);
					writer.sb.Append(':');
					if(itemsV!=null)
					{
						itemsV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("ItemData=null");
					}
					writer.writeEnter();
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

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// An empty map keeps the write methods on their non-null branch. toRelease below sets it
		// back to null.
		items=new IntObjectMap<ItemData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		items=null;
	}
}
