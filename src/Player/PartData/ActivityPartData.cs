/*
 * Holds a player's activity entries as a map from int key to ActivityData and carries it through
 * each BaseData operation: full and simple binary read and write, shallow and deep copy, equality,
 * text dump, default setup and pool release. Every operation walks the one datas map the same way,
 * as a length followed by key/value pairs. Data must be read in the same mode it was written in,
 * because only full mode wraps the pairs in startObj/endObj markers and runs the value type check.
 * Shadow copy shares the map with the source, while deep copy clones each value into this object's
 * own map.
 */
using ShineEngine;

/// <summary>
/// 活动部件数据
/// </summary>
public class ActivityPartData:BaseData
{
	/// <summary>
	/// 活动数据组(key:活动ID)
	/// </summary>
	public IntObjectMap<ActivityData> datas;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2012;

	public ActivityPartData()
	{
		// Stores the type ID 2012 in the inherited _dataID, so each instance reports the same
		// type.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ActivityPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is passed to endReadObj below, pairing this read with the
		// startWriteObj/endWriteObj bracket in toWriteBytesFull.
		int _off=stream.startReadObj();

		{
			int datasLen=stream.readLen();
			// An existing map is cleared and grown rather than replaced, so any object sharing
			// this map reference (for example after toShadowCopy) sees the new contents; a null
			// map is created with the read length as its capacity.
			if(datas!=null)
			{
				datas.clear();
				datas.ensureCapacity(datasLen);
			}
			else
			{
				datas=new IntObjectMap<ActivityData>(datasLen);
			}
			IntObjectMap<ActivityData> datasT=datas;
			// Runs datasLen times, each pass reading one int key and then one full data object; a
			// length of 0 reads nothing and leaves an empty map.
			for(int datasI=datasLen - 1;datasI >= 0;--datasI)
			{
				int datasK;
				ActivityData datasV;
				datasK=stream.readInt();
				{
					BaseData datasV_b=stream.readDataFullNotNull();
					if(datasV_b!=null)
					{
						// A value of another BaseData type is copied into a new ActivityData
						// through shadowCopy, after checking that its runtime type is one
						// ActivityData can be assigned to; any other type goes to
						// throwTypeReadError.
						if(datasV_b is ActivityData)
						{
							datasV=(ActivityData)datasV_b;
						}
						else
						{
							datasV=new ActivityData();
							if(!datasV_b.GetType().IsAssignableFrom(typeof(ActivityData)))
							{
								stream.throwTypeReadError(typeof(ActivityData),datasV_b.GetType());
							}
							datasV.shadowCopy(datasV_b);
						}
					}
					else
					{
						datasV=null;
					}
				}
				datasT.put(datasK,datasV);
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

		// A null map is not written as an empty one; no length is written and nullObjError is
		// called instead.
		if(datas!=null)
		{
			stream.writeLen(datas.size());
			if(!datas.isEmpty())
			{
				int datasFree=datas.getFreeValue();
				int[] datasKeys=datas.getKeys();
				ActivityData[] datasValues=datas.getValues();
				// Walks the raw key and value arrays from the end, skipping slots whose key equals
				// getFreeValue(), and writes each remaining pair as an int key followed by the
				// full value.
				for(int datasI=datasKeys.Length - 1;datasI >= 0;--datasI)
				{
					int datasK=datasKeys[datasI];
					if(datasK!=datasFree)
					{
						ActivityData datasV=datasValues[datasI];
						stream.writeInt(datasK);
						if(datasV!=null)
						{
							stream.writeDataFullNotNull(datasV);
						}
						else
						{
							nullObjError("datasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("datas");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Simple mode has no object markers and casts each value straight to ActivityData, so
			// the bytes must come from toWriteBytesSimple.
			int datasLen=stream.readLen();
			if(datas!=null)
			{
				datas.clear();
				datas.ensureCapacity(datasLen);
			}
			else
			{
				datas=new IntObjectMap<ActivityData>(datasLen);
			}
			IntObjectMap<ActivityData> datasT=datas;
			for(int datasI=datasLen - 1;datasI >= 0;--datasI)
			{
				int datasK;
				ActivityData datasV;
				datasK=stream.readInt();
				datasV=(ActivityData)stream.readDataSimpleNotNull();
				datasT.put(datasK,datasV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as the full write, but without the object markers and with each value in
		// simple form.
		if(datas!=null)
		{
			stream.writeLen(datas.size());
			if(!datas.isEmpty())
			{
				int datasFree=datas.getFreeValue();
				int[] datasKeys=datas.getKeys();
				ActivityData[] datasValues=datas.getValues();
				for(int datasI=datasKeys.Length - 1;datasI >= 0;--datasI)
				{
					int datasK=datasKeys[datasI];
					if(datasK!=datasFree)
					{
						ActivityData datasV=datasValues[datasI];
						stream.writeInt(datasK);
						if(datasV!=null)
						{
							stream.writeDataSimpleNotNull(datasV);
						}
						else
						{
							nullObjError("datasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("datas");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityPartData))
			return;

		ActivityPartData mData=(ActivityPartData)data;

		// Copies only the reference, so afterwards both objects hold one IntObjectMap and a change
		// made through either is seen by both.
		datas=mData.datas;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityPartData))
			return;

		ActivityPartData mData=(ActivityPartData)data;

		// Deep copy reuses this object's map when it has one, clearing it and sizing it to the
		// source's entry count before refilling.
		if(mData.datas!=null)
		{
			if(datas!=null)
			{
				datas.clear();
				datas.ensureCapacity(mData.datas.size());
			}
			else
			{
				datas=new IntObjectMap<ActivityData>(mData.datas.size());
			}
			IntObjectMap<ActivityData> datasT=datas;
			if(!mData.datas.isEmpty())
			{
				int datasFree=mData.datas.getFreeValue();
				int[] datasKeys=mData.datas.getKeys();
				ActivityData[] datasValues=mData.datas.getValues();
				for(int datasI=datasKeys.Length - 1;datasI >= 0;--datasI)
				{
					int datasK=datasKeys[datasI];
					if(datasK!=datasFree)
					{
						ActivityData datasV=datasValues[datasI];
						if(datasV!=null)
						{
							// Each non-null value is cloned, so the copy owns its own ActivityData
							// objects; a null value is stored as null and reported through
							// nullObjError.
							datasT.put(datasK,(ActivityData)datasV.clone());
						}
						else
						{
							datasT.put(datasK,null);
							nullObjError("datasV");
						}
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well, then reports it.
			datas=null;
			nullObjError("datas");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Two maps match when both are null, or when they have the same size and every key here
		// exists in the other with a value that is null in both or passes dataEquals. Example:
		// {1:a,2:b} against {1:a,3:c} passes the size check (2 and 2) but fails when key 2 is not
		// found.
		ActivityPartData mData=(ActivityPartData)data;

		if(mData.datas!=null)
		{
			if(datas==null)
				return false;
			if(datas.size()!=mData.datas.size())
				return false;
			if(!datas.isEmpty())
			{
				int datasFree=datas.getFreeValue();
				int[] datasKeys=datas.getKeys();
				ActivityData[] datasValues=datas.getValues();
				for(int datasI=datasKeys.Length - 1;datasI >= 0;--datasI)
				{
					int datasK=datasKeys[datasI];
					if(datasK==datasFree)
						continue;
					if(!mData.datas.contains(datasK))
						return false;
					if(mData.datas.get(datasK)!=null)
					{
						if(datasValues[datasI]==null)
							return false;
						if(!datasValues[datasI].dataEquals(mData.datas.get(datasK)))
							return false;
					}
					else if(datasValues[datasI]!=null)
						return false;
				}
			}
		}
		else if(datas!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Produces a line such as datas:Map<int,ActivityData>(2), then a braced block with one
		// tabbed key:value line per entry; a null map gives datas:Map<int,ActivityData>=null
		// instead.
		writer.writeTabs();
		writer.sb.Append("datas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ActivityData>");
		if(datas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(datas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!datas.isEmpty())
			{
				int datasFree=datas.getFreeValue();
				int[] datasKeys=datas.getKeys();
				ActivityData[] datasValues=datas.getValues();
				for(int datasI=datasKeys.Length - 1;datasI >= 0;--datasI)
				{
					int datasK=datasKeys[datasI];
					if(datasK==datasFree)
						continue;
					ActivityData datasV=datasValues[datasI];
					writer.writeTabs();
					writer.sb.Append(datasK);
					writer.sb.Append(':');
					if(datasV!=null)
					{
						datasV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("ActivityData=null");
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
		// Starts with an empty map, so a fresh object serializes as length 0 rather than taking
		// the null branches.
		datas=new IntObjectMap<ActivityData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only drops the map reference; the ActivityData values inside are not passed to the pool
		// here.
		datas=null;
	}
}
