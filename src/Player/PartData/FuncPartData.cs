/*
 * Tracks a set of opened function IDs and a map of function tool records keyed by long, and
 * carries both through the engine's BaseData life cycle: binary read and write in a full and a
 * simple format, shallow and deep copy, equality, text dump, default init and pool release. Each
 * method walks the two fields in the same order, funcOpenSet then funcToolDatas, so the read and
 * write of one format must stay in step. Read and deep copy clear and reuse containers that exist
 * and create them when null, so a released instance with both fields null can still be filled.
 * Write and deep copy report null fields through nullObjError.
 */
using ShineEngine;

/// <summary>
/// 功能部件数据
/// </summary>
public class FuncPartData:BaseData
{
	/// <summary>
	/// 已开启的功能组
	/// </summary>
	public IntSet funcOpenSet;

	/// <summary>
	/// 功能插件数据组(key:插件类型&lt;&lt;32|功能ID)
	/// </summary>
	public LongObjectMap<FuncToolData> funcToolDatas;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2011;

	/// <summary>
	/// Only sets the type ID; both fields stay null until initDefault, a read or a copy creates
	/// them.
	/// </summary>
	public FuncPartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "FuncPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format brackets the fields between startReadObj and endReadObj using the
		// returned offset, as toWriteBytesFull does with startWriteObj and endWriteObj; the simple
		// methods omit this, so each format must be read by its matching method.
		int _off=stream.startReadObj();

		{
			// The length prefix comes first; an existing set is cleared so no IDs from an earlier
			// fill remain and grown to that size, while a null set, as after toRelease, is
			// replaced by a new one.
			int funcOpenSetLen=stream.readLen();
			if(funcOpenSet!=null)
			{
				funcOpenSet.clear();
				funcOpenSet.ensureCapacity(funcOpenSetLen);
			}
			else
			{
				funcOpenSet=new IntSet();
			}
			IntSet funcOpenSetT=funcOpenSet;
			// The countdown index is unused; it just runs the body once per element announced by
			// the length.
			for(int funcOpenSetI=funcOpenSetLen - 1;funcOpenSetI >= 0;--funcOpenSetI)
			{
				int funcOpenSetV;
				funcOpenSetV=stream.readInt();
				funcOpenSetT.add(funcOpenSetV);
			}
		}
		{
			int funcToolDatasLen=stream.readLen();
			if(funcToolDatas!=null)
			{
				funcToolDatas.clear();
				funcToolDatas.ensureCapacity(funcToolDatasLen);
			}
			else
			{
				// The new map is sized from the stream length, whereas the set above is created
				// with default capacity.
				funcToolDatas=new LongObjectMap<FuncToolData>(funcToolDatasLen);
			}
			LongObjectMap<FuncToolData> funcToolDatasT=funcToolDatas;
			for(int funcToolDatasI=funcToolDatasLen - 1;funcToolDatasI >= 0;--funcToolDatasI)
			{
				long funcToolDatasK;
				FuncToolData funcToolDatasV;
				// Each entry is a long key followed by a full-format data object, the order
				// toWriteBytesFull writes them in.
				funcToolDatasK=stream.readLong();
				{
					// The object comes back as BaseData with its own runtime type, so it is
					// checked before being stored as a FuncToolData.
					BaseData funcToolDatasV_b=stream.readDataFullNotNull();
					if(funcToolDatasV_b!=null)
					{
						if(funcToolDatasV_b is FuncToolData)
						{
							funcToolDatasV=(FuncToolData)funcToolDatasV_b;
						}
						else
						{
							// An object of another type is turned into a fresh FuncToolData by
							// shadow-copying its fields; IsAssignableFrom passes only when the
							// read type is FuncToolData or one of its base types, and any other
							// type is passed to throwTypeReadError first.
							funcToolDatasV=new FuncToolData();
							if(!funcToolDatasV_b.GetType().IsAssignableFrom(typeof(FuncToolData)))
							{
								stream.throwTypeReadError(typeof(FuncToolData),funcToolDatasV_b.GetType());
							}
							funcToolDatasV.shadowCopy(funcToolDatasV_b);
						}
					}
					else
					{
						// A null result is stored as a null value under its key.
						funcToolDatasV=null;
					}
				}
				funcToolDatasT.put(funcToolDatasK,funcToolDatasV);
			}
		}

		// Closes the object block opened with the offset taken at the start of this method.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the object block that toReadBytesFull expects; it is closed with the same offset
		// at the end.
		int _off=stream.startWriteObj();

