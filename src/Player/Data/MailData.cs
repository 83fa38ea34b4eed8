/*
 * Holds one mail: three identity ints, string arguments as an array, a map from string keys to
 * string arrays, a list of attached ItemData, the send time and three status flags. The read and
 * write hooks handle the fields in declaration order in two formats. The full format brackets the
 * whole object and handles attachments as full data objects; the simple format has no bracket and
 * uses the simple data calls. Reading and deep copy reuse existing collections where they can.
 * initDefault supplies empty collections and toRelease nulls them, so a released mail needs
 * initDefault or a read before it is written without nullObjError.
 */
using ShineEngine;

/// <summary>
/// 邮件数据
/// </summary>
public class MailData:BaseData
{
	/// <summary>
	/// 邮件实例ID
	/// </summary>
	public int instanceID;

	/// <summary>
	/// 邮件序号(部件内唯一)
	/// </summary>
	public int index;

	/// <summary>
	/// 邮件配置ID
	/// </summary>
	public int id;

	/// <summary>
	/// 参数组
	/// </summary>
	public string[] args;

	/// <summary>
	/// 参数字典
	/// </summary>
	public SMap<string,string[]> argsMap;

	/// <summary>
	/// 附件物品
	/// </summary>
	public SList<ItemData> itemList;

	/// <summary>
	/// 发送时间
	/// </summary>
	public long time;

	/// <summary>
	/// 是否已读
	/// </summary>
	public bool readed;

	/// <summary>
	/// 是否已领附件
	/// </summary>
	public bool rewarded;

	/// <summary>
	/// 是否有红点
	/// </summary>
	public bool hasRedPoint;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2055;

	public MailData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "MailData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Order from here must match toWriteBytesFull: three ints, args, argsMap, itemList, time,
		// then the three flags.
		int _off=stream.startReadObj();

		instanceID=stream.readInt();
		index=stream.readInt();
		id=stream.readInt();
		{
			// args is a length prefix followed by that many UTF strings. The current array is
			// reused only when its length already equals argsLen; otherwise a new array replaces
			// it.
			int argsLen=stream.readLen();
			if(args==null || args.Length!=argsLen)
			{
				args=new string[argsLen];
			}
			string[] argsValues=args;
			for(int argsI=0;argsI<argsLen;++argsI)
			{
				string argsV;
				argsV=stream.readUTF();
				argsValues[argsI]=argsV;
			}
		}
		{
			// An existing map is cleared and grown in place; otherwise a new one is created with
			// the read count as its capacity.
			int argsMapLen=stream.readLen();
			if(argsMap!=null)
			{
				argsMap.clear();
				argsMap.ensureCapacity(argsMapLen);
			}
			else
			{
				argsMap=new SMap<string,string[]>(argsMapLen);
			}
			SMap<string,string[]> argsMapT=argsMap;
			// The loop only counts down argsMapLen entries. Each entry is a UTF key followed by a
			// length-prefixed string array, taken in stream order.
			for(int argsMapI=argsMapLen - 1;argsMapI >= 0;--argsMapI)
			{
				string argsMapK;
				string[] argsMapV;
				argsMapK=stream.readUTF();
				{
					int argsMapVLen=stream.readLen();
					// Value arrays are always freshly allocated, never reused.
					argsMapV=new string[argsMapVLen];
					for(int argsMapVI=0;argsMapVI<argsMapVLen;++argsMapVI)
					{
						argsMapV[argsMapVI]=stream.readUTF();
					}
				}
				argsMapT.put(argsMapK,argsMapV);
			}
		}
		{
			// An existing list is cleared and grown; otherwise a new empty list is created.
			int itemListLen=stream.readLen();
			if(itemList!=null)
			{
				itemList.clear();
				itemList.ensureCapacity(itemListLen);
			}
			else
			{
				itemList=new SList<ItemData>();
			}
			SList<ItemData> itemListT=itemList;
			// Counts down itemListLen entries. Each one is appended, so the list keeps the
			// writer's order.
			for(int itemListI=itemListLen - 1;itemListI >= 0;--itemListI)
			{
				ItemData itemListV;
				{
					// Each attachment arrives as a full data object of whatever type the stream
					// produced.
					BaseData itemListV_b=stream.readDataFullNotNull();
					if(itemListV_b!=null)
					{
						if(itemListV_b is ItemData)
						{
							itemListV=(ItemData)itemListV_b;
						}
						else
						{
							// A non-ItemData result is copied into a new ItemData with shadowCopy.
							// First, the read object's type must be ItemData or one of its base
							// types (IsAssignableFrom on the read type); otherwise
							// throwTypeReadError is called.
							itemListV=new ItemData();
							if(!itemListV_b.GetType().IsAssignableFrom(typeof(ItemData)))
							{
								stream.throwTypeReadError(typeof(ItemData),itemListV_b.GetType());
							}
							itemListV.shadowCopy(itemListV_b);
						}
					}
					else
					{
						// A null result is kept as a null list entry.
						itemListV=null;
					}
				}
				itemListT.add(itemListV);
			}
		}
		// The scalars follow the collections, in the same order the writer uses.
		time=stream.readLong();
		readed=stream.readBoolean();
		rewarded=stream.readBoolean();
		hasRedPoint=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes the sequence toReadBytesFull expects. Each collection is length-prefixed, and a
		// null collection is reported through nullObjError instead of being written.
		int _off=stream.startWriteObj();

