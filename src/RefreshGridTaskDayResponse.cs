/*
 * Decodes a day refresh for grid tasks: a function id, a day index, a map of AchievementData keyed
 * by int, an optional list of GridTaskItemData and an optional GridTaskData. It prints all of them
 * as indented text for debugging, and execute passes the five values in that order to
 * hme.gridTask.OnRefreshDayData. The map has no presence flag on the wire, while the list, each
 * list element and the GridTaskData are each preceded by a boolean presence flag. toRelease nulls
 * the containers and zeroes the ints for pooled reuse.
 */
using ShineEngine;

public class RefreshGridTaskDayResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15685;

	/** 功能ID */
	public int funcId;
	/** 天数 */
	public int dayIndex;
	/** 成就Map<成就组Id,AchievementData> */
	public IntObjectMap<AchievementData> runningDataMap;
	/** 单日任务列表 */
	public SList<GridTaskItemData> taskItemDataList;
	/** 格子任务 */
	public GridTaskData gridTaskData;

	public RefreshGridTaskDayResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshGridTaskDayResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		dayIndex=stream.readInt();
		// The map is prefixed by its entry count. An existing map is cleared and reused, and
		// otherwise a new one is created with that count as its capacity, so the map is non-null
		// after reading.
		int len = stream.readLen();
		if(runningDataMap!=null)
		{
			runningDataMap.clear();
			runningDataMap.ensureCapacity(len);
		}
		else
		{
			runningDataMap=new IntObjectMap<AchievementData>(len);
		}
		IntObjectMap<AchievementData> runningDataMap_table1=runningDataMap;
		// Each entry is an int key followed by one AchievementData, and the loop runs len times,
		// so 2 entries are read as key, value, key, value.
		for(int i=len-1;i>=0;--i)
		{
			int k;k=stream.readInt();
			AchievementData v;BaseData v_obj = stream.readDataFullNotNull();
			if(v_obj!=null)
			{
				if(v_obj is AchievementData)
				{
					v=(AchievementData)v_obj;
				}
				else
				{
					v=new AchievementData();
					// A decoded object of another type is accepted only if it is a base type of
					// AchievementData, and shadowCopy then copies it into a new AchievementData.
					if(!v_obj.GetType().IsAssignableFrom(typeof(AchievementData)))
					{
						stream.throwTypeReadError(typeof(AchievementData),v_obj.GetType());
					}
					v.shadowCopy(v_obj);
				}
			}
			else
			{
				v=null;
			}
			
			runningDataMap_table1.put(k,v);
		}
		
		// A false flag means no list was sent, so the field becomes null rather than empty; a true
		// flag is followed by the count and then the elements.
		if(stream.readBoolean())
		{
			int len_taskItemDataList=stream.readLen();
			if(taskItemDataList!=null)
			{
				taskItemDataList.clear();
				taskItemDataList.ensureCapacity(len_taskItemDataList);
			}
			else
			{
				taskItemDataList=new SList<GridTaskItemData>();
			}
			
			SList<GridTaskItemData> taskItemDataList_list1=taskItemDataList;
			for(int i=len_taskItemDataList-1;i>=0;--i)
			{
				GridTaskItemData v1;
				
				// Each element has its own presence flag, and a false flag stores a null element
				// so positions still match the stream.
				if(stream.readBoolean())
				{
					BaseData v1_obj = stream.readDataFullNotNull();
					if(v1_obj!=null)
					{
						if(v1_obj is GridTaskItemData)
						{
							v1=(GridTaskItemData)v1_obj;
						}
						else
						{
							v1=new GridTaskItemData();
							if(!v1_obj.GetType().IsAssignableFrom(typeof(GridTaskItemData)))
							{
								stream.throwTypeReadError(typeof(GridTaskItemData),v1_obj.GetType());
							}
							v1.shadowCopy(v1_obj);
						}
					}
					else
					{
						v1=null;
					}
				}
				else
				{
					v1=null;
				}
				
				taskItemDataList_list1.add(v1);
			}
		}
		else
		{
			taskItemDataList=null;
		}
		
		// GridTaskData is optional too, so a false flag or a null decoded object leaves the field
		// null.
		if(stream.readBoolean())
		{
			BaseData gridTaskData_obj = stream.readDataFullNotNull();
			if(gridTaskData_obj!=null)
			{
				if(gridTaskData_obj is GridTaskData)
				{
					gridTaskData=(GridTaskData)gridTaskData_obj;
				}
				else
				{
					gridTaskData=new GridTaskData();
					if(!gridTaskData_obj.GetType().IsAssignableFrom(typeof(GridTaskData)))
					{
						stream.throwTypeReadError(typeof(GridTaskData),gridTaskData_obj.GetType());
					}
					gridTaskData.shadowCopy(gridTaskData_obj);
				}
			}
			else
			{
				gridTaskData=null;
			}
		}
		else
		{
			gridTaskData=null;
		}
		
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dayIndex");
		writer.sb.Append(':');
		writer.sb.Append(dayIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("runningDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// This is skipped for an empty map, so only the size 0 and the braces are printed.
			if(!runningDataMap.isEmpty())
			{
				int runningDataMap_freeVal=runningDataMap.getFreeValue();
				int[] runningDataMap_keys=runningDataMap.getKeys();
				AchievementData[] runningDataMap_values=runningDataMap.getValues();
				// Walks the map's key and value arrays from the last slot to the first and skips
				// slots whose key equals the free value as unused, so printed entries follow slot
				// positions.
				for(int runningDataMap_i=runningDataMap_keys.Length-1;runningDataMap_i>=0;--runningDataMap_i)
				{
					int runningDataMap_k=runningDataMap_keys[runningDataMap_i];
					if(runningDataMap_k!=runningDataMap_freeVal)
					{
						AchievementData runningDataMap_v=runningDataMap_values[runningDataMap_i];
						
						writer.writeTabs();
						writer.sb.Append(runningDataMap_k);
						writer.sb.Append(':');
						if(runningDataMap_v!=null)
						{
							runningDataMap_v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AchievementData=null");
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
		writer.sb.Append("taskItemDataList");
		writer.sb.Append(':');
		// The list prints as List<GridTaskItemData>(n) with indexed entries, and a null entry
		// prints as GridTaskItemData=null.
		writer.sb.Append("List<GridTaskItemData>");
		if(taskItemDataList!=null)
		{
			SList<GridTaskItemData> taskItemDataList_list1=taskItemDataList;
			int taskItemDataList_len1=taskItemDataList_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(taskItemDataList_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int taskItemDataList_i1=0;taskItemDataList_i1<taskItemDataList_len1;++taskItemDataList_i1)
			{
				GridTaskItemData v1=taskItemDataList_list1.get(taskItemDataList_i1);
				
				writer.writeTabs();
				writer.sb.Append(taskItemDataList_i1);
				writer.sb.Append(':');
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("GridTaskItemData=null");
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
		writer.sb.Append("gridTaskData");
		writer.sb.Append(':');
		if(gridTaskData!=null)
		{
			gridTaskData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GridTaskData=null");
		}
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		dayIndex=0;
		runningDataMap=null;
		taskItemDataList=null;
		gridTaskData=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.gridTask.OnRefreshDayData(funcId , dayIndex , runningDataMap , taskItemDataList , gridTaskData);
	}
}