		if(funcOpenSet!=null)
		{
			// The length written here is what the reader loops on, so the loop below must write
			// one element per stored ID.
			stream.writeLen(funcOpenSet.size());
			if(!funcOpenSet.isEmpty())
			{
				// getKeys exposes the backing slot array, which can be longer than size(); slots
				// holding getFreeValue() are empty and skipped. Example: slots [F,4,F,9], with F
				// the free value, write 9 then 4 after a length of 2.
				int funcOpenSetFree=funcOpenSet.getFreeValue();
				int[] funcOpenSetKeys=funcOpenSet.getKeys();
				for(int funcOpenSetI=funcOpenSetKeys.Length - 1;funcOpenSetI >= 0;--funcOpenSetI)
				{
					int funcOpenSetV=funcOpenSetKeys[funcOpenSetI];
					if(funcOpenSetV!=funcOpenSetFree)
					{
						stream.writeInt(funcOpenSetV);
					}
				}
			}
		}
		else
		{
			// For a null set no length is written for the field; nullObjError reports the field
			// name.
			nullObjError("funcOpenSet");
		}
		if(funcToolDatas!=null)
		{
			stream.writeLen(funcToolDatas.size());
			if(!funcToolDatas.isEmpty())
			{
				long funcToolDatasFree=funcToolDatas.getFreeValue();
				long[] funcToolDatasKeys=funcToolDatas.getKeys();
				// Keys and values are parallel slot arrays, so the same index yields an entry's
				// value.
				FuncToolData[] funcToolDatasValues=funcToolDatas.getValues();
				for(int funcToolDatasI=funcToolDatasKeys.Length - 1;funcToolDatasI >= 0;--funcToolDatasI)
				{
					long funcToolDatasK=funcToolDatasKeys[funcToolDatasI];
					if(funcToolDatasK!=funcToolDatasFree)
					{
						FuncToolData funcToolDatasV=funcToolDatasValues[funcToolDatasI];
						// The key goes out before the value is checked, so a null value leaves its
						// key in the stream followed only by the nullObjError report.
						stream.writeLong(funcToolDatasK);
						if(funcToolDatasV!=null)
						{
							// writeDataFullNotNull pairs with readDataFullNotNull in
							// toReadBytesFull.
							stream.writeDataFullNotNull(funcToolDatasV);
						}
						else
						{
							nullObjError("funcToolDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcToolDatas");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Same element layout as the full read, without the object bracketing.
			int funcOpenSetLen=stream.readLen();
			if(funcOpenSet!=null)
			{
				funcOpenSet.clear();
				funcOpenSet.ensureCapacity(funcOpenSetLen);
			}
			else
			{
				funcOpenSet=new IntSet();
			}
			IntSet funcOpenSetT=funcOpenSet;
			for(int funcOpenSetI=funcOpenSetLen - 1;funcOpenSetI >= 0;--funcOpenSetI)
			{
				int funcOpenSetV;
				funcOpenSetV=stream.readInt();
				funcOpenSetT.add(funcOpenSetV);
			}
		}
		{
			int funcToolDatasLen=stream.readLen();
			if(funcToolDatas!=null)
			{
				funcToolDatas.clear();
				funcToolDatas.ensureCapacity(funcToolDatasLen);
			}
			else
			{
				funcToolDatas=new LongObjectMap<FuncToolData>(funcToolDatasLen);
			}
			LongObjectMap<FuncToolData> funcToolDatasT=funcToolDatas;
			for(int funcToolDatasI=funcToolDatasLen - 1;funcToolDatasI >= 0;--funcToolDatasI)
			{
				long funcToolDatasK;
				FuncToolData funcToolDatasV;
				funcToolDatasK=stream.readLong();
				// The simple format casts the read object directly, so a value of another type
				// throws InvalidCastException instead of being converted as in the full read.
				funcToolDatasV=(FuncToolData)stream.readDataSimpleNotNull();
				funcToolDatasT.put(funcToolDatasK,funcToolDatasV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same field and element order as toWriteBytesFull, without bracketing; values use
		// writeDataSimpleNotNull to match toReadBytesSimple.
		if(funcOpenSet!=null)
		{
			stream.writeLen(funcOpenSet.size());
			if(!funcOpenSet.isEmpty())
			{
				int funcOpenSetFree=funcOpenSet.getFreeValue();
				int[] funcOpenSetKeys=funcOpenSet.getKeys();
				for(int funcOpenSetI=funcOpenSetKeys.Length - 1;funcOpenSetI >= 0;--funcOpenSetI)
				{
					int funcOpenSetV=funcOpenSetKeys[funcOpenSetI];
					if(funcOpenSetV!=funcOpenSetFree)
					{
						stream.writeInt(funcOpenSetV);
					}
				}
			}
		}
		else
		{
			nullObjError("funcOpenSet");
		}
		if(funcToolDatas!=null)
		{
			stream.writeLen(funcToolDatas.size());
			if(!funcToolDatas.isEmpty())
			{
				long funcToolDatasFree=funcToolDatas.getFreeValue();
				long[] funcToolDatasKeys=funcToolDatas.getKeys();
				FuncToolData[] funcToolDatasValues=funcToolDatas.getValues();
				for(int funcToolDatasI=funcToolDatasKeys.Length - 1;funcToolDatasI >= 0;--funcToolDatasI)
				{
					long funcToolDatasK=funcToolDatasKeys[funcToolDatasI];
					if(funcToolDatasK!=funcToolDatasFree)
					{
						FuncToolData funcToolDatasV=funcToolDatasValues[funcToolDatasI];
						stream.writeLong(funcToolDatasK);
						if(funcToolDatasV!=null)
						{
							stream.writeDataSimpleNotNull(funcToolDatasV);
						}
						else
						{
							nullObjError("funcToolDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcToolDatas");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this instance unchanged.
		if(!(data is FuncPartData))
			return;

		FuncPartData mData=(FuncPartData)data;

		// Shares the source's containers rather than copying them, so later changes through either
		// instance show in both.
		funcOpenSet=mData.funcOpenSet;
		funcToolDatas=mData.funcToolDatas;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FuncPartData))
			return;

		FuncPartData mData=(FuncPartData)data;

		// A present source container is rebuilt into this instance's own container, reusing it
		// when it already exists.
		if(mData.funcOpenSet!=null)
		{
			if(funcOpenSet!=null)
			{
				funcOpenSet.clear();
				funcOpenSet.ensureCapacity(mData.funcOpenSet.size());
			}
			else
			{
				funcOpenSet=new IntSet();
			}
			IntSet funcOpenSetT=funcOpenSet;
			if(!mData.funcOpenSet.isEmpty())
			{
				int funcOpenSetFree=mData.funcOpenSet.getFreeValue();
				int[] funcOpenSetKeys=mData.funcOpenSet.getKeys();
				for(int funcOpenSetI=funcOpenSetKeys.Length - 1;funcOpenSetI >= 0;--funcOpenSetI)
				{
					int funcOpenSetV=funcOpenSetKeys[funcOpenSetI];
					if(funcOpenSetV!=funcOpenSetFree)
					{
						funcOpenSetT.add(funcOpenSetV);
					}
				}
			}
		}
		else
		{
			// A null source field makes this field null as well before reporting it.
			funcOpenSet=null;
			nullObjError("funcOpenSet");
		}
		if(mData.funcToolDatas!=null)
		{
			if(funcToolDatas!=null)
			{
				funcToolDatas.clear();
				funcToolDatas.ensureCapacity(mData.funcToolDatas.size());
			}
			else
			{
				funcToolDatas=new LongObjectMap<FuncToolData>(mData.funcToolDatas.size());
			}
			LongObjectMap<FuncToolData> funcToolDatasT=funcToolDatas;
			if(!mData.funcToolDatas.isEmpty())
			{
				long funcToolDatasFree=mData.funcToolDatas.getFreeValue();
				long[] funcToolDatasKeys=mData.funcToolDatas.getKeys();
				FuncToolData[] funcToolDatasValues=mData.funcToolDatas.getValues();
				for(int funcToolDatasI=funcToolDatasKeys.Length - 1;funcToolDatasI >= 0;--funcToolDatasI)
				{
					long funcToolDatasK=funcToolDatasKeys[funcToolDatasI];
					if(funcToolDatasK!=funcToolDatasFree)
					{
						FuncToolData funcToolDatasV=funcToolDatasValues[funcToolDatasI];
						if(funcToolDatasV!=null)
						{
							// Each record is cloned, so the copy's tool records are independent of
							// the source's while keys stay the same.
							funcToolDatasT.put(funcToolDatasK,(FuncToolData)funcToolDatasV.clone());
						}
						else
						{
							// A null value is kept as null under the same key, then reported.
							funcToolDatasT.put(funcToolDatasK,null);
							nullObjError("funcToolDatasV");
						}
					}
				}
			}
		}
		else
		{
			funcToolDatas=null;
			nullObjError("funcToolDatas");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is a FuncPartData; any other type throws InvalidCastException.
		FuncPartData mData=(FuncPartData)data;

		if(mData.funcOpenSet!=null)
		{
			if(funcOpenSet==null)
				return false;
			// Equal sizes plus every ID of this set being in the other prove the sets equal
			// without a reverse pass.
			if(funcOpenSet.size()!=mData.funcOpenSet.size())
				return false;
			if(!funcOpenSet.isEmpty())
			{
				int funcOpenSetFree=funcOpenSet.getFreeValue();
				int[] funcOpenSetKeys=funcOpenSet.getKeys();
				for(int funcOpenSetI=funcOpenSetKeys.Length - 1;funcOpenSetI >= 0;--funcOpenSetI)
				{
					int funcOpenSetV=funcOpenSetKeys[funcOpenSetI];
					if(funcOpenSetV!=funcOpenSetFree && !mData.funcOpenSet.contains(funcOpenSetV))
						return false;
				}
			}
		}
		else if(funcOpenSet!=null)
			return false;
		if(mData.funcToolDatas!=null)
		{
			if(funcToolDatas==null)
				return false;
			if(funcToolDatas.size()!=mData.funcToolDatas.size())
				return false;
			if(!funcToolDatas.isEmpty())
			{
				long funcToolDatasFree=funcToolDatas.getFreeValue();
				long[] funcToolDatasKeys=funcToolDatas.getKeys();
				FuncToolData[] funcToolDatasValues=funcToolDatas.getValues();
				for(int funcToolDatasI=funcToolDatasKeys.Length - 1;funcToolDatasI >= 0;--funcToolDatasI)
				{
					long funcToolDatasK=funcToolDatasKeys[funcToolDatasI];
					if(funcToolDatasK==funcToolDatasFree)
						continue;
					if(!mData.funcToolDatas.contains(funcToolDatasK))
						return false;
					// Values must be null on both sides or present on both and dataEquals; a null
					// on one side only fails.
					if(mData.funcToolDatas.get(funcToolDatasK)!=null)
					{
						if(funcToolDatasValues[funcToolDatasI]==null)
							return false;
						if(!funcToolDatasValues[funcToolDatasI].dataEquals(mData.funcToolDatas.get(funcToolDatasK)))
							return false;
					}
					else if(funcToolDatasValues[funcToolDatasI]!=null)
						return false;
				}
			}
		}
		else if(funcToolDatas!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints e.g. funcOpenSet:Set<int>(2), a newline, then a braced block with one tabbed ID
		// per line; a null set prints funcOpenSet:Set<int>=null instead.
		writer.writeTabs();
		writer.sb.Append("funcOpenSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(funcOpenSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcOpenSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcOpenSet.isEmpty())
			{
				int funcOpenSetFree=funcOpenSet.getFreeValue();
				int[] funcOpenSetKeys=funcOpenSet.getKeys();
				for(int funcOpenSetI=funcOpenSetKeys.Length - 1;funcOpenSetI >= 0;--funcOpenSetI)
				{
					int funcOpenSetV=funcOpenSetKeys[funcOpenSetI];
					if(funcOpenSetV!=funcOpenSetFree)
					{
						writer.writeTabs();
						writer.sb.Append(funcOpenSetV);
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
		writer.sb.Append("funcToolDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<long,FuncToolData>");
		if(funcToolDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcToolDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcToolDatas.isEmpty())
			{
				long funcToolDatasFree=funcToolDatas.getFreeValue();
				long[] funcToolDatasKeys=funcToolDatas.getKeys();
				FuncToolData[] funcToolDatasValues=funcToolDatas.getValues();
				for(int funcToolDatasI=funcToolDatasKeys.Length - 1;funcToolDatasI >= 0;--funcToolDatasI)
				{
					long funcToolDatasK=funcToolDatasKeys[funcToolDatasI];
					if(funcToolDatasK==funcToolDatasFree)
						continue;
					FuncToolData funcToolDatasV=funcToolDatasValues[funcToolDatasI];
					writer.writeTabs();
					writer.sb.Append(funcToolDatasK);
					writer.sb.Append(':');
					if(funcToolDatasV!=null)
					{
						// Each record prints through its own writeDataString after the key and
						// colon.
						funcToolDatasV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("FuncToolData=null");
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
		// Gives both fields empty containers, which write and deep copy need to avoid nullObjError
		// reports.
		funcOpenSet=new IntSet();
		funcToolDatas=new LongObjectMap<FuncToolData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the containers instead of clearing them, so a pooled instance needs initDefault or
		// a read before it is written.
		funcOpenSet=null;
		funcToolDatas=null;
	}
}
