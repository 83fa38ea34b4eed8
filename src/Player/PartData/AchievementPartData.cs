/*
 * Holds the achievement part's two maps, running achievements and completed ones, both keyed by
 * achievement ID. It moves them through the engine's data contract: full and simple byte reads and
 * writes, shallow and deep copy, equality, text output, defaults and pool release. Each map is
 * written as a length followed by key/value pairs, first runningDatas and then completeDatas, and
 * each read method must consume them in that same order. The full form wraps the fields in an
 * object block and accepts a base-type value; the simple form reads values by a direct cast.
 */
using ShineEngine;

/// <summary>
/// 成就部件数据
/// </summary>
public class AchievementPartData:BaseData
{
	/// <summary>
	/// 进行中的成就(key:成就ID)
	/// </summary>
	public IntObjectMap<AchievementData> runningDatas;

	/// <summary>
	/// 完成的成就(key:成就ID)
	/// </summary>
	public IntObjectMap<AchievementCompleteData> completeDatas;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2023;

	public AchievementPartData()
	{
		// Stamps this class's type ID, 2023, onto every instance.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AchievementPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed to endReadObj at the end, bracketing both maps in one
		// object block.
		int _off=stream.startReadObj();

		{
			int runningDatasLen=stream.readLen();
			// An existing map is cleared and resized rather than replaced, so anything holding its
			// reference sees the new contents; a null map is created with the read length as its
			// capacity.
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(runningDatasLen);
			}
			else
			{
				runningDatas=new IntObjectMap<AchievementData>(runningDatasLen);
			}
			IntObjectMap<AchievementData> runningDatasT=runningDatas;
			// The loop counts down only to run len times; e.g. a length of 3 reads three key/value
			// pairs, each key first.
			for(int runningDatasI=runningDatasLen - 1;runningDatasI >= 0;--runningDatasI)
			{
				int runningDatasK;
				AchievementData runningDatasV;
				runningDatasK=stream.readInt();
				{
					// The value follows its key; the null check below guards the result before its
					// type is tested.
					BaseData runningDatasV_b=stream.readDataFullNotNull();
					if(runningDatasV_b!=null)
					{
						if(runningDatasV_b is AchievementData)
						{
							runningDatasV=(AchievementData)runningDatasV_b;
						}
						else
						{
							runningDatasV=new AchievementData();
							// This passes only when the read object's type is a base type of
							// AchievementData; otherwise throwTypeReadError is called first. The
							// fields are then shadow-copied into a new AchievementData.
							if(!runningDatasV_b.GetType().IsAssignableFrom(typeof(AchievementData)))
							{
								stream.throwTypeReadError(typeof(AchievementData),runningDatasV_b.GetType());
							}
							runningDatasV.shadowCopy(runningDatasV_b);
						}
					}
					else
					{
						runningDatasV=null;
					}
				}
				runningDatasT.put(runningDatasK,runningDatasV);
			}
		}
		{
			// Same layout as runningDatas, so this block must stay after it to match the write
			// order.
			int completeDatasLen=stream.readLen();
			if(completeDatas!=null)
			{
				completeDatas.clear();
				completeDatas.ensureCapacity(completeDatasLen);
			}
			else
			{
				completeDatas=new IntObjectMap<AchievementCompleteData>(completeDatasLen);
			}
			IntObjectMap<AchievementCompleteData> completeDatasT=completeDatas;
			for(int completeDatasI=completeDatasLen - 1;completeDatasI >= 0;--completeDatasI)
			{
				int completeDatasK;
				AchievementCompleteData completeDatasV;
				completeDatasK=stream.readInt();
				{
					BaseData completeDatasV_b=stream.readDataFullNotNull();
					if(completeDatasV_b!=null)
					{
						if(completeDatasV_b is AchievementCompleteData)
						{
							completeDatasV=(AchievementCompleteData)completeDatasV_b;
						}
						else
						{
							completeDatasV=new AchievementCompleteData();
							// Same base-type rule as for running achievements: a base-type value
							// is copied into a new AchievementCompleteData.
							if(!completeDatasV_b.GetType().IsAssignableFrom(typeof(AchievementCompleteData)))
							{
								stream.throwTypeReadError(typeof(AchievementCompleteData),completeDatasV_b.GetType());
							}
							completeDatasV.shadowCopy(completeDatasV_b);
						}
					}
					else
					{
						completeDatasV=null;
					}
				}
				completeDatasT.put(completeDatasK,completeDatasV);
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Must mirror toReadBytesFull field for field: open block, runningDatas, completeDatas,
		// close block.
		int _off=stream.startWriteObj();

		if(runningDatas!=null)
		{
			// The count is written before any slot is visited, and the reader loops exactly that
			// many times.
			stream.writeLen(runningDatas.size());
			if(!runningDatas.isEmpty())
			{
				// Slots whose key equals the map's free value are skipped, so only stored entries
				// are written; e.g. slots keyed {free,7,12} write 12 and then 7, each with its
				// value.
				int runningDatasFree=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				AchievementData[] runningDatasValues=runningDatas.getValues();
				// Walks the backing key and value arrays by slot, so pairs come out in slot order,
				// not sorted by achievement ID.
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFree)
					{
						AchievementData runningDatasV=runningDatasValues[runningDatasI];
						stream.writeInt(runningDatasK);
						if(runningDatasV!=null)
						{
							stream.writeDataFullNotNull(runningDatasV);
						}
						else
						{
							// A null value has already had its key written, and is reported
							// through nullObjError.
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			// A null map writes no length and is reported through nullObjError.
			nullObjError("runningDatas");
		}
		if(completeDatas!=null)
		{
			stream.writeLen(completeDatas.size());
			if(!completeDatas.isEmpty())
			{
				// Same free-slot skip and null reports as for runningDatas.
				int completeDatasFree=completeDatas.getFreeValue();
				int[] completeDatasKeys=completeDatas.getKeys();
				AchievementCompleteData[] completeDatasValues=completeDatas.getValues();
				for(int completeDatasI=completeDatasKeys.Length - 1;completeDatasI >= 0;--completeDatasI)
				{
					int completeDatasK=completeDatasKeys[completeDatasI];
					if(completeDatasK!=completeDatasFree)
					{
						AchievementCompleteData completeDatasV=completeDatasValues[completeDatasI];
						stream.writeInt(completeDatasK);
						if(completeDatasV!=null)
						{
							stream.writeDataFullNotNull(completeDatasV);
						}
						else
						{
							nullObjError("completeDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeDatas");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Simple form: no object block around the fields, matching toWriteBytesSimple.
			int runningDatasLen=stream.readLen();
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(runningDatasLen);
			}
			else
			{
				runningDatas=new IntObjectMap<AchievementData>(runningDatasLen);
			}
			IntObjectMap<AchievementData> runningDatasT=runningDatas;
			// Same count-driven loop and key-then-value order as the full read.
			for(int runningDatasI=runningDatasLen - 1;runningDatasI >= 0;--runningDatasI)
			{
				int runningDatasK;
				AchievementData runningDatasV;
				runningDatasK=stream.readInt();
				// A direct cast with no base-type fallback, unlike the full read; a value of
				// another type throws InvalidCastException.
				runningDatasV=(AchievementData)stream.readDataSimpleNotNull();
				runningDatasT.put(runningDatasK,runningDatasV);
			}
		}
		{
			int completeDatasLen=stream.readLen();
			if(completeDatas!=null)
			{
				completeDatas.clear();
				completeDatas.ensureCapacity(completeDatasLen);
			}
			else
			{
				completeDatas=new IntObjectMap<AchievementCompleteData>(completeDatasLen);
			}
			IntObjectMap<AchievementCompleteData> completeDatasT=completeDatas;
			for(int completeDatasI=completeDatasLen - 1;completeDatasI >= 0;--completeDatasI)
			{
				int completeDatasK;
				AchievementCompleteData completeDatasV;
				completeDatasK=stream.readInt();
				// Same direct cast for completed achievements.
				completeDatasV=(AchievementCompleteData)stream.readDataSimpleNotNull();
				completeDatasT.put(completeDatasK,completeDatasV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as the full write, but without the object block and with the simple value
		// encoding; pairs with toReadBytesSimple.
		if(runningDatas!=null)
		{
			stream.writeLen(runningDatas.size());
			if(!runningDatas.isEmpty())
			{
				int runningDatasFree=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				AchievementData[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFree)
					{
						AchievementData runningDatasV=runningDatasValues[runningDatasI];
						stream.writeInt(runningDatasK);
						if(runningDatasV!=null)
						{
							stream.writeDataSimpleNotNull(runningDatasV);
						}
						else
						{
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			// As in the full write, a null map writes nothing for this field.
			nullObjError("runningDatas");
		}
		if(completeDatas!=null)
		{
			stream.writeLen(completeDatas.size());
			if(!completeDatas.isEmpty())
			{
				int completeDatasFree=completeDatas.getFreeValue();
				int[] completeDatasKeys=completeDatas.getKeys();
				AchievementCompleteData[] completeDatasValues=completeDatas.getValues();
				for(int completeDatasI=completeDatasKeys.Length - 1;completeDatasI >= 0;--completeDatasI)
				{
					int completeDatasK=completeDatasKeys[completeDatasI];
					if(completeDatasK!=completeDatasFree)
					{
						AchievementCompleteData completeDatasV=completeDatasValues[completeDatasI];
						stream.writeInt(completeDatasK);
						if(completeDatasV!=null)
						{
							stream.writeDataSimpleNotNull(completeDatasV);
						}
						else
						{
							nullObjError("completeDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("completeDatas");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this instance unchanged.
		if(!(data is AchievementPartData))
			return;

		AchievementPartData mData=(AchievementPartData)data;

		// Shares the source's map instances, so a later change made through either object is seen
		// by both.
		runningDatas=mData.runningDatas;
		completeDatas=mData.completeDatas;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AchievementPartData))
			return;

		AchievementPartData mData=(AchievementPartData)data;

		// Deep copy rebuilds both maps from the source; a null source map nulls this field.
		if(mData.runningDatas!=null)
		{
			// This object's own map is reused when present and then filled with clones of each
			// source value, so afterwards neither side shares AchievementData objects.
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(mData.runningDatas.size());
			}
			else
			{
				runningDatas=new IntObjectMap<AchievementData>(mData.runningDatas.size());
			}
			IntObjectMap<AchievementData> runningDatasT=runningDatas;
			// An empty source leaves this map cleared and empty.
			if(!mData.runningDatas.isEmpty())
			{
				int runningDatasFree=mData.runningDatas.getFreeValue();
				int[] runningDatasKeys=mData.runningDatas.getKeys();
				AchievementData[] runningDatasValues=mData.runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK!=runningDatasFree)
					{
						AchievementData runningDatasV=runningDatasValues[runningDatasI];
						if(runningDatasV!=null)
						{
							// clone gives each key its own AchievementData copy.
							runningDatasT.put(runningDatasK,(AchievementData)runningDatasV.clone());
						}
						else
						{
							// A null source value stays null here and is reported, so the key is
							// still present.
							runningDatasT.put(runningDatasK,null);
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			// A null source map leaves this field null as well, and is reported.
			runningDatas=null;
			nullObjError("runningDatas");
		}
		if(mData.completeDatas!=null)
		{
			if(completeDatas!=null)
			{
				completeDatas.clear();
				completeDatas.ensureCapacity(mData.completeDatas.size());
			}
			else
			{
				completeDatas=new IntObjectMap<AchievementCompleteData>(mData.completeDatas.size());
			}
			IntObjectMap<AchievementCompleteData> completeDatasT=completeDatas;
			if(!mData.completeDatas.isEmpty())
			{
				int completeDatasFree=mData.completeDatas.getFreeValue();
				int[] completeDatasKeys=mData.completeDatas.getKeys();
				AchievementCompleteData[] completeDatasValues=mData.completeDatas.getValues();
				for(int completeDatasI=completeDatasKeys.Length - 1;completeDatasI >= 0;--completeDatasI)
				{
					int completeDatasK=completeDatasKeys[completeDatasI];
					if(completeDatasK!=completeDatasFree)
					{
						AchievementCompleteData completeDatasV=completeDatasValues[completeDatasI];
						if(completeDatasV!=null)
						{
							// Completed entries are cloned the same way.
							completeDatasT.put(completeDatasK,(AchievementCompleteData)completeDatasV.clone());
						}
						else
						{
							completeDatasT.put(completeDatasK,null);
							nullObjError("completeDatasV");
						}
					}
				}
			}
		}
		else
		{
			completeDatas=null;
			nullObjError("completeDatas");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so data must be an AchievementPartData.
		AchievementPartData mData=(AchievementPartData)data;

		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;
			// Equal sizes, plus every key of this map being found in the other, means both hold
			// the same key set; e.g. {1,2} against {1,3} fails at key 2.
			if(runningDatas.size()!=mData.runningDatas.size())
				return false;
			if(!runningDatas.isEmpty())
			{
				// Only this map's slots are walked; the other map is probed by key with contains
				// and get.
				int runningDatasFree=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				AchievementData[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK==runningDatasFree)
						continue;
					if(!mData.runningDatas.contains(runningDatasK))
						return false;
					// Values are compared with dataEquals; a null matches only a null.
					if(mData.runningDatas.get(runningDatasK)!=null)
					{
						if(runningDatasValues[runningDatasI]==null)
							return false;
						if(!runningDatasValues[runningDatasI].dataEquals(mData.runningDatas.get(runningDatasK)))
							return false;
					}
					else if(runningDatasValues[runningDatasI]!=null)
						return false;
				}
			}
		}
		else if(runningDatas!=null)
			return false;
		// Completed achievements follow the same rules, and both maps must match for the result to
		// be true.
		if(mData.completeDatas!=null)
		{
			if(completeDatas==null)
				return false;
			if(completeDatas.size()!=mData.completeDatas.size())
				return false;
			if(!completeDatas.isEmpty())
			{
				int completeDatasFree=completeDatas.getFreeValue();
				int[] completeDatasKeys=completeDatas.getKeys();
				AchievementCompleteData[] completeDatasValues=completeDatas.getValues();
				for(int completeDatasI=completeDatasKeys.Length - 1;completeDatasI >= 0;--completeDatasI)
				{
					int completeDatasK=completeDatasKeys[completeDatasI];
					if(completeDatasK==completeDatasFree)
						continue;
					if(!mData.completeDatas.contains(completeDatasK))
						return false;
					if(mData.completeDatas.get(completeDatasK)!=null)
					{
						if(completeDatasValues[completeDatasI]==null)
							return false;
						if(!completeDatasValues[completeDatasI].dataEquals(mData.completeDatas.get(completeDatasK)))
							return false;
					}
					else if(completeDatasValues[completeDatasI]!=null)
						return false;
				}
			}
		}
		else if(completeDatas!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes e.g. 'runningDatas:Map<int,AchievementData>(2)', then each entry as key, colon
		// and value inside braces, or '=null' for a null map.
		writer.writeTabs();
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			// The entry count goes in parentheses before the brace block.
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!runningDatas.isEmpty())
			{
				int runningDatasFree=runningDatas.getFreeValue();
				int[] runningDatasKeys=runningDatas.getKeys();
				AchievementData[] runningDatasValues=runningDatas.getValues();
				for(int runningDatasI=runningDatasKeys.Length - 1;runningDatasI >= 0;--runningDatasI)
				{
					int runningDatasK=runningDatasKeys[runningDatasI];
					if(runningDatasK==runningDatasFree)
						continue;
					AchievementData runningDatasV=runningDatasValues[runningDatasI];
					writer.writeTabs();
					writer.sb.Append(runningDatasK);
					writer.sb.Append(':');
					if(runningDatasV!=null)
					{
						runningDatasV.writeDataString(writer);
					}
					else
					{
						// A null value prints as its type name followed by '=null'.
						writer.sb.Append("AchievementData=null");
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
		// Each field ends with a line break, so the two fields print as separate blocks.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("completeDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementCompleteData>");
		if(completeDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!completeDatas.isEmpty())
			{
				int completeDatasFree=completeDatas.getFreeValue();
				int[] completeDatasKeys=completeDatas.getKeys();
				AchievementCompleteData[] completeDatasValues=completeDatas.getValues();
				for(int completeDatasI=completeDatasKeys.Length - 1;completeDatasI >= 0;--completeDatasI)
				{
					int completeDatasK=completeDatasKeys[completeDatasI];
					if(completeDatasK==completeDatasFree)
						continue;
					AchievementCompleteData completeDatasV=completeDatasValues[completeDatasI];
					writer.writeTabs();
					writer.sb.Append(completeDatasK);
					writer.sb.Append(':');
					if(completeDatasV!=null)
					{
						completeDatasV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("AchievementCompleteData=null");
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
		// Fresh empty maps let a newly created instance be written without reaching nullObjError.
		runningDatas=new IntObjectMap<AchievementData>();
		completeDatas=new IntObjectMap<AchievementCompleteData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops both references; because the fields are then null, a later read creates new maps.
		runningDatas=null;
		completeDatas=null;
	}
}