		stream.writeInt(instanceID);
		stream.writeInt(index);
		stream.writeInt(id);
		if(args!=null)
		{
			string[] argsValues=args;
			stream.writeLen(argsValues.Length);
			for(int argsI=0,argsLen=argsValues.Length;argsI<argsLen;++argsI)
			{
				string argsV=argsValues[argsI];
				stream.writeUTF(argsV);
			}
		}
		else
		{
			nullObjError("args");
		}
		if(argsMap!=null)
		{
			// The entry count written is size(). The loop then walks getKeys() backwards and skips
			// null key slots, using the same index into getValues() for each key's array.
			stream.writeLen(argsMap.size());
			if(!argsMap.isEmpty())
			{
				string[] argsMapKeys=argsMap.getKeys();
				string[][] argsMapValues=argsMap.getValues();
				for(int argsMapI=argsMapKeys.Length - 1;argsMapI >= 0;--argsMapI)
				{
					string argsMapK=argsMapKeys[argsMapI];
					if(argsMapK!=null)
					{
						string[] argsMapV=argsMapValues[argsMapI];
						stream.writeUTF(argsMapK);
						if(argsMapV!=null)
						{
							stream.writeLen(argsMapV.Length);
							for(int argsMapVI=0;argsMapVI<argsMapV.Length;++argsMapVI)
							{
								stream.writeUTF(argsMapV[argsMapVI]);
							}
						}
						else
						{
							nullObjError("argsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("argsMap");
		}
		if(itemList!=null)
		{
			stream.writeLen(itemList.size());
			if(!itemList.isEmpty())
			{
				// The loop is bounded by length() rather than by the Length of the array that
				// getValues() returns.
				ItemData[] itemListValues=itemList.getValues();
				for(int itemListI=0,itemListLen=itemList.length();itemListI<itemListLen;++itemListI)
				{
					ItemData itemListV=itemListValues[itemListI];
					if(itemListV!=null)
					{
						// Each attachment is written as a full data object, which the reader takes
						// back through readDataFullNotNull.
						stream.writeDataFullNotNull(itemListV);
					}
					else
					{
						nullObjError("itemListV");
					}
				}
			}
		}
		else
		{
			nullObjError("itemList");
		}
		stream.writeLong(time);
		stream.writeBoolean(readed);
		stream.writeBoolean(rewarded);
		stream.writeBoolean(hasRedPoint);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same sequence as the full read minus the object bracket; only the attachments are read
		// differently.
		instanceID=stream.readInt();
		index=stream.readInt();
		id=stream.readInt();
		{
			int argsLen=stream.readLen();
			if(args==null || args.Length!=argsLen)
			{
				args=new string[argsLen];
			}
			string[] argsValues=args;
			for(int argsI=0;argsI<argsLen;++argsI)
			{
				string argsV;
				argsV=stream.readUTF();
				argsValues[argsI]=argsV;
			}
		}
		{
			int argsMapLen=stream.readLen();
			if(argsMap!=null)
			{
				argsMap.clear();
				argsMap.ensureCapacity(argsMapLen);
			}
			else
			{
				argsMap=new SMap<string,string[]>(argsMapLen);
			}
			SMap<string,string[]> argsMapT=argsMap;
			for(int argsMapI=argsMapLen - 1;argsMapI >= 0;--argsMapI)
			{
				string argsMapK;
				string[] argsMapV;
				argsMapK=stream.readUTF();
				{
					int argsMapVLen=stream.readLen();
					argsMapV=new string[argsMapVLen];
					for(int argsMapVI=0;argsMapVI<argsMapVLen;++argsMapVI)
					{
						argsMapV[argsMapVI]=stream.readUTF();
					}
				}
				argsMapT.put(argsMapK,argsMapV);
			}
		}
		{
			int itemListLen=stream.readLen();
			if(itemList!=null)
			{
				itemList.clear();
				itemList.ensureCapacity(itemListLen);
			}
			else
			{
				itemList=new SList<ItemData>();
			}
			SList<ItemData> itemListT=itemList;
			for(int itemListI=itemListLen - 1;itemListI >= 0;--itemListI)
			{
				ItemData itemListV;
				// Simple-format attachments come from readDataSimpleNotNull and are cast straight
				// to ItemData, with no type fallback as in the full read.
				itemListV=(ItemData)stream.readDataSimpleNotNull();
				itemListT.add(itemListV);
			}
		}
		time=stream.readLong();
		readed=stream.readBoolean();
		rewarded=stream.readBoolean();
		hasRedPoint=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the bracket, using writeDataSimpleNotNull for
		// attachments, and must stay in step with toReadBytesSimple.
		stream.writeInt(instanceID);
		stream.writeInt(index);
		stream.writeInt(id);
		if(args!=null)
		{
			string[] argsValues=args;
			stream.writeLen(argsValues.Length);
			for(int argsI=0,argsLen=argsValues.Length;argsI<argsLen;++argsI)
			{
				string argsV=argsValues[argsI];
				stream.writeUTF(argsV);
			}
		}
		else
		{
			nullObjError("args");
		}
		if(argsMap!=null)
		{
			stream.writeLen(argsMap.size());
			if(!argsMap.isEmpty())
			{
				string[] argsMapKeys=argsMap.getKeys();
				string[][] argsMapValues=argsMap.getValues();
				for(int argsMapI=argsMapKeys.Length - 1;argsMapI >= 0;--argsMapI)
				{
					string argsMapK=argsMapKeys[argsMapI];
					if(argsMapK!=null)
					{
						string[] argsMapV=argsMapValues[argsMapI];
						stream.writeUTF(argsMapK);
						if(argsMapV!=null)
						{
							stream.writeLen(argsMapV.Length);
							for(int argsMapVI=0;argsMapVI<argsMapV.Length;++argsMapVI)
							{
								stream.writeUTF(argsMapV[argsMapVI]);
							}
						}
						else
						{
							nullObjError("argsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("argsMap");
		}
		if(itemList!=null)
		{
			stream.writeLen(itemList.size());
			if(!itemList.isEmpty())
			{
				ItemData[] itemListValues=itemList.getValues();
				for(int itemListI=0,itemListLen=itemList.length();itemListI<itemListLen;++itemListI)
				{
					ItemData itemListV=itemListValues[itemListI];
					if(itemListV!=null)
					{
						stream.writeDataSimpleNotNull(itemListV);
					}
					else
					{
						nullObjError("itemListV");
					}
				}
			}
		}
		else
		{
			nullObjError("itemList");
		}
		stream.writeLong(time);
		stream.writeBoolean(readed);
		stream.writeBoolean(rewarded);
		stream.writeBoolean(hasRedPoint);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is MailData))
			return;

		MailData mData=(MailData)data;

		instanceID=mData.instanceID;
		index=mData.index;
		id=mData.id;
		// The collections are shared, not duplicated. After this call both mails reference the
		// same args array, argsMap and itemList, so a change through one shows in the other.
		args=mData.args;
		argsMap=mData.argsMap;
		itemList=mData.itemList;
		time=mData.time;
		readed=mData.readed;
		rewarded=mData.rewarded;
		hasRedPoint=mData.hasRedPoint;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MailData))
			return;

		MailData mData=(MailData)data;

		instanceID=mData.instanceID;
		index=mData.index;
		id=mData.id;
		// args is copied into this mail's own array, which is reused when the lengths match. The
		// strings themselves are shared, but strings are immutable, so sharing them does not link
		// the two mails.
		if(mData.args!=null)
		{
			string[] argsSrc=mData.args;
			if(args==null || args.Length!=argsSrc.Length)
			{
				args=new string[argsSrc.Length];
			}
			System.Array.Copy(argsSrc,args,argsSrc.Length);
		}
		else
		{
			// A null source field sets this field to null as well and reports it through
			// nullObjError. The same rule holds for argsMap and itemList.
			args=null;
			nullObjError("args");
		}
		if(mData.argsMap!=null)
		{
			// The target map is cleared and sized to the source before it is refilled, so no stale
			// keys survive.
			if(argsMap!=null)
			{
				argsMap.clear();
				argsMap.ensureCapacity(mData.argsMap.size());
			}
			else
			{
				argsMap=new SMap<string,string[]>(mData.argsMap.size());
			}
			if(!mData.argsMap.isEmpty())
			{
				string[] argsMapKeys=mData.argsMap.getKeys();
				string[][] argsMapValues=mData.argsMap.getValues();
				for(int argsMapI=argsMapKeys.Length - 1;argsMapI >= 0;--argsMapI)
				{
					string argsMapK=argsMapKeys[argsMapI];
					if(argsMapK!=null)
					{
						string[] argsMapV=argsMapValues[argsMapI];
						// Each value array is duplicated with Clone, giving a new array that holds
						// the same strings, so later element edits in either mail stay separate.
						argsMap.put(argsMapK,argsMapV!=null ? (string[])argsMapV.Clone() : null);
					}
				}
			}
		}
		else
		{
			argsMap=null;
			nullObjError("argsMap");
		}
		if(mData.itemList!=null)
		{
			if(itemList!=null)
			{
				itemList.clear();
				itemList.ensureCapacity(mData.itemList.size());
			}
			else
			{
				itemList=new SList<ItemData>();
			}
			SList<ItemData> itemListT=itemList;
			if(!mData.itemList.isEmpty())
			{
				ItemData[] itemListValues=mData.itemList.getValues();
				for(int itemListI=0,itemListLen=mData.itemList.length();itemListI<itemListLen;++itemListI)
				{
					ItemData itemListV=itemListValues[itemListI];
					if(itemListV!=null)
					{
						// Attachments are duplicated with clone() and cast back to ItemData. Null
						// entries are kept as null so positions match the source.
						itemListT.add((ItemData)itemListV.clone());
					}
					else
					{
						itemListT.add(null);
						nullObjError("itemListV");
					}
				}
			}
		}
		else
		{
			itemList=null;
			nullObjError("itemList");
		}
		time=mData.time;
		readed=mData.readed;
		rewarded=mData.rewarded;
		hasRedPoint=mData.hasRedPoint;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be a MailData. The checks run in field order and
		// stop at the first difference.
		MailData mData=(MailData)data;

		if(instanceID!=mData.instanceID)
			return false;
		if(index!=mData.index)
			return false;
		if(id!=mData.id)
			return false;
		if(mData.args!=null)
		{
			if(args==null)
				return false;
			if(args.Length!=mData.args.Length)
				return false;
			for(int argsI=args.Length - 1;argsI >= 0;--argsI)
			{
				// In C#, != on strings compares content, not references, so equal text in separate
				// instances counts as equal.
				if(args[argsI]!=mData.args[argsI])
					return false;
			}
		}
		else if(args!=null)
			return false;
		if(mData.argsMap!=null)
		{
			if(argsMap==null)
				return false;
			// Equal sizes, plus every non-null key of this map being present in the other, mean
			// both maps hold the same key set. Each pair of value arrays must then match in length
			// and element by element, and null matches only null.
			if(argsMap.size()!=mData.argsMap.size())
				return false;
			if(!argsMap.isEmpty())
			{
				string[] argsMapKeys=argsMap.getKeys();
				string[][] argsMapValues=argsMap.getValues();
				for(int argsMapI=argsMapKeys.Length - 1;argsMapI >= 0;--argsMapI)
				{
					string argsMapK=argsMapKeys[argsMapI];
					if(argsMapK==null)
						continue;
					if(!mData.argsMap.contains(argsMapK))
						return false;
					if(mData.argsMap.get(argsMapK)!=null)
					{
						if(argsMapValues[argsMapI]==null || argsMapValues[argsMapI].Length!=mData.argsMap.get(argsMapK).Length)
							return false;
						for(int eqI=mData.argsMap.get(argsMapK).Length - 1;eqI >= 0;--eqI)
						{
							if(argsMapValues[argsMapI][eqI]!=mData.argsMap.get(argsMapK)[eqI])
								return false;
						}
					}
					else if(argsMapValues[argsMapI]!=null)
						return false;
				}
			}
		}
		else if(argsMap!=null)
			return false;
		if(mData.itemList!=null)
		{
			if(itemList==null)
				return false;
			if(itemList.size()!=mData.itemList.size())
				return false;
			// Attachments are compared position by position with dataEquals, so the same items in
			// a different order count as unequal. A null entry matches only a null entry.
			for(int itemListI=itemList.size() - 1;itemListI >= 0;--itemListI)
			{
				if(mData.itemList.get(itemListI)!=null)
				{
					if(itemList.get(itemListI)==null)
						return false;
					if(!itemList.get(itemListI).dataEquals(mData.itemList.get(itemListI)))
						return false;
				}
				else if(itemList.get(itemListI)!=null)
					return false;
			}
		}
		else if(itemList!=null)
			return false;
		// The scalars are compared last, after all three collections have matched.
		if(time!=mData.time)
			return false;
		if(readed!=mData.readed)
			return false;
		if(rewarded!=mData.rewarded)
			return false;
		if(hasRedPoint!=mData.hasRedPoint)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("instanceID");
		writer.sb.Append(':');
		writer.sb.Append(instanceID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("args");
		writer.sb.Append(':');
		writer.sb.Append("Array<string>");
		if(args!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(args.Length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int argsI=0,argsLen=args.Length;argsI<argsLen;++argsI)
			{
				string argsV=args[argsI];
				writer.writeTabs();
				writer.sb.Append(argsI);
				writer.sb.Append(':');
				writer.sb.Append(argsV);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("argsMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,string[]>");
		if(argsMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(argsMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!argsMap.isEmpty())
			{
				string[] argsMapKeys=argsMap.getKeys();
				string[][] argsMapValues=argsMap.getValues();
				for(int argsMapI=argsMapKeys.Length - 1;argsMapI >= 0;--argsMapI)
				{
					string argsMapK=argsMapKeys[argsMapI];
					if(argsMapK==null)
						continue;
					writer.writeTabs();
					writer.sb.Append(argsMapK);
					writer.sb.Append(':');
					if(argsMapValues[argsMapI]!=null)
					{
						writer.sb.Append('[');
						// A value array prints as its strings joined by commas inside square
						// brackets, e.g. [x,y]; a null array prints null.
						writer.sb.Append(string.Join(",",argsMapValues[argsMapI]));
						writer.sb.Append(']');
					}
					else
					{
						writer.sb.Append("null");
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
		writer.writeTabs();
		writer.sb.Append("itemList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		if(itemList!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(itemList.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int itemListI=0,itemListLen=itemList.size();itemListI<itemListLen;++itemListI)
			{
				ItemData itemListV=itemList.get(itemListI);
				writer.writeTabs();
				writer.sb.Append(itemListI);
				writer.sb.Append(':');
				if(itemListV!=null)
				{
					// Each attachment writes its own fields through writeDataString after its
					// index.
					itemListV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("time");
		writer.sb.Append(':');
		writer.sb.Append(time);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("readed");
		writer.sb.Append(':');
		writer.sb.Append(readed);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewarded");
		writer.sb.Append(':');
		writer.sb.Append(rewarded);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasRedPoint");
		writer.sb.Append(':');
		writer.sb.Append(hasRedPoint);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Fresh empty collections, so a new mail can be written or deep-copied without
		// nullObjError.
		args=new string[0];
		argsMap=new SMap<string,string[]>();
		itemList=new SList<ItemData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		instanceID=0;
		index=0;
		id=0;
		// The references are dropped rather than cleared, so any other mail that shares these
		// collections through toShadowCopy keeps its contents.
		args=null;
		argsMap=null;
		itemList=null;
		time=0L;
		readed=false;
		rewarded=false;
		hasRedPoint=false;
	}
}
