/*
 * Holds two int-keyed maps, decorateDoMap of DecorateData and dcItems of DecorateItemInfoData,
 * plus the count beLikeTimes, and implements the BaseData hooks that serialize, copy, compare,
 * print, initialise and release them. Both the full and the simple read/write pairs use one fixed
 * order: decorateDoMap, then dcItems, then beLikeTimes. Each map is written as a length followed
 * by key/value pairs, so a reader and its writer must always change together. Both maps must exist
 * before any write, which initDefault ensures. toShadowCopy shares the map objects with its
 * source, while toCopy clones every value.
 */
using ShineEngine;

public class DecoratePartData:BaseData
{
	/** 数据id */
	public const int dataID=13192;

	/** 装扮数据 */
	public IntObjectMap<DecorateData> decorateDoMap;

	/** 被点赞次数 */
	public int beLikeTimes;

	/** 装扮物品信息(通过背包中装扮获取，目前存一个) */
	public IntObjectMap<DecorateItemInfoData> dcItems;

	/// <summary>
	/// Every instance carries dataID in _dataID, including pooled ones, because toRelease clears
	/// only the fields and leaves _dataID as set here.
	/// </summary>
	public DecoratePartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DecoratePartData";
	}

	/// <summary>
	/// Reads the full form in exactly the order toWriteBytesFull writes it, framed by
	/// startReadObj/endReadObj. An existing map is cleared and grown to the read length rather than
	/// replaced, so an object that shares it through toShadowCopy also sees the new contents. The
	/// loop runs exactly useLen times, so a length of 0 leaves the map empty.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int sstart=stream.startReadObj();

		int useLen=stream.readLen();

		if(decorateDoMap!=null)
		{
			decorateDoMap.clear();
			decorateDoMap.ensureCapacity(useLen);
		}
		else
		{
			decorateDoMap=new IntObjectMap<DecorateData>(useLen);
		}
		IntObjectMap<DecorateData> decorateDoMapT=decorateDoMap;

		for(int i=useLen - 1;i >= 0;--i)
		{
			int k1=stream.readInt();
			BaseData vv = stream.readDataFullNotNull();
			DecorateData v1;
			if(vv!=null)
			{
				// If the value is not a DecorateData, a new DecorateData is made and shadow-copied
				// from it. Before that, a value whose type is not a base of DecorateData is passed
				// to throwTypeReadError with the expected and actual types.
				if(vv is DecorateData)
				{
					v1=(DecorateData)vv;
				}
				else
				{
					v1=new DecorateData();
					if(!vv.GetType().IsAssignableFrom(typeof(DecorateData)))
					{
						stream.throwTypeReadError(typeof(DecorateData),vv.GetType());
					}
					v1.shadowCopy(vv);
				}
			}
			else
			{
				v1=null;
			}
			decorateDoMapT.put(k1,v1);
		}
//---------------------------------------
		int useLen1=stream.readLen();

		if(dcItems!=null)
		{
			dcItems.clear();
			dcItems.ensureCapacity(useLen1);
		}
		else
		{
			dcItems=new IntObjectMap<DecorateItemInfoData>(useLen1);
		}
		IntObjectMap<DecorateItemInfoData> dcItemsT=dcItems;

		for(int i=useLen1 - 1;i >= 0;--i)
		{
			int k2=stream.readInt();
			BaseData vv = stream.readDataFullNotNull();
			DecorateItemInfoData v2;
			if(vv!=null)
			{
				// Same conversion as for decorateDoMap, with DecorateItemInfoData as the expected
				// type.
				if(vv is DecorateItemInfoData)
				{
					v2=(DecorateItemInfoData)vv;
				}
				else
				{
					v2=new DecorateItemInfoData();
					if(!vv.GetType().IsAssignableFrom(typeof(DecorateItemInfoData)))
					{
						stream.throwTypeReadError(typeof(DecorateItemInfoData),vv.GetType());
					}
					v2.shadowCopy(vv);
				}
			}
			else
			{
				v2=null;
			}
			dcItemsT.put(k2,v2);
		}
