/*
 * Defines a pooled, serializable record holding a day flag, an open flag, a start time, an
 * int-to-int count map and a map from int keys to ActivityBoxItemData entries. Both byte formats
 * use the order dayFlag, isOpen, keyNumMap, boxItemMap, startTime. Each map is written as a length
 * followed by that many entries; items use the full or simple nested form matching the outer call.
 * toShadowCopy shares both maps, while toCopy rebuilds them and clones each item. toDataEquals
 * compares items through their own dataEquals. toRelease nulls the maps, and initDefault recreates
 * them empty.
 */
using ShineEngine;

public class ActivityBoxData:BaseData
{
	/// <summary>
	/// Field declaration order differs from wire order; the read and write methods alone define the
	/// byte layout.
	/// </summary>
	public int dayFlag;
	public bool isOpen;
	public const int dataID=6411;
	/// <summary>
	/// Each value is a nested ActivityBoxItemData, serialized inline after its int key.
	/// </summary>
	public IntObjectMap<ActivityBoxItemData> boxItemMap;
	public long startTime;
	public IntIntMap keyNumMap;
	public ActivityBoxData()
	{
		_dataID=6411;
	}

	public override string getDataClassName()
	{
		return "ActivityBoxData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Opens the full-format object bracket; endReadObj receives this position at the end.
		int _startPos=stream.startReadObj();
		dayFlag=stream.readInt();
		isOpen=stream.readBoolean();
		// An existing map is cleared and resized for reuse; otherwise a new map is created at
		// exactly the read length.
		int keyNumMapLen=stream.readLen();
		if(keyNumMap!=null)
		{
			keyNumMap.clear();
			keyNumMap.ensureCapacity(keyNumMapLen);
		}
		else
		{
			keyNumMap=new IntIntMap(keyNumMapLen);
		}
		IntIntMap keyNumMap__=keyNumMap;
		for(int keyNumMapI=keyNumMapLen - 1;keyNumMapI >= 0;--keyNumMapI)
		{
			// The key is read into a local first so that it is taken from the stream before its
			// value.
			int k;
			k=stream.readInt();
			keyNumMap__.put(k,stream.readInt());
		}int boxItemMapLen=stream.readLen();
		if(boxItemMap!=null)
		{
			boxItemMap.clear();
			boxItemMap.ensureCapacity(boxItemMapLen);
		}
		else
		{
			boxItemMap=new IntObjectMap<ActivityBoxItemData>(boxItemMapLen);
		}
		IntObjectMap<ActivityBoxItemData> boxItemMap__=boxItemMap;
		for(int boxItemMapI=boxItemMapLen - 1;boxItemMapI >= 0;--boxItemMapI)
		{
			int k;
			ActivityBoxItemData v;
			k=stream.readInt();
               BaseData val;
			// The result is used directly when it is already an ActivityBoxItemData; otherwise it
			// is converted into a new instance below.
			val=stream.readDataFullNotNull();
			if(val!=null)
			{
				if(val is ActivityBoxItemData)
				{
					v=(ActivityBoxItemData)val;
				}
				else
				{
					v=new ActivityBoxItemData();
					// The check passes only when ActivityBoxItemData is val's type or derives from
					// it; any other type goes to throwTypeReadError. When the check passes,
					// shadowCopy fills the new item from val.
					if(!val.GetType().IsAssignableFrom(typeof(ActivityBoxItemData)))
					{
						stream.throwTypeReadError(typeof(ActivityBoxItemData),val.GetType());
					}
					v.shadowCopy(val);
				}
			}
			else
			{
				v=null;
			}
			boxItemMap__.put(k,v);
		}
		// startTime is the final field, read just before the bracket closes.
		startTime=stream.readLong();
		stream.endReadObj(_startPos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		stream.writeInt(dayFlag);
		stream.writeBoolean(isOpen);
		if(keyNumMap!=null)
		{
			// The entry count comes first; each entry is then written as a key int followed by a
			// value int.
			stream.writeLen(keyNumMap.size());
			if(!keyNumMap.isEmpty())
			{
				int gh;
				int[] keys;
				int[] values;
				gh=keyNumMap.getFreeValue();
				keys=keyNumMap.getKeys();
				values=keyNumMap.getValues();
				// Keys and values share indices, so values[keyI] belongs to keys[keyI]; slots
				// holding the free value are empty and skipped.
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k;
					k=keys[keyI];
					if(k!=gh)
					{
						int v;
						v=values[keyI];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("keyNumMap");
		}
		if(boxItemMap!=null)
		{
			stream.writeLen(boxItemMap.size());
			if(!boxItemMap.isEmpty())
			{
				int gh;
				int[] keys;
				ActivityBoxItemData[] values;
				gh=boxItemMap.getFreeValue();
				keys=boxItemMap.getKeys();
				values=boxItemMap.getValues();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k;
					k=keys[keyI];
					if(k!=gh)
					{
						ActivityBoxItemData v;
						v=values[keyI];
						stream.writeInt(k);
						// For a null item the key is already written, and nullObjError is called
						// in place of the item bytes.
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("boxItemMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("boxItemMap");
		}
		stream.writeLong(startTime);
		stream.endWriteObj(_startPos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		dayFlag=stream.readInt();
		isOpen=stream.readBoolean();
		int keyNumMapLen=stream.readLen();
		if(keyNumMap!=null)
		{
			keyNumMap.clear();
			keyNumMap.ensureCapacity(keyNumMapLen);
		}
		else
		{
			keyNumMap=new IntIntMap(keyNumMapLen);
		}
		IntIntMap keyNumMap__=keyNumMap;
		for(int keyNumMapI=keyNumMapLen - 1;keyNumMapI >= 0;--keyNumMapI)
		{
			int k;
			k=stream.readInt();
			keyNumMap__.put(k,stream.readInt());
		}int boxItemMapLen=stream.readLen();
		if(boxItemMap!=null)
		{
			boxItemMap.clear();
			boxItemMap.ensureCapacity(boxItemMapLen);
		}
		else
		{
			boxItemMap=new IntObjectMap<ActivityBoxItemData>(boxItemMapLen);
		}
		IntObjectMap<ActivityBoxItemData> boxItemMap__=boxItemMap;
		for(int boxItemMapI=boxItemMapLen - 1;boxItemMapI >= 0;--boxItemMapI)
		{
			int k;
			ActivityBoxItemData v;
			k=stream.readInt();
			// The simple read casts the nested object directly, with none of the type
			// reconciliation the full read performs.
			v=(ActivityBoxItemData)stream.readDataSimpleNotNull();
			boxItemMap__.put(k,v);
		}
		startTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(dayFlag);
		stream.writeBoolean(isOpen);
		if(keyNumMap!=null)
		{
			stream.writeLen(keyNumMap.size());
			if(!keyNumMap.isEmpty())
			{
				int gh;
				int[] keys;
				int[] values;
				gh=keyNumMap.getFreeValue();
				keys=keyNumMap.getKeys();
				values=keyNumMap.getValues();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k;
					k=keys[keyI];
					if(k!=gh)
					{
						int v;
						v=values[keyI];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("keyNumMap");
		}
		if(boxItemMap!=null)
		{
			stream.writeLen(boxItemMap.size());
			if(!boxItemMap.isEmpty())
			{
				int gh;
				int[] keys;
				ActivityBoxItemData[] values;
				gh=boxItemMap.getFreeValue();
				keys=boxItemMap.getKeys();
				values=boxItemMap.getValues();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k;
					k=keys[keyI];
					if(k!=gh)
					{
						ActivityBoxItemData v;
						v=values[keyI];
						stream.writeInt(k);
						if(v!=null)
						{
							// Nested items use the simple form here, so they must be read with
							// readDataSimpleNotNull.
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("boxItemMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("boxItemMap");
		}
		stream.writeLong(startTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityBoxData))
			return;
		ActivityBoxData mData = (ActivityBoxData)data;
		dayFlag=mData.dayFlag;
		isOpen=mData.isOpen;
		// Both maps, and the item objects inside them, are shared with the source.
		keyNumMap=mData.keyNumMap;
		boxItemMap=mData.boxItemMap;
		startTime=mData.startTime;
		return;
	}

	/// <summary>Copy</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBoxData))
			return;
		ActivityBoxData mData_v2 = (ActivityBoxData)data;
		dayFlag=mData_v2.dayFlag;
		isOpen=mData_v2.isOpen;
		if(mData_v2.keyNumMap!=null)
		{
			if(keyNumMap!=null)
			{
				keyNumMap.clear();
				keyNumMap.ensureCapacity(mData_v2.keyNumMap.size());
			}
			else
			{
				// A new map is sized to the source's entry count, so the puts below need no
				// growth.
				keyNumMap=new IntIntMap(mData_v2.keyNumMap.size());
			}
			IntIntMap keyNumMapT = keyNumMap;
			if(!mData_v2.keyNumMap.isEmpty())
			{
				int hghg = mData_v2.keyNumMap.getFreeValue();
				int[] keys = mData_v2.keyNumMap.getKeys();
				int[] values = mData_v2.keyNumMap.getValues();
				for(int keyI = keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=hghg)
					{
						int t=values[keyI];
						int k=k1;
						int v=t;
						keyNumMapT.put(k,v);
					}
				}
			}
		}
		else
		{
			keyNumMap=null;
			nullObjError("keyNumMap");
		}
		if(mData_v2.boxItemMap!=null)
		{
			if(boxItemMap!=null)
			{
				boxItemMap.clear();
				boxItemMap.ensureCapacity(mData_v2.boxItemMap.size());
			}
			else
			{
				boxItemMap=new IntObjectMap<ActivityBoxItemData>(mData_v2.boxItemMap.size());
			}
			IntObjectMap<ActivityBoxItemData> boxItemMapT = boxItemMap;
			if(!mData_v2.boxItemMap.isEmpty())
			{
				int hghg = mData_v2.boxItemMap.getFreeValue();
				int[] keys = mData_v2.boxItemMap.getKeys();
				ActivityBoxItemData[] values = mData_v2.boxItemMap.getValues();
				for(int keyI = keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=hghg)
					{
						ActivityBoxItemData t = values[keyI];
						int k=k1;
						ActivityBoxItemData v;
						if(t!=null)
						{
							// Each item is cloned so the copy owns its items. A null item becomes
							// a null entry and is reported through nullObjError.
							v=(ActivityBoxItemData)t.clone();
						}
						else
						{
							v=null;
							nullObjError("boxItemMapU");
						}
						boxItemMapT.put(k,v);
					}
				}
			}
		}
		else
		{
			boxItemMap=null;
			nullObjError("boxItemMap");
		}
		startTime=mData_v2.startTime;
		return;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check.
		ActivityBoxData mB = (ActivityBoxData)data;
		if(dayFlag!=mB.dayFlag)
			return false;
		if(isOpen!=mB.isOpen)
			return false;
		if(mB.keyNumMap!=null)
		{
			if(keyNumMap==null)
				return false;
			if(keyNumMap.size()!=mB.keyNumMap.size())
				return false;
			IntIntMap vE = mB.keyNumMap;
			if(!keyNumMap.isEmpty())
			{
				int bo = keyNumMap.getFreeValue();
				int[]keys = keyNumMap.getKeys();
				int[] values = keyNumMap.getValues();
				for(int keysI = keys.Length-1;keysI>=0;keysI--)
				{
					int k = keys[keysI];
					if(k!=bo)
					{
						// The contains test makes a key absent from the other map fail even if get
						// returns a value equal to ours. For ours {3:5} against theirs {3:5}, both
						// tests pass.
						if(values[keysI]!=vE.get(k) || !vE.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(keyNumMap!=null)
			return false;
		if(mB.boxItemMap!=null)
		{
			if(boxItemMap==null)
				return false;
			if(boxItemMap.size()!=mB.boxItemMap.size())
				return false;
			IntObjectMap<ActivityBoxItemData> vE = mB.boxItemMap;
			if(!boxItemMap.isEmpty())
			{
				int bo = boxItemMap.getFreeValue();
				int[]keys = boxItemMap.getKeys();
				ActivityBoxItemData[] values = boxItemMap.getValues();
				for(int keysI = keys.Length-1;keysI>=0;keysI--)
				{
					int k = keys[keysI];
					if(k!=bo)
					{
						ActivityBoxItemData v1 = values[keysI];
						ActivityBoxItemData v2=vE.get(k);
						// Items match when both are null or when v1.dataEquals(v2) holds; a null
						// on only one side returns false.
						if(v2!=null)
						{
							if(v1==null)
								return false;
							if(!v1.dataEquals(v2))
							{
								return false;
							}
						}
						else if(v1!=null)
							return false;
					}
				}
			}
		}
		else if(boxItemMap!=null)
			return false;
		if(startTime!=mB.startTime)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("dayFlag");
		writer.sb.Append(':');
		writer.sb.Append(dayFlag);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("keyNumMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(keyNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(keyNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!keyNumMap.isEmpty())
			{
				int ghg=keyNumMap.getFreeValue();
				int[] keys=keyNumMap.getKeys();
				int[] values=keyNumMap.getValues();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						int v=values[keyI];
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						writer.sb.Append(v);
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
		writer.writeTabs();
		writer.sb.Append("boxItemMap");
		writer.sb.Append(':');
		// Each entry prints as "key:" followed by the item's own nested text, one entry per line,
		// inside braces.
		writer.sb.Append("Map<int,ActivityBoxItemData>");
		if(boxItemMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(boxItemMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!boxItemMap.isEmpty())
			{
				int ghg=boxItemMap.getFreeValue();
				int[] keys=boxItemMap.getKeys();
				ActivityBoxItemData[] values=boxItemMap.getValues();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						ActivityBoxItemData v=values[keyI];
						writer.writeTabs();
						writer.sb.Append(k1);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							// A null item prints as "ActivityBoxItemData=null" after its key.
							writer.sb.Append("ActivityBoxItemData=null");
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
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		return;
	}

	public override void initDefault()
	{
		// Empty maps let a fresh object be written without reaching nullObjError.
		keyNumMap=new IntIntMap();
		boxItemMap=new IntObjectMap<ActivityBoxItemData>();
		return;
	}

	protected override void toRelease(DataPool pool)
	{
		// Restores default values and drops the map references so a pooled instance holds none of
		// its old entries.
		dayFlag=(int)(0);
		isOpen=false;
		keyNumMap=null;
		boxItemMap=null;
		startTime=0L;
		return;
	}
}
