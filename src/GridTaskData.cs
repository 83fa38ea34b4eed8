/*
 * Holds a map from int keys to lists of GridTaskItemData, two int record lists, a score and a
 * joinLevel, and implements the BaseData hooks for byte-stream reading and writing, copying,
 * equality, debug text and pool reset. Every reader and writer handles the fields in the order
 * taskList, scoreRecord, giftRecord, score, joinLevel, with each map entry written as key, inner
 * list length and then its items. The full forms wrap the body in start/end object markers and
 * encode items in the full data form; the simple forms use neither, so each writer pairs only with
 * the matching reader. The map is walked over its raw key and value arrays, skipping slots whose
 * key equals getFreeValue().
 */
using ShineEngine;

/** 任务数据 */
public class GridTaskData:BaseData
{
	/** 数据ID */
	public const int dataID=6426;

	/** 顶格任务列表 */
	public IntObjectMap<SList<GridTaskItemData>> taskList;
	/** 已领取分数任务记录 */
	public IntList scoreRecord;
	/** 已领礼包记录 */
	public IntList giftRecord;
	/** 当前总分 */
	public int score;
	/** 已参加过活动的等级 */
	public int joinLevel;

	public GridTaskData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "GridTaskData";
	}

	/** 读取字节流(完整) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// __lenPos from startReadObj is passed to endReadObj after joinLevel, closing the whole
		// object.
		int __lenPos=stream.startReadObj();
		
		// The map is cleared and reused when present; otherwise it is created presized to the
		// entry count read here.
		int taskListLen=stream.readLen();
		
		if(taskList!=null)
		{
			taskList.clear();
			taskList.ensureCapacity(taskListLen);
		}
		else
		{
			taskList=new IntObjectMap<SList<GridTaskItemData>>(taskListLen);
		}
		
		IntObjectMap<SList<GridTaskItemData>> taskListO=this.taskList;
		
		// Each pass reads one entry: the key, the inner list length and then that many items,
		// always into a freshly created SList, so inner lists held before the read are never
		// reused.
		for(int taskListI=taskListLen-1;taskListI>=0;--taskListI)
		{
			int taskListK;
			SList<GridTaskItemData> taskListV;
			int taskListVLen2;
			GridTaskItemData taskListVr;
			taskListK=stream.readInt();
			
			taskListVLen2=stream.readLen();
			
			taskListV=new SList<GridTaskItemData>();
			
			SList<GridTaskItemData> taskListV2=taskListV;
			
			for(int taskListVR1=taskListVLen2-1;taskListVR1>=0;--taskListVR1)
			{
				// readDataFullNotNull yields a BaseData; an instance of GridTaskItemData or a
				// subclass of it is used as it is.
				BaseData taskListVRGet=stream.readDataFullNotNull();
				
				if(taskListVRGet!=null)
				{
					if(taskListVRGet is GridTaskItemData)
					{
						taskListVr=(GridTaskItemData)taskListVRGet;
					}
					else
					{
						// For another runtime type, the value must be a base type of
						// GridTaskItemData or throwTypeReadError is called; its fields are then
						// shallow-copied into a new GridTaskItemData.
						taskListVr=new GridTaskItemData();
				
						if(!taskListVRGet.GetType().IsAssignableFrom(typeof(GridTaskItemData)))
						{
							stream.throwTypeReadError(typeof(GridTaskItemData),taskListVRGet.GetType());
						}
				
						taskListVr.shadowCopy(taskListVRGet);
					}
				}
				else
				{
					// A null result is kept as a null slot, so the list length still equals the
					// count that was read.
					taskListVr=null;
				}
				
				taskListV2.add(taskListVr);
			}
			
			taskListO.put(taskListK,taskListV);
		}
		
		// The two int lists follow the map with the same clear-and-reuse handling; their
		// count-down loops still append values in stream order.
		int scoreRecordLen=stream.readLen();
		
		if(scoreRecord!=null)
		{
			scoreRecord.clear();
			scoreRecord.ensureCapacity(scoreRecordLen);
		}
		else
		{
			scoreRecord=new IntList();
		}
		
		IntList scoreRecordO=this.scoreRecord;
		
		for(int scoreRecordI=scoreRecordLen-1;scoreRecordI>=0;--scoreRecordI)
		{
			int scoreRecordT;
			scoreRecordT=stream.readInt();
			
			scoreRecordO.add(scoreRecordT);
		}
		
		int giftRecordLen=stream.readLen();
		
		if(giftRecord!=null)
		{
			giftRecord.clear();
			giftRecord.ensureCapacity(giftRecordLen);
		}
		else
		{
			giftRecord=new IntList();
		}
		
		IntList giftRecordO=this.giftRecord;
		
		for(int giftRecordI=giftRecordLen-1;giftRecordI>=0;--giftRecordI)
		{
			int giftRecordT;
			giftRecordT=stream.readInt();
			
			giftRecordO.add(giftRecordT);
		}
		
		// score and joinLevel are the last two ints of the body.
		score=stream.readInt();
		
		joinLevel=stream.readInt();
		
		stream.endReadObj(__lenPos);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int __lenPos=stream.startWriteObj();
		
		// The entry count is written first and the reader reads exactly that many entries, so each
		// occupied slot below must produce one entry.
		if(taskList!=null)
		{
			int taskListLen=taskList.size();
			
			stream.writeLen(taskListLen);
			
			if(!taskList.isEmpty())
			{
				// getKeys and getValues expose the backing arrays; a slot whose key equals the
				// free value is empty and is skipped, and entries come out in reverse slot order
				// rather than insertion order.
				int taskListF=taskList.getFreeValue();
				int[] taskListKeys=taskList.getKeys();
				SList<GridTaskItemData>[] taskListValues=taskList.getValues();
				int taskListK;
				SList<GridTaskItemData> taskListV;
				int taskListVLen;
				
				GridTaskItemData[] taskListVValues;
				GridTaskItemData taskListVV;
				
				for(int taskListI=taskListKeys.Length-1;taskListI>=0;--taskListI)
				{
					taskListK=taskListKeys[taskListI];
					
					if(taskListK!=taskListF)
					{
						taskListV=taskListValues[taskListI];
						
						stream.writeInt(taskListK);
						
						// A null inner list writes its key but no length and is reported through
						// nullObjError.
						if(taskListV!=null)
						{
							taskListVLen=taskListV.size();
							
							stream.writeLen(taskListVLen);
							
							if(!taskListV.isEmpty())
							{
								taskListVValues=taskListV.getValues();
								
								for(int taskListVI=0,taskListVLen2=taskListV.length();taskListVI<taskListVLen2;++taskListVI)
								{
									taskListVV=taskListVValues[taskListVI];
									
									// Items go through writeDataFullNotNull so that
									// readDataFullNotNull can rebuild them; a null item is
									// reported and nothing is written for it.
									if(taskListVV!=null)
									{
										stream.writeDataFullNotNull(taskListVV);
									}
									else
									{
										nullObjError("taskListVV");
									}
								}
							}
						}
						else
						{
							nullObjError("taskListV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskList");
		}
		
		// Each record list is written as its length followed by its ints in index order.
		if(scoreRecord!=null)
		{
			int scoreRecordLen=scoreRecord.size();
			
			stream.writeLen(scoreRecordLen);
			
			if(!scoreRecord.isEmpty())
			{
				int[] scoreRecordValues=scoreRecord.getValues();
				int scoreRecordV;
				
				for(int scoreRecordI=0,scoreRecordLen2=scoreRecord.length();scoreRecordI<scoreRecordLen2;++scoreRecordI)
				{
					scoreRecordV=scoreRecordValues[scoreRecordI];
					
					stream.writeInt(scoreRecordV);
				}
			}
		}
		else
		{
			nullObjError("scoreRecord");
		}
		
		if(giftRecord!=null)
		{
			int giftRecordLen=giftRecord.size();
			
			stream.writeLen(giftRecordLen);
			
			if(!giftRecord.isEmpty())
			{
				int[] giftRecordValues=giftRecord.getValues();
				int giftRecordV;
				
				for(int giftRecordI=0,giftRecordLen2=giftRecord.length();giftRecordI<giftRecordLen2;++giftRecordI)
				{
					giftRecordV=giftRecordValues[giftRecordI];
					
					stream.writeInt(giftRecordV);
				}
			}
		}
		else
		{
			nullObjError("giftRecord");
		}
		
		stream.writeInt(score);
		
		stream.writeInt(joinLevel);
		
		stream.endWriteObj(__lenPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Mirrors toReadBytesFull without the object bracket; the map is still cleared and reused
		// or created presized.
		int taskListLen=stream.readLen();
		
		if(taskList!=null)
		{
			taskList.clear();
			taskList.ensureCapacity(taskListLen);
		}
		else
		{
			taskList=new IntObjectMap<SList<GridTaskItemData>>(taskListLen);
		}
		
		IntObjectMap<SList<GridTaskItemData>> taskListO=this.taskList;
		
		for(int taskListI=taskListLen-1;taskListI>=0;--taskListI)
		{
			int taskListK;
			SList<GridTaskItemData> taskListV;
			int taskListVLen2;
			GridTaskItemData taskListVr;
			taskListK=stream.readInt();
			
			taskListVLen2=stream.readLen();
			
			taskListV=new SList<GridTaskItemData>();
			
			SList<GridTaskItemData> taskListV2=taskListV;
			
			for(int taskListVR1=taskListVLen2-1;taskListVR1>=0;--taskListVR1)
			{
				// Items are read in the simple form and cast directly, so a value of another type
				// throws InvalidCastException instead of being converted as the full read does.
				taskListVr=(GridTaskItemData)stream.readDataSimpleNotNull();
				
				taskListV2.add(taskListVr);
			}
			
			taskListO.put(taskListK,taskListV);
		}
		
		int scoreRecordLen=stream.readLen();
		
		if(scoreRecord!=null)
		{
			scoreRecord.clear();
			scoreRecord.ensureCapacity(scoreRecordLen);
		}
		else
		{
			scoreRecord=new IntList();
		}
		
		IntList scoreRecordO=this.scoreRecord;
		
		for(int scoreRecordI=scoreRecordLen-1;scoreRecordI>=0;--scoreRecordI)
		{
			int scoreRecordT;
			scoreRecordT=stream.readInt();
			
			scoreRecordO.add(scoreRecordT);
		}
		
		int giftRecordLen=stream.readLen();
		
		if(giftRecord!=null)
		{
			giftRecord.clear();
			giftRecord.ensureCapacity(giftRecordLen);
		}
		else
		{
			giftRecord=new IntList();
		}
		
		IntList giftRecordO=this.giftRecord;
		
		for(int giftRecordI=giftRecordLen-1;giftRecordI>=0;--giftRecordI)
		{
			int giftRecordT;
			giftRecordT=stream.readInt();
			
			giftRecordO.add(giftRecordT);
		}
		
		score=stream.readInt();
		
		joinLevel=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as toWriteBytesFull without the bracket, with items written in the simple
		// data form.
		if(taskList!=null)
		{
			int taskListLen=taskList.size();
			
			stream.writeLen(taskListLen);
			
			if(!taskList.isEmpty())
			{
				int taskListF=taskList.getFreeValue();
				int[] taskListKeys=taskList.getKeys();
				SList<GridTaskItemData>[] taskListValues=taskList.getValues();
				int taskListK;
				SList<GridTaskItemData> taskListV;
				int taskListVLen;
				
				GridTaskItemData[] taskListVValues;
				GridTaskItemData taskListVV;
				
				for(int taskListI=taskListKeys.Length-1;taskListI>=0;--taskListI)
				{
					taskListK=taskListKeys[taskListI];
					
					if(taskListK!=taskListF)
					{
						taskListV=taskListValues[taskListI];
						
						stream.writeInt(taskListK);
						
						if(taskListV!=null)
						{
							taskListVLen=taskListV.size();
							
							stream.writeLen(taskListVLen);
							
							if(!taskListV.isEmpty())
							{
								taskListVValues=taskListV.getValues();
								
								for(int taskListVI=0,taskListVLen2=taskListV.length();taskListVI<taskListVLen2;++taskListVI)
								{
									taskListVV=taskListVValues[taskListVI];
									
									if(taskListVV!=null)
									{
										stream.writeDataSimpleNotNull(taskListVV);
									}
									else
									{
										nullObjError("taskListVV");
									}
								}
							}
						}
						else
						{
							nullObjError("taskListV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskList");
		}
		
		if(scoreRecord!=null)
		{
			int scoreRecordLen=scoreRecord.size();
			
			stream.writeLen(scoreRecordLen);
			
			if(!scoreRecord.isEmpty())
			{
				int[] scoreRecordValues=scoreRecord.getValues();
				int scoreRecordV;
				
				for(int scoreRecordI=0,scoreRecordLen2=scoreRecord.length();scoreRecordI<scoreRecordLen2;++scoreRecordI)
				{
					scoreRecordV=scoreRecordValues[scoreRecordI];
					
					stream.writeInt(scoreRecordV);
				}
			}
		}
		else
		{
			nullObjError("scoreRecord");
		}
		
		if(giftRecord!=null)
		{
			int giftRecordLen=giftRecord.size();
			
			stream.writeLen(giftRecordLen);
			
			if(!giftRecord.isEmpty())
			{
				int[] giftRecordValues=giftRecord.getValues();
				int giftRecordV;
				
				for(int giftRecordI=0,giftRecordLen2=giftRecord.length();giftRecordI<giftRecordLen2;++giftRecordI)
				{
					giftRecordV=giftRecordValues[giftRecordI];
					
					stream.writeInt(giftRecordV);
				}
			}
		}
		else
		{
			nullObjError("giftRecord");
		}
		
		stream.writeInt(score);
		
		stream.writeInt(joinLevel);
	}

	/** 复制(潜拷贝)(浅拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		// Sources of any other type are ignored and leave this object unchanged.
		if(!(data is GridTaskData))
			return;
		
		GridTaskData mData=(GridTaskData)data;
		
		// The map and both lists are shared by reference, so inner lists and items are shared too;
		// only score and joinLevel are independent copies.
		taskList=mData.taskList;
		
		scoreRecord=mData.scoreRecord;
		
		giftRecord=mData.giftRecord;
		
		score=mData.score;
		
		joinLevel=mData.joinLevel;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GridTaskData))
			return;
		
		GridTaskData mData=(GridTaskData)data;
		
		// Builds an independent map: each inner list is a new SList and each non-null item is
		// cloned, so no list or item is shared with the source.
		if(mData.taskList!=null)
		{
			if(taskList!=null)
			{
				taskList.clear();
				taskList.ensureCapacity(mData.taskList.size());
			}
			else
			{
				taskList=new IntObjectMap<SList<GridTaskItemData>>(mData.taskList.size());
			}
			
			IntObjectMap<SList<GridTaskItemData>> taskListO=this.taskList;
			
			if(!mData.taskList.isEmpty())
			{
				int taskListF=mData.taskList.getFreeValue();
				int[] taskListKeys=mData.taskList.getKeys();
				SList<GridTaskItemData>[] taskListValues=mData.taskList.getValues();
				int taskListK;
				SList<GridTaskItemData> taskListV;
				
				int taskListVK;
				SList<GridTaskItemData> taskListVV;
				SList<GridTaskItemData> taskListVT;
				GridTaskItemData[] taskListVTValues;
				GridTaskItemData taskListVTV;
				GridTaskItemData taskListVVT;
				
				for(int taskListI=taskListKeys.Length-1;taskListI>=0;--taskListI)
				{
					taskListK=taskListKeys[taskListI];
					
					if(taskListK!=taskListF)
					{
						taskListV=taskListValues[taskListI];
						
						// taskListVK repeats the source key for the put below.
						taskListVK=taskListK;
						
						if(taskListV!=null)
						{
							taskListVV=new SList<GridTaskItemData>();
							
							taskListVT=taskListVV;
							
							if(!taskListV.isEmpty())
							{
								taskListVTValues=taskListV.getValues();
								
								for(int taskListVTI=0,taskListVTLen2=taskListV.length();taskListVTI<taskListVTLen2;++taskListVTI)
								{
									taskListVTV=taskListVTValues[taskListVTI];
									
									// A null item stays null in the copy after being reported,
									// keeping list length and indexes equal to the source.
									if(taskListVTV!=null)
									{
										taskListVVT=(GridTaskItemData)taskListVTV.clone();
									}
									else
									{
										taskListVVT=null;
										nullObjError("taskListUU");
									}
									
									taskListVT.add(taskListVVT);
								}
							}
						}
						else
						{
							// A null inner list is likewise kept as a null entry under the same
							// key.
							taskListVV=null;
							nullObjError("taskListU");
						}
						
						taskListO.put(taskListVK,taskListVV);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null and is reported through nullObjError.
			taskList=null;
			nullObjError("taskList");
		}
		
		// The int lists are copied element by element into this object's own lists, reusing them
		// when present.
		if(mData.scoreRecord!=null)
		{
			if(scoreRecord!=null)
			{
				scoreRecord.clear();
				scoreRecord.ensureCapacity(mData.scoreRecord.size());
			}
			else
			{
				scoreRecord=new IntList();
			}
			
			IntList scoreRecordO=this.scoreRecord;
			
			if(!mData.scoreRecord.isEmpty())
			{
				int[] scoreRecordValues=mData.scoreRecord.getValues();
				int scoreRecordV;
				
				for(int scoreRecordI=0,scoreRecordLen=mData.scoreRecord.length();scoreRecordI<scoreRecordLen;++scoreRecordI)
				{
					scoreRecordV=scoreRecordValues[scoreRecordI];
					
					scoreRecordO.add(scoreRecordV);
				}
			}
		}
		else
		{
			scoreRecord=null;
			nullObjError("scoreRecord");
		}
		
		if(mData.giftRecord!=null)
		{
			if(giftRecord!=null)
			{
				giftRecord.clear();
				giftRecord.ensureCapacity(mData.giftRecord.size());
			}
			else
			{
				giftRecord=new IntList();
			}
			
			IntList giftRecordO=this.giftRecord;
			
			if(!mData.giftRecord.isEmpty())
			{
				int[] giftRecordValues=mData.giftRecord.getValues();
				int giftRecordV;
				
				for(int giftRecordI=0,giftRecordLen=mData.giftRecord.length();giftRecordI<giftRecordLen;++giftRecordI)
				{
					giftRecordV=giftRecordValues[giftRecordI];
					
					giftRecordO.add(giftRecordV);
				}
			}
		}
		else
		{
			giftRecord=null;
			nullObjError("giftRecord");
		}
		
		score=mData.score;
		
		joinLevel=mData.joinLevel;
	}

	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast: data must already be a GridTaskData.
		GridTaskData mData=(GridTaskData)data;
		
		// Two null maps are equal, and a null against a non-null map is not; otherwise the size
		// check plus a lookup of each of this map's keys in the other decides.
		if(mData.taskList!=null)
		{
			if(this.taskList==null)
				return false;
			
			if(this.taskList.size()!=mData.taskList.size())
				return false;
			
			// This local taskList names the other object's map and shadows the field only inside
			// this block; the else-if below refers to the field.
			IntObjectMap<SList<GridTaskItemData>> taskList=mData.taskList;
			
			if(!this.taskList.isEmpty())
			{
				int taskListF=this.taskList.getFreeValue();
				
				int[] taskListKeys=this.taskList.getKeys();
				SList<GridTaskItemData>[] taskListValues=this.taskList.getValues();
				SList<GridTaskItemData> taskListV;
				SList<GridTaskItemData> taskListT;
				
				GridTaskItemData a;
				GridTaskItemData b;
				
				for(int taskListI=taskListKeys.Length-1;taskListI>=0;--taskListI)
				{
					if(taskListKeys[taskListI]!=taskListF)
					{
						taskListV=taskListValues[taskListI];
						// Keys are matched by lookup rather than by slot index, so the two maps
						// need not store the same key in the same slot.
						taskListT=taskList.get(taskListKeys[taskListI]);
						// If the other map yields null for this key, equality needs this entry's
						// list to be null as well.
						if(taskListT!=null)
						{
							if(taskListV==null)
							return false;
							
							if(taskListV.size()!=taskListT.size())
								return false;
							
							SList<GridTaskItemData> k1=taskListV;
							SList<GridTaskItemData> k2=taskListT;
							
							// Items are compared pairwise by index with dataEquals, and null
							// equals only null; e.g. [x, null] matches [x, null] but not [null,
							// x].
							for(int taskListI1=0,taskListLen1=k1.size();taskListI1<taskListLen1;++taskListI1)
							{
								a=k1.get(taskListI1);
								b=k2.get(taskListI1);
								if(b!=null)
								{
									if(a==null)
										return false;
									
									if(!a.dataEquals(b))
										return false;
								}
								else if(a!=null)
								{
									return false;
								}
							}
						}
						else if(taskListV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(taskList!=null)
		{
			return false;
		}
		
		// Record lists must hold the same ints in the same order; as above, the local scoreRecord
		// shadows the field only inside this block.
		if(mData.scoreRecord!=null)
		{
			if(this.scoreRecord==null)
				return false;
			
			if(this.scoreRecord.size()!=mData.scoreRecord.size())
				return false;
			
			IntList scoreRecord=this.scoreRecord;
			IntList scoreRecordT=mData.scoreRecord;
			
			int scoreRecordLen=scoreRecord.size();
			int a;
			int b;
			
			for(int i=0;i<scoreRecordLen;++i)
			{
				a=scoreRecord.get(i);
				b=scoreRecordT.get(i);
				
				if(a!=b)
					return false;
			}
		}
		else if(scoreRecord!=null)
		{
			return false;
		}
		
		if(mData.giftRecord!=null)
		{
			if(this.giftRecord==null)
				return false;
			
			if(this.giftRecord.size()!=mData.giftRecord.size())
				return false;
			
			IntList giftRecord=this.giftRecord;
			IntList giftRecordT=mData.giftRecord;
			
			int giftRecordLen=giftRecord.size();
			int a;
			int b;
			
			for(int i=0;i<giftRecordLen;++i)
			{
				a=giftRecord.get(i);
				b=giftRecordT.get(i);
				
				if(a!=b)
					return false;
			}
		}
		else if(giftRecord!=null)
		{
			return false;
		}
		
		// The two plain ints are checked last, after all collections match.
		if(this.score!=mData.score)
			return false;
		
		if(this.joinLevel!=mData.joinLevel)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints the map as its type and entry count, then inside braces one key line per occupied
		// slot followed by its items as index: plus each item's own writeDataString output, or
		// GridTaskItemData=null.
		writer.writeTabs();writer.sb.Append("taskList");writer.sb.Append(':');writer.sb.Append("Map<int,SList<GridTaskItemData>>");
		
		if(taskList!=null)
		{
			writer.sb.Append('(');writer.sb.Append(taskList.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!taskList.isEmpty())
			{
				int taskListF=taskList.getFreeValue();
				int[] taskListKeys=taskList.getKeys();
				SList<GridTaskItemData>[] taskListValues=taskList.getValues();
				int taskListK;
				SList<GridTaskItemData> taskListV;
				
				for(int taskListI=taskListKeys.Length-1;taskListI>=0;--taskListI)
				{
					taskListK=taskListKeys[taskListI];
					
					if(taskListK!=taskListF)
					{
						taskListV=taskListValues[taskListI];
						
						writer.writeTabs();writer.sb.Append(taskListK);writer.sb.Append(':');writer.sb.Append("List<GridTaskItemData>");
						
						if(taskListV!=null)
						{
							SList<GridTaskItemData> taskListVO=taskListV;
							int taskListVLen=taskListVO.size();
							
							writer.sb.Append('(');writer.sb.Append(taskListVLen);writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							GridTaskItemData taskListVV;
							for(int taskListVI=0;taskListVI<taskListVLen;++taskListVI)
							{
								taskListVV=taskListVO.get(taskListVI);
								
								writer.writeTabs();writer.sb.Append(taskListVI);writer.sb.Append(':');
								if(taskListVV!=null)
								{
									taskListVV.writeDataString(writer);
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
		// Each record list prints as List<int>(n) with one index:value line per element, e.g. 0:3
		// and 1:7 for the values 3 and 7.
		writer.writeTabs();writer.sb.Append("scoreRecord");writer.sb.Append(':');writer.sb.Append("List<int>");
		
		if(scoreRecord!=null)
		{
			IntList scoreRecordO=scoreRecord;
			int scoreRecordLen=scoreRecordO.size();
			
			writer.sb.Append('(');writer.sb.Append(scoreRecordLen);writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			int scoreRecordV;
			for(int scoreRecordI=0;scoreRecordI<scoreRecordLen;++scoreRecordI)
			{
				scoreRecordV=scoreRecordO.get(scoreRecordI);
				
				writer.writeTabs();writer.sb.Append(scoreRecordI);writer.sb.Append(':');writer.sb.Append(scoreRecordV);writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();writer.sb.Append("giftRecord");writer.sb.Append(':');writer.sb.Append("List<int>");
		
		if(giftRecord!=null)
		{
			IntList giftRecordO=giftRecord;
			int giftRecordLen=giftRecordO.size();
			
			writer.sb.Append('(');writer.sb.Append(giftRecordLen);writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			int giftRecordV;
			for(int giftRecordI=0;giftRecordI<giftRecordLen;++giftRecordI)
			{
				giftRecordV=giftRecordO.get(giftRecordI);
				
				writer.writeTabs();writer.sb.Append(giftRecordI);writer.sb.Append(':');writer.sb.Append(giftRecordV);writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();writer.sb.Append("score");writer.sb.Append(':');writer.sb.Append(score);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("joinLevel");writer.sb.Append(':');writer.sb.Append(joinLevel);writer.writeEnter();
	}

	/// <summary>
	/// All three collections become null on release, so initDefault, a read or toCopy must run
	/// before they are used; writing in this state reports each one through nullObjError.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		taskList=null;
		scoreRecord=null;
		giftRecord=null;
		score=0;
		joinLevel=0;
	}
	
	/// <summary>
	/// Gives the map and both record lists empty instances; score and joinLevel keep their zero
	/// defaults.
	/// </summary>
	public override void initDefault()
	{
		taskList=new IntObjectMap<SList<GridTaskItemData>>();
		scoreRecord=new IntList();
		giftRecord=new IntList();
	}
}