//---------------------------------------
		beLikeTimes=stream.readInt();

		// Closes the frame opened by startReadObj; beLikeTimes must stay the last field read so
		// the order matches the writer.
		stream.endReadObj(sstart);
	}

	/// <summary>
	/// Writes each map's count from size(), then walks its raw key array from the last slot down,
	/// skipping slots whose key equals getFreeValue() because they hold no entry. For example,
	/// entries {3:a, 8:b} give writeLen(2) and then the two key/value pairs in slot order.
	/// beLikeTimes follows both maps.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int sstart=stream.startWriteObj();

		if(decorateDoMap!=null)
		{
			stream.writeLen(decorateDoMap.size());
			if(!decorateDoMap.isEmpty())
			{
				int freeValue=decorateDoMap.getFreeValue();
				int[] keysT=decorateDoMap.getKeys();
				DecorateData[] valuesT=decorateDoMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateData valueT=valuesT[i];
						stream.writeInt(keyT);
						// A null value is passed to nullObjError; its key has already been written
						// at this point.
						if(valueT!=null)
						{
							stream.writeDataFullNotNull(valueT);
						}
						else
						{
							nullObjError("decorateDoMapV");
						}
					}
				}
			}
		}
		else
		{
			// A null map writes no length at all and goes to nullObjError, so initDefault or a
			// read must have created the map first.
			nullObjError("decorateDoMap");
		}
		//--------------

		if(dcItems!=null)
		{
			stream.writeLen(dcItems.size());
			if(!dcItems.isEmpty())
			{
				int freeValue=dcItems.getFreeValue();
				int[] keysT=dcItems.getKeys();
				DecorateItemInfoData[] valuesT=dcItems.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateItemInfoData valueT=valuesT[i];
						stream.writeInt(keyT);
						if(valueT!=null)
						{
							stream.writeDataFullNotNull(valueT);
						}
						else
						{
							nullObjError("dcItemsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dcItems");
		}
		//--------------

		stream.writeInt(beLikeTimes);

		stream.endWriteObj(sstart);
	}

	/// <summary>
	/// Same field order as the full form, but without the startReadObj framing. Each value is cast
	/// straight to its type, so a value of another type makes the cast throw InvalidCastException.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int useLen=stream.readLen();

		if(decorateDoMap!=null)
		{
			decorateDoMap.clear();
			decorateDoMap.ensureCapacity(useLen);
		}
		else
		{
			decorateDoMap=new IntObjectMap<DecorateData>(useLen);
		}
		IntObjectMap<DecorateData> decorateDoMapT=decorateDoMap;

		for(int i=useLen - 1;i >= 0;--i)
		{
			int k1=stream.readInt();
			DecorateData v1=(DecorateData)stream.readDataSimpleNotNull();
			decorateDoMapT.put(k1,v1);
		}
		//------

		int useLen1=stream.readLen();

		if(dcItems!=null)
		{
			dcItems.clear();
			dcItems.ensureCapacity(useLen1);
		}
		else
		{
			dcItems=new IntObjectMap<DecorateItemInfoData>(useLen1);
		}
		IntObjectMap<DecorateItemInfoData> dcItemsT=dcItems;

		for(int i=useLen1 - 1;i >= 0;--i)
		{
			int k2=stream.readInt();
			DecorateItemInfoData v2=(DecorateItemInfoData)stream.readDataSimpleNotNull();
			dcItemsT.put(k2,v2);
		}
		//------

		beLikeTimes=stream.readInt();
	}

	/// <summary>
	/// Mirrors toWriteBytesFull without the object frame and with writeDataSimpleNotNull, so it
	/// must stay in step with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(decorateDoMap!=null)
		{
			stream.writeLen(decorateDoMap.size());
			if(!decorateDoMap.isEmpty())
			{
				int freeValue=decorateDoMap.getFreeValue();
				int[] keysT=decorateDoMap.getKeys();
				DecorateData[] valuesT=decorateDoMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateData valueT=valuesT[i];
						stream.writeInt(keyT);
						if(valueT!=null)
						{
							stream.writeDataSimpleNotNull(valueT);
						}
						else
						{
							nullObjError("decorateDoMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("decorateDoMap");
		}
		//--------------

		if(dcItems!=null)
		{
			stream.writeLen(dcItems.size());
			if(!dcItems.isEmpty())
			{
				int freeValue=dcItems.getFreeValue();
				int[] keysT=dcItems.getKeys();
				DecorateItemInfoData[] valuesT=dcItems.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateItemInfoData valueT=valuesT[i];
						stream.writeInt(keyT);
						if(valueT!=null)
						{
							stream.writeDataSimpleNotNull(valueT);
						}
						else
						{
							nullObjError("dcItemsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dcItems");
		}
		//--------------

		stream.writeInt(beLikeTimes);
	}

	/// <summary>
	/// Copies references only, so afterwards both objects hold the same map instances and a later
	/// read, toCopy or clear on either changes the other. Data of any other type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DecoratePartData))
			return;

		DecoratePartData mData=(DecoratePartData)data;

		decorateDoMap=mData.decorateDoMap;
		dcItems=mData.dcItems;
		beLikeTimes=mData.beLikeTimes;
	}

	/// <summary>
	/// Makes a deep copy: each map is reused (cleared and grown) or created at the source size, and
	/// every non-null value is copied with clone(). A null source value is stored as null and
	/// passed to nullObjError. A null source map sets this map to null as well. Data that is not a
	/// DecoratePartData leaves this object unchanged.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DecoratePartData))
			return;

		DecoratePartData mData=(DecoratePartData)data;

		if(mData.decorateDoMap!=null)
		{
			if(decorateDoMap!=null)
			{
				decorateDoMap.clear();
				decorateDoMap.ensureCapacity(mData.decorateDoMap.size());
			}
			else
			{
				decorateDoMap=new IntObjectMap<DecorateData>(mData.decorateDoMap.size());
			}
			IntObjectMap<DecorateData> decorateDoMapT=decorateDoMap;

			if(!mData.decorateDoMap.isEmpty())
			{
				int freeValue=mData.decorateDoMap.getFreeValue();
				int[] keysT=mData.decorateDoMap.getKeys();
				DecorateData[] valuesT=mData.decorateDoMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateData valueT=valuesT[i];
						int keyU=keyT;
						DecorateData valueU;
						if(valueT!=null)
						{
							valueU=(DecorateData)valueT.clone();
						}
						else
						{
							valueU=null;
							nullObjError("decorateDoMapU");
						}
						decorateDoMapT.put(keyU,valueU);
					}
				}
			}
		}
		else
		{
			decorateDoMap=null;
			nullObjError("decorateDoMap");
		}
		//--------------

		if(mData.dcItems!=null)
		{
			if(dcItems!=null)
			{
				dcItems.clear();
				dcItems.ensureCapacity(mData.dcItems.size());
			}
			else
			{
				dcItems=new IntObjectMap<DecorateItemInfoData>(mData.dcItems.size());
			}
			IntObjectMap<DecorateItemInfoData> dcItemsT=dcItems;

			if(!mData.dcItems.isEmpty())
			{
				int freeValue=mData.dcItems.getFreeValue();
				int[] keysT=mData.dcItems.getKeys();
				DecorateItemInfoData[] valuesT=mData.dcItems.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateItemInfoData valueT=valuesT[i];
						int keyU=keyT;
						DecorateItemInfoData valueU;
						if(valueT!=null)
						{
							valueU=(DecorateItemInfoData)valueT.clone();
						}
						else
						{
							valueU=null;
							nullObjError("dcItemsU");
						}
						dcItemsT.put(keyU,valueU);
					}
				}
			}
		}
		else
		{
			dcItems=null;
			nullObjError("dcItems");
		}
		//--------------

		beLikeTimes=mData.beLikeTimes;
	}

	/// <summary>
	/// Two maps are equal when both are null, or when their sizes match and every key here maps to
	/// a value that dataEquals the other map's value for that key. With equal sizes, checking in
	/// one direction is enough. A null from get on the other map matches only if this side's value
	/// is null too. beLikeTimes is compared last.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		DecoratePartData mData=(DecoratePartData)data;

		if(mData.decorateDoMap!=null)
		{
			if(decorateDoMap==null) return false;
			if(decorateDoMap.size()!=mData.decorateDoMap.size()) return false;
			IntObjectMap<DecorateData> decorateDoMapT=mData.decorateDoMap;

			if(!decorateDoMap.isEmpty())
			{
				int freeValue=decorateDoMap.getFreeValue();
				int[] keysT=decorateDoMap.getKeys();
				DecorateData[] valuesT=decorateDoMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateData valueT=valuesT[i];
						
						DecorateData valueT2=decorateDoMapT.get(keyT);
						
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
		else if(decorateDoMap!=null)
		{
			return false;
		}
		//---------
		if(mData.dcItems!=null)
		{
			if(dcItems==null) return false;
			if(dcItems.size()!=mData.dcItems.size()) return false;
			IntObjectMap<DecorateItemInfoData> dcItemsT=mData.dcItems;

			if(!dcItems.isEmpty())
			{
				int freeValue=dcItems.getFreeValue();
				int[] keysT=dcItems.getKeys();
				DecorateItemInfoData[] valuesT=dcItems.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateItemInfoData valueT=valuesT[i];
						
						DecorateItemInfoData valueT2=dcItemsT.get(keyT);
						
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
		else if(dcItems!=null)
		{
			return false;
		}
		//-----
		if(beLikeTimes!=mData.beLikeTimes) return false;

		return true;
	}

	/// <summary>
	/// Prints each map as name, type and size in parentheses, then one tab-indented entry per line
	/// inside braces. For example, decorateDoMap:Map&lt;int,DecorateData&gt;(1), then {, then 5:
	/// followed by the value's own text, then }. A null map prints =null in place of the size and
	/// braces.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("decorateDoMap"); writer.sb.Append(':'); writer.sb.Append("Map<int,DecorateData>");
		if(decorateDoMap!=null)
		{
			writer.sb.Append('('); writer.sb.Append(decorateDoMap.size()); writer.sb.Append(')');  writer.writeEnter();
			writer.writeLeftBrace();
			if(!decorateDoMap.isEmpty())
			{
				int freeValue=decorateDoMap.getFreeValue();
				int[] keysT=decorateDoMap.getKeys();
				DecorateData[] valuesT=decorateDoMap.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateData valueT=valuesT[i];
						writer.writeTabs();
						writer.sb.Append(keyT);
						writer.sb.Append(':');
						if(valueT!=null)
						{
							valueT.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DecorateData=null");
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

		writer.writeTabs(); writer.sb.Append("dcItems"); writer.sb.Append(':'); writer.sb.Append("Map<int,DecorateItemInfoData>");
		if(dcItems!=null)
		{
			writer.sb.Append('('); writer.sb.Append(dcItems.size()); writer.sb.Append(')');  writer.writeEnter();
			writer.writeLeftBrace();
			if(!dcItems.isEmpty())
			{
				int freeValue=dcItems.getFreeValue();
				int[] keysT=dcItems.getKeys();
				DecorateItemInfoData[] valuesT=dcItems.getValues();
				for(int i=keysT.Length - 1;i >= 0;--i)
				{
					int keyT=keysT[i];
					if(keyT!=freeValue)
					{
						DecorateItemInfoData valueT=valuesT[i];
						writer.writeTabs();
						writer.sb.Append(keyT);
						writer.sb.Append(':');
						if(valueT!=null)
						{
							valueT.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DecorateItemInfoData=null");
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

		writer.writeTabs(); writer.sb.Append("beLikeTimes"); writer.sb.Append(':'); writer.sb.Append(beLikeTimes);  writer.writeEnter();
	}

	/// <summary>
	/// Gives both maps empty instances so the write methods have something to serialize;
	/// beLikeTimes is left unchanged.
	/// </summary>
	public override void initDefault()
	{
		decorateDoMap=new IntObjectMap<DecorateData>();
		dcItems=new IntObjectMap<DecorateItemInfoData>();
	}

	/// <summary>
	/// Drops both maps and zeroes beLikeTimes, so a released instance needs initDefault or a read
	/// before it can be written again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		decorateDoMap=null;
		dcItems=null;
		beLikeTimes=0;
	}
}
