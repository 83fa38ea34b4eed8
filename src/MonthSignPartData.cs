/*
 * Holds the monthly sign state named by the fields and moves it through the engine's BaseData
 * hooks: stream read and write, shallow and deep copy, equality, a text dump, default setup and
 * release. On the wire the read and write pairs share one fixed field order: today, signList,
 * hasReceiveBoxes, yearMonth, todayNotVipSignList, level, newsignDaySet, newcumulativeIDSet,
 * rewardStartIndex. That order differs from the declaration order, and both ends of a stream must
 * follow it exactly. The full methods wrap the fields in an object frame and the simple methods
 * write them bare, so a full writer pairs only with a full reader. initDefault creates the five
 * collections, the writers expect them to be non-null, and toRelease drops them again.
 */
using ShineEngine;

/// <summary>
/// 月签数据
/// </summary>
public class MonthSignPartData:BaseData
{
	/// <summary>
	/// VipLevel
	/// </summary>
	public int level;

	/// <summary>
	/// 今天签到的列表是不是非vip
	/// </summary>
	public IntList todayNotVipSignList;

	/// <summary>
	/// 每个年月
	/// </summary>
	public int yearMonth;

	/// <summary>
	/// 领取了的宝箱
	/// </summary>
	public IntList hasReceiveBoxes;

	/// <summary>
	/// 已签到列表
	/// </summary>
	public IntList signList;

	/// <summary>
	/// 今天是否签到
	/// </summary>
	public bool today;

	/// <summary>
	/// 客户端本地保存的没领取的累签次数
	/// </summary>
	public IntSet newcumulativeIDSet;

	/// <summary>
	/// 客户端本地保存的没领取的签到天数
	/// </summary>
	public IntSet newsignDaySet;

	/// <summary>
	/// 签到奖励起始下标
	/// </summary>
	public int rewardStartIndex;

	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13149;

	/// <summary>
	/// Stores the class constant in the inherited _dataID field. The five collections stay null
	/// here until initDefault, a read or toCopy creates them.
	/// </summary>
	public MonthSignPartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// Returns a fixed literal rather than anything derived from the type, so renaming the class
	/// leaves this string unchanged.
	/// </summary>
	public override string getDataClassName()
	{
		return "MonthSignPartData";
	}

	/// <summary>
	/// Reads the fields in exactly the order toWriteBytesFull writes them, inside the frame opened
	/// by startReadObj. Apart from that frame, the body matches toReadBytesSimple field for field.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed back unchanged to endReadObj after the last field.
		int _off0_=stream.startReadObj();
		today=stream.readBoolean();
		// Each collection on the wire is its element count from readLen, followed by that many
		// ints.
		int signListSize=stream.readLen();

		// An existing list is reused: its old entries are cleared and its capacity grown to the
		// incoming count. Only a null field gets a new IntList.
		if(signList!=null)
		{
			signList.clear();
			signList.ensureCapacity(signListSize);
		}
		else
		{
			signList=new IntList();
		}
		
		IntList mySignList=signList;
		
		// The counter runs down from size-1 to 0 only to repeat signListSize times. Values are
		// appended in stream order, so a written [4,7,9] reads back as [4,7,9]. A count of zero
		// reads nothing and leaves an empty list.
		for(int signListI=signListSize-1;signListI>=0;--signListI)
		{
			int signListV;
			signListV=stream.readInt();
			mySignList.add(signListV);
		}
		
		// The count for hasReceiveBoxes comes straight after the last signList value and follows
		// the same reuse-or-allocate pattern.
		int hasReceiveBoxesSize=stream.readLen();

		if(hasReceiveBoxes!=null)
		{
			hasReceiveBoxes.clear();
			hasReceiveBoxes.ensureCapacity(hasReceiveBoxesSize);
		}
		else
		{
			hasReceiveBoxes=new IntList();
		}
		
		IntList myHasReceiveBoxes=hasReceiveBoxes;
		
		for(int hasReceiveBoxesI=hasReceiveBoxesSize-1;hasReceiveBoxesI>=0;--hasReceiveBoxesI)
		{
			int hasReceiveBoxesV;
			hasReceiveBoxesV=stream.readInt();
			myHasReceiveBoxes.add(hasReceiveBoxesV);
		}
		
		// On the wire yearMonth sits between the two lists, not next to level as in the field
		// declarations.
		yearMonth=stream.readInt();
		int todayNotVipSignListSize=stream.readLen();

		if(todayNotVipSignList!=null)
		{
			todayNotVipSignList.clear();
			todayNotVipSignList.ensureCapacity(todayNotVipSignListSize);
		}
		else
		{
			todayNotVipSignList=new IntList();
		}
		
		IntList myTodayNotVipSignList=todayNotVipSignList;
		
		for(int todayNotVipSignListI=todayNotVipSignListSize-1;todayNotVipSignListI>=0;--todayNotVipSignListI)
		{
			int todayNotVipSignListV;
			todayNotVipSignListV=stream.readInt();
			myTodayNotVipSignList.add(todayNotVipSignListV);
		}
		
		// level follows the last todayNotVipSignList value.
		level=stream.readInt();
		// Sets are read the same way as lists, as a count and then keys. Later equality checks
		// test membership, so the order in which keys arrive has no effect on them.
		int newsignDaySetSize=stream.readLen();

		if(newsignDaySet!=null)
		{
			newsignDaySet.clear();
			newsignDaySet.ensureCapacity(newsignDaySetSize);
		}
		else
		{
			newsignDaySet=new IntSet();
		}
		
		IntSet myNewsignDaySet=newsignDaySet;
		
		for(int newsignDaySetI=newsignDaySetSize-1;newsignDaySetI>=0;--newsignDaySetI)
		{
			int newsignDaySetKey;
			newsignDaySetKey=stream.readInt();
			myNewsignDaySet.add(newsignDaySetKey);
		}
		
		int newcumulativeIDSetSize=stream.readLen();

		if(newcumulativeIDSet!=null)
		{
			newcumulativeIDSet.clear();
			newcumulativeIDSet.ensureCapacity(newcumulativeIDSetSize);
		}
		else
		{
			newcumulativeIDSet=new IntSet();
		}
		
		IntSet myNewcumulativeIDSet=newcumulativeIDSet;
		
		for(int newcumulativeIDSetI=newcumulativeIDSetSize-1;newcumulativeIDSetI>=0;--newcumulativeIDSetI)
		{
			int newcumulativeIDSetKey;
			newcumulativeIDSetKey=stream.readInt();
			myNewcumulativeIDSet.add(newcumulativeIDSetKey);
		}
		
		// This is the last field. endReadObj then closes the frame using the offset from
		// startReadObj.
		rewardStartIndex=stream.readInt();
		stream.endReadObj(_off0_);
	}

	/// <summary>
	/// Mirror of toReadBytesFull: same field order and same count-then-elements layout, wrapped by
	/// startWriteObj and endWriteObj. For a null collection no count is written for that field and
	/// nullObjError is called instead. initDefault or a prior read leaves all five collections
	/// non-null.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		stream.writeBoolean(today);

		if(signList!=null)
		{
			// The reader makes as many readInt calls as this count says, so it must equal the
			// number of ints emitted below.
			stream.writeLen(signList.size());
			
			if(!signList.isEmpty())
			{
				// The loop is bounded by length() rather than by the Length of the array from
				// getValues, so only the list's live entries are written.
				int[] signList_values=signList.getValues();
				
				for(int signListI=0,signListLen=signList.length();signListI < signListLen;++signListI)
				{
					int signListV=signList_values[signListI];
					stream.writeInt(signListV);
				}
			}
		}
		else
		{
			// For a null list only nullObjError is called, and nothing at all is written for this
			// field.
			nullObjError("signList");
		}

		if(hasReceiveBoxes!=null)
		{
			stream.writeLen(hasReceiveBoxes.size());
			
			if(!hasReceiveBoxes.isEmpty())
			{
				int[] hasReceiveBoxes_values=hasReceiveBoxes.getValues();
				
				for(int hasReceiveBoxesI=0,hasReceiveBoxesLen=hasReceiveBoxes.length();hasReceiveBoxesI < hasReceiveBoxesLen;++hasReceiveBoxesI)
				{
					int hasReceiveBoxesV=hasReceiveBoxes_values[hasReceiveBoxesI];
					stream.writeInt(hasReceiveBoxesV);
				}
			}
		}
		else
		{
			nullObjError("hasReceiveBoxes");
		}

		// yearMonth goes here, between hasReceiveBoxes and todayNotVipSignList, to match the read
		// side.
		stream.writeInt(yearMonth);

		if(todayNotVipSignList!=null)
		{
			stream.writeLen(todayNotVipSignList.size());
			
			if(!todayNotVipSignList.isEmpty())
			{
				int[] todayNotVipSignList_values=todayNotVipSignList.getValues();
				
				for(int todayNotVipSignListI=0,todayNotVipSignListLen=todayNotVipSignList.length();todayNotVipSignListI < todayNotVipSignListLen;++todayNotVipSignListI)
				{
					int todayNotVipSignListV=todayNotVipSignList_values[todayNotVipSignListI];
					stream.writeInt(todayNotVipSignListV);
				}
			}
		}
		else
		{
			nullObjError("todayNotVipSignList");
		}

		stream.writeInt(level);

		if(newsignDaySet!=null)
		{
			// size() counts live keys, not the key array's length. The loop skips slots that hold
			// the free value, so exactly size() ints follow. Example: with free value -1 and keys
			// [-1,5,-1,12] of size 2, this writes count 2, then 12, then 5.
			stream.writeLen(newsignDaySet.size());
			
			if(!newsignDaySet.isEmpty())
			{
				int newsignDaySet_freeVal=newsignDaySet.getFreeValue();
				int[] newsignDaySet_keys=newsignDaySet.getKeys();
				
				// The key array is walked from the end, so keys go out in reverse slot order. The
				// reader adds them to a set and does not depend on their order.
				for(int newsignDaySetI=newsignDaySet_keys.Length-1;newsignDaySetI >= 0;--newsignDaySetI)
				{
					int newsignDaySetKey=newsignDaySet_keys[newsignDaySetI];
					
					if(newsignDaySetKey != newsignDaySet_freeVal)
					{
						stream.writeInt(newsignDaySetKey);
					}
				}
			}
		}
		else
		{
			nullObjError("newsignDaySet");
		}

		if(newcumulativeIDSet!=null)
		{
			// Same count-then-keys layout as newsignDaySet, with free-value slots skipped.
			stream.writeLen(newcumulativeIDSet.size());
			
			if(!newcumulativeIDSet.isEmpty())
			{
				int newcumulativeIDSet_freeVal=newcumulativeIDSet.getFreeValue();
				int[] newcumulativeIDSet_keys=newcumulativeIDSet.getKeys();
				
				for(int newcumulativeIDSetI=newcumulativeIDSet_keys.Length-1;newcumulativeIDSetI >= 0;--newcumulativeIDSetI)
				{
					int newcumulativeIDSetKey=newcumulativeIDSet_keys[newcumulativeIDSetI];
					
					if(newcumulativeIDSetKey != newcumulativeIDSet_freeVal)
					{
						stream.writeInt(newcumulativeIDSetKey);
					}
				}
			}
		}
		else
		{
			nullObjError("newcumulativeIDSet");
		}

		// This is the final field. endWriteObj then closes the frame opened by startWriteObj.
		stream.writeInt(rewardStartIndex);
		stream.endWriteObj(_off1_);
	}

	/// <summary>
	/// Same fields and order as toReadBytesFull but with no startReadObj/endReadObj frame, so it
	/// pairs only with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		today=stream.readBoolean();
		// Count first, then that many ints. An existing list is cleared and reused, and a null one
		// is allocated.
		int signListSize=stream.readLen();

		if(signList!=null)
		{
			signList.clear();
			signList.ensureCapacity(signListSize);
		}
		else
		{
			signList=new IntList();
		}
		
		IntList mySignList=signList;
		
		// Appends in stream order, and the countdown only repeats the read. A count of zero leaves
		// an empty list.
		for(int signListI=signListSize-1;signListI>=0;--signListI)
		{
			int signListV;
			signListV=stream.readInt();
			mySignList.add(signListV);
		}
		
		int hasReceiveBoxesSize=stream.readLen();

		if(hasReceiveBoxes!=null)
		{
			hasReceiveBoxes.clear();
			hasReceiveBoxes.ensureCapacity(hasReceiveBoxesSize);
		}
		else
		{
			hasReceiveBoxes=new IntList();
		}
		
		IntList myHasReceiveBoxes=hasReceiveBoxes;
		
		for(int hasReceiveBoxesI=hasReceiveBoxesSize-1;hasReceiveBoxesI>=0;--hasReceiveBoxesI)
		{
			int hasReceiveBoxesV;
			hasReceiveBoxesV=stream.readInt();
			myHasReceiveBoxes.add(hasReceiveBoxesV);
		}
		
		// As in the full form, yearMonth sits between the two lists.
		yearMonth=stream.readInt();
		int todayNotVipSignListSize=stream.readLen();

		if(todayNotVipSignList!=null)
		{
			todayNotVipSignList.clear();
			todayNotVipSignList.ensureCapacity(todayNotVipSignListSize);
		}
		else
		{
			todayNotVipSignList=new IntList();
		}
		
		IntList myTodayNotVipSignList=todayNotVipSignList;
		
		for(int todayNotVipSignListI=todayNotVipSignListSize-1;todayNotVipSignListI>=0;--todayNotVipSignListI)
		{
			int todayNotVipSignListV;
			todayNotVipSignListV=stream.readInt();
			myTodayNotVipSignList.add(todayNotVipSignListV);
		}
		
		level=stream.readInt();
		int newsignDaySetSize=stream.readLen();

		if(newsignDaySet!=null)
		{
			newsignDaySet.clear();
			newsignDaySet.ensureCapacity(newsignDaySetSize);
		}
		else
		{
			newsignDaySet=new IntSet();
		}
		
		IntSet myNewsignDaySet=newsignDaySet;
		
		// Keys are added to the set in whatever order the writer emitted them.
		for(int newsignDaySetI=newsignDaySetSize-1;newsignDaySetI>=0;--newsignDaySetI)
		{
			int newsignDaySetKey;
			newsignDaySetKey=stream.readInt();
			myNewsignDaySet.add(newsignDaySetKey);
		}
		
		int newcumulativeIDSetSize=stream.readLen();

		if(newcumulativeIDSet!=null)
		{
			newcumulativeIDSet.clear();
			newcumulativeIDSet.ensureCapacity(newcumulativeIDSetSize);
		}
		else
		{
			newcumulativeIDSet=new IntSet();
		}
		
		IntSet myNewcumulativeIDSet=newcumulativeIDSet;
		
		for(int newcumulativeIDSetI=newcumulativeIDSetSize-1;newcumulativeIDSetI>=0;--newcumulativeIDSetI)
		{
			int newcumulativeIDSetKey;
			newcumulativeIDSetKey=stream.readInt();
			myNewcumulativeIDSet.add(newcumulativeIDSetKey);
		}
		
		// This is the last field. The simple form has no frame to close.
		rewardStartIndex=stream.readInt();
	}

	/// <summary>
	/// Bare counterpart of toWriteBytesFull, with the same order, counts and null handling but no
	/// object frame.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(today);

		if(signList!=null)
		{
			// The count must equal the number of ints the loop below writes, since
			// toReadBytesSimple reads exactly that many.
			stream.writeLen(signList.size());
			
			if(!signList.isEmpty())
			{
				int[] signList_values=signList.getValues();
				
				for(int signListI=0,signListLen=signList.length();signListI < signListLen;++signListI)
				{
					int signListV=signList_values[signListI];
					stream.writeInt(signListV);
				}
			}
		}
		else
		{
			nullObjError("signList");
		}

		if(hasReceiveBoxes!=null)
		{
			stream.writeLen(hasReceiveBoxes.size());
			
			if(!hasReceiveBoxes.isEmpty())
			{
				int[] hasReceiveBoxes_values=hasReceiveBoxes.getValues();
				
				for(int hasReceiveBoxesI=0,hasReceiveBoxesLen=hasReceiveBoxes.length();hasReceiveBoxesI < hasReceiveBoxesLen;++hasReceiveBoxesI)
				{
					int hasReceiveBoxesV=hasReceiveBoxes_values[hasReceiveBoxesI];
					stream.writeInt(hasReceiveBoxesV);
				}
			}
		}
		else
		{
			nullObjError("hasReceiveBoxes");
		}

		stream.writeInt(yearMonth);

		if(todayNotVipSignList!=null)
		{
			stream.writeLen(todayNotVipSignList.size());
			
			if(!todayNotVipSignList.isEmpty())
			{
				int[] todayNotVipSignList_values=todayNotVipSignList.getValues();
				
				for(int todayNotVipSignListI=0,todayNotVipSignListLen=todayNotVipSignList.length();todayNotVipSignListI < todayNotVipSignListLen;++todayNotVipSignListI)
				{
					int todayNotVipSignListV=todayNotVipSignList_values[todayNotVipSignListI];
					stream.writeInt(todayNotVipSignListV);
				}
			}
		}
		else
		{
			nullObjError("todayNotVipSignList");
		}

		stream.writeInt(level);

		if(newsignDaySet!=null)
		{
			// Writes size() and then only the non-free keys, in reverse slot order, as in the full
			// writer.
			stream.writeLen(newsignDaySet.size());
			
			if(!newsignDaySet.isEmpty())
			{
				int newsignDaySet_freeVal=newsignDaySet.getFreeValue();
				int[] newsignDaySet_keys=newsignDaySet.getKeys();
				
				for(int newsignDaySetI=newsignDaySet_keys.Length-1;newsignDaySetI >= 0;--newsignDaySetI)
				{
					int newsignDaySetKey=newsignDaySet_keys[newsignDaySetI];
					
					if(newsignDaySetKey != newsignDaySet_freeVal)
					{
						stream.writeInt(newsignDaySetKey);
					}
				}
			}
		}
		else
		{
			nullObjError("newsignDaySet");
		}

		if(newcumulativeIDSet!=null)
		{
			stream.writeLen(newcumulativeIDSet.size());
			
			if(!newcumulativeIDSet.isEmpty())
			{
				int newcumulativeIDSet_freeVal=newcumulativeIDSet.getFreeValue();
				int[] newcumulativeIDSet_keys=newcumulativeIDSet.getKeys();
				
				for(int newcumulativeIDSetI=newcumulativeIDSet_keys.Length-1;newcumulativeIDSetI >= 0;--newcumulativeIDSetI)
				{
					int newcumulativeIDSetKey=newcumulativeIDSet_keys[newcumulativeIDSetI];
					
					if(newcumulativeIDSetKey != newcumulativeIDSet_freeVal)
					{
						stream.writeInt(newcumulativeIDSetKey);
					}
				}
			}
		}
		else
		{
			nullObjError("newcumulativeIDSet");
		}

		// This is the last field, with no end marker in the simple form.
		stream.writeInt(rewardStartIndex);
	}

	/// <summary>
	/// Shallow copy: scalars are copied, and the five collection fields end up pointing at the same
	/// objects as those of data. A later clear or add through either instance therefore shows in
	/// both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// If data is of another type, the method returns without changing anything.
		if(!(data is MonthSignPartData))
			return;
		
		MonthSignPartData dataT=(MonthSignPartData)data;
		today=dataT.today;
		signList=dataT.signList;
		hasReceiveBoxes=dataT.hasReceiveBoxes;
		yearMonth=dataT.yearMonth;
		todayNotVipSignList=dataT.todayNotVipSignList;
		level=dataT.level;
		newsignDaySet=dataT.newsignDaySet;
		newcumulativeIDSet=dataT.newcumulativeIDSet;
		rewardStartIndex=dataT.rewardStartIndex;
	}

	/// <summary>
	/// Deep copy: each collection is rebuilt element by element into this instance's own list or
	/// set, which is reused when present. Later changes to data do not reach this instance.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MonthSignPartData))
			return;
		
		MonthSignPartData dataT=(MonthSignPartData)data;
		today=dataT.today;

		// When data's list is null, this list is set to null as well and nullObjError is called,
		// so both instances still agree on nullness.
		if(dataT.signList!=null)
		{
			// Clearing the list first keeps old entries from surviving the copy, and
			// ensureCapacity sizes it to the source.
			if(signList!=null)
			{
				signList.clear();
				signList.ensureCapacity(dataT.signList.size());
			}
			else
			{
				signList=new IntList();
			}
			
			IntList mySignList=signList;
			
			if(!dataT.signList.isEmpty())
			{
				int[] dataT_signList_values=dataT.signList.getValues();
				
				// The loop is bounded by the source's length(), not by the Length of its backing
				// array.
				for(int signListI=0,signListLen=dataT.signList.length();signListI < signListLen;++signListI)
				{
					int signListV=dataT_signList_values[signListI];
					mySignList.add(signListV);
				}
			}
		}
		else
		{
			signList=null;
			nullObjError("signList");
		}

		if(dataT.hasReceiveBoxes!=null)
		{
			if(hasReceiveBoxes!=null)
			{
				hasReceiveBoxes.clear();
				hasReceiveBoxes.ensureCapacity(dataT.hasReceiveBoxes.size());
			}
			else
			{
				hasReceiveBoxes=new IntList();
			}
			
			IntList myHasReceiveBoxes=hasReceiveBoxes;
			
			if(!dataT.hasReceiveBoxes.isEmpty())
			{
				int[] dataT_hasReceiveBoxes_values=dataT.hasReceiveBoxes.getValues();
				
				for(int hasReceiveBoxesI=0,hasReceiveBoxesLen=dataT.hasReceiveBoxes.length();hasReceiveBoxesI < hasReceiveBoxesLen;++hasReceiveBoxesI)
				{
					int hasReceiveBoxesV=dataT_hasReceiveBoxes_values[hasReceiveBoxesI];
					myHasReceiveBoxes.add(hasReceiveBoxesV);
				}
			}
		}
		else
		{
			hasReceiveBoxes=null;
			nullObjError("hasReceiveBoxes");
		}

		yearMonth=dataT.yearMonth;

		if(dataT.todayNotVipSignList!=null)
		{
			if(todayNotVipSignList!=null)
			{
				todayNotVipSignList.clear();
				todayNotVipSignList.ensureCapacity(dataT.todayNotVipSignList.size());
			}
			else
			{
				todayNotVipSignList=new IntList();
			}
			
			IntList myTodayNotVipSignList=todayNotVipSignList;
			
			if(!dataT.todayNotVipSignList.isEmpty())
			{
				int[] dataT_todayNotVipSignList_values=dataT.todayNotVipSignList.getValues();
				
				for(int todayNotVipSignListI=0,todayNotVipSignListLen=dataT.todayNotVipSignList.length();todayNotVipSignListI < todayNotVipSignListLen;++todayNotVipSignListI)
				{
					int todayNotVipSignListV=dataT_todayNotVipSignList_values[todayNotVipSignListI];
					myTodayNotVipSignList.add(todayNotVipSignListV);
				}
			}
		}
		else
		{
			todayNotVipSignList=null;
			nullObjError("todayNotVipSignList");
		}

		level=dataT.level;

		// Sets are copied by walking data's key array and re-adding every live key.
		if(dataT.newsignDaySet!=null)
		{
			if(newsignDaySet!=null)
			{
				newsignDaySet.clear();
				newsignDaySet.ensureCapacity(dataT.newsignDaySet.size());
			}
			else
			{
				newsignDaySet=new IntSet();
			}
			
			IntSet myNewsignDaySet=newsignDaySet;
			
			if(!dataT.newsignDaySet.isEmpty())
			{
				// Only keys different from data's free value are copied, since that value marks
				// unused slots in data's key array.
				int dataT_newsignDaySet_freeValue=dataT.newsignDaySet.getFreeValue();
				int[] dataT_newsignDaySet_keys=dataT.newsignDaySet.getKeys();
				
				for(int newsignDaySetI=dataT_newsignDaySet_keys.Length-1;newsignDaySetI >= 0;--newsignDaySetI)
				{
					int newsignDaySetKey=dataT_newsignDaySet_keys[newsignDaySetI];
					
					if(newsignDaySetKey != dataT_newsignDaySet_freeValue)
					{
						int newsignDaySetV=newsignDaySetKey;
						myNewsignDaySet.add(newsignDaySetV);
					}
				}
			}
		}
		else
		{
			newsignDaySet=null;
			nullObjError("newsignDaySet");
		}

		if(dataT.newcumulativeIDSet!=null)
		{
			if(newcumulativeIDSet!=null)
			{
				newcumulativeIDSet.clear();
				newcumulativeIDSet.ensureCapacity(dataT.newcumulativeIDSet.size());
			}
			else
			{
				newcumulativeIDSet=new IntSet();
			}
			
			IntSet myNewcumulativeIDSet=newcumulativeIDSet;
			
			if(!dataT.newcumulativeIDSet.isEmpty())
			{
				int dataT_newcumulativeIDSet_freeValue=dataT.newcumulativeIDSet.getFreeValue();
				int[] dataT_newcumulativeIDSet_keys=dataT.newcumulativeIDSet.getKeys();
				
				for(int newcumulativeIDSetI=dataT_newcumulativeIDSet_keys.Length-1;newcumulativeIDSetI >= 0;--newcumulativeIDSetI)
				{
					int newcumulativeIDSetKey=dataT_newcumulativeIDSet_keys[newcumulativeIDSetI];
					
					if(newcumulativeIDSetKey != dataT_newcumulativeIDSet_freeValue)
					{
						int newcumulativeIDSetV=newcumulativeIDSetKey;
						myNewcumulativeIDSet.add(newcumulativeIDSetV);
					}
				}
			}
		}
		else
		{
			newcumulativeIDSet=null;
			nullObjError("newcumulativeIDSet");
		}

		rewardStartIndex=dataT.rewardStartIndex;
	}

	/// <summary>
	/// Compares field by field in wire order and returns false at the first difference. Unlike the
	/// copy methods, there is no type check before the cast, so data must be a MonthSignPartData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		MonthSignPartData dataT=(MonthSignPartData)data;

		if(today!=dataT.today)
			return false;

		// Two null lists count as equal. A null list on one side and a non-null list on the other
		// are unequal.
		if(dataT.signList!=null)
		{
			if(signList==null)
				return false;
			
			// Lists are compared by position after a size check, so [3,5] and [5,3] are unequal.
			if(signList.size()!=dataT.signList.size())
				return false;
			
			IntList tMySignList=signList;
			IntList tDataSignList=dataT.signList;
			int signListLen=tMySignList.size();
			
			for(int signListI=0;signListI < signListLen;++signListI)
			{
				int tV=tMySignList.get(signListI);
				int tOtherV=tDataSignList.get(signListI);
				
				if(tV!=tOtherV)
				{
					return false;
				}
			}
		}
		else if(signList!=null)
			return false;

		if(dataT.hasReceiveBoxes!=null)
		{
			if(hasReceiveBoxes==null)
				return false;
			
			if(hasReceiveBoxes.size()!=dataT.hasReceiveBoxes.size())
				return false;
			
			IntList tMyHasReceiveBoxes=hasReceiveBoxes;
			IntList tDataHasReceiveBoxes=dataT.hasReceiveBoxes;
			int hasReceiveBoxesLen=tMyHasReceiveBoxes.size();
			
			for(int hasReceiveBoxesI=0;hasReceiveBoxesI < hasReceiveBoxesLen;++hasReceiveBoxesI)
			{
				int tV=tMyHasReceiveBoxes.get(hasReceiveBoxesI);
				int tOtherV=tDataHasReceiveBoxes.get(hasReceiveBoxesI);
				
				if(tV!=tOtherV)
				{
					return false;
				}
			}
		}
		else if(hasReceiveBoxes!=null)
			return false;

		if(yearMonth!=dataT.yearMonth)
			return false;

		if(dataT.todayNotVipSignList!=null)
		{
			if(todayNotVipSignList==null)
				return false;
			
			if(todayNotVipSignList.size()!=dataT.todayNotVipSignList.size())
				return false;
			
			IntList tMyTodayNotVipSignList=todayNotVipSignList;
			IntList tDataTodayNotVipSignList=dataT.todayNotVipSignList;
			int todayNotVipSignListLen=tMyTodayNotVipSignList.size();
			
			for(int todayNotVipSignListI=0;todayNotVipSignListI < todayNotVipSignListLen;++todayNotVipSignListI)
			{
				int tV=tMyTodayNotVipSignList.get(todayNotVipSignListI);
				int tOtherV=tDataTodayNotVipSignList.get(todayNotVipSignListI);
				
				if(tV!=tOtherV)
				{
					return false;
				}
			}
		}
		else if(todayNotVipSignList!=null)
			return false;

		if(level!=dataT.level)
			return false;

		if(dataT.newsignDaySet!=null)
		{
			if(newsignDaySet==null)
				return false;
			
			// Sets are compared by size and then by membership, so the order of the key arrays is
			// irrelevant and {3,5} equals {5,3}. Equal sizes plus every live key of this set being
			// found in data's set are enough for equality.
			if(newsignDaySet.size()!=dataT.newsignDaySet.size())
				return false;
			
			IntSet tDataNewsignDaySet=dataT.newsignDaySet;
			IntSet tMyNewsignDaySet=newsignDaySet;
			
			// An empty set that passed the size check equals data's empty set without any key
			// scan.
			if(!tMyNewsignDaySet.isEmpty())
			{
				int newsignDaySet_freeValue=tMyNewsignDaySet.getFreeValue();
				int[] newsignDaySet_keys=tMyNewsignDaySet.getKeys();
				
				for(int newsignDaySetI=newsignDaySet_keys.Length-1;newsignDaySetI >= 0;--newsignDaySetI)
				{
					int newsignDaySetKey=newsignDaySet_keys[newsignDaySetI];
					
					// Free-value slots are skipped, so they are never looked up in the other set.
					if(newsignDaySetKey != newsignDaySet_freeValue)
					{
						if(!tDataNewsignDaySet.contains(newsignDaySetKey))
						{
							return false;
						}
					}
				}
			}
		}
		else if(newsignDaySet!=null)
			return false;

		if(dataT.newcumulativeIDSet!=null)
		{
			if(newcumulativeIDSet==null)
				return false;
			
			if(newcumulativeIDSet.size()!=dataT.newcumulativeIDSet.size())
				return false;
			
			IntSet tDataNewcumulativeIDSet=dataT.newcumulativeIDSet;
			IntSet tMyNewcumulativeIDSet=newcumulativeIDSet;
			
			if(!tMyNewcumulativeIDSet.isEmpty())
			{
				int newcumulativeIDSet_freeValue=tMyNewcumulativeIDSet.getFreeValue();
				int[] newcumulativeIDSet_keys=tMyNewcumulativeIDSet.getKeys();
				
				for(int newcumulativeIDSetI=newcumulativeIDSet_keys.Length-1;newcumulativeIDSetI >= 0;--newcumulativeIDSetI)
				{
					int newcumulativeIDSetKey=newcumulativeIDSet_keys[newcumulativeIDSetI];
					
					if(newcumulativeIDSetKey != newcumulativeIDSet_freeValue)
					{
						if(!tDataNewcumulativeIDSet.contains(newcumulativeIDSetKey))
						{
							return false;
						}
					}
				}
			}
		}
		else if(newcumulativeIDSet!=null)
			return false;

		if(rewardStartIndex!=dataT.rewardStartIndex)
			return false;

		return true;
	}

	/// <summary>
	/// Builds a readable dump in wire field order, one name:value line per field at the writer's
	/// current indent. Lists show their length in parentheses and each entry as index:value inside
	/// braces, while sets show only their keys.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("today");
		writer.sb.Append(':');
		writer.sb.Append(today);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("signList");
		writer.sb.Append(':');
		// The type tag is appended before the null check, so a null list prints as
		// signList:List<int>=null.
		writer.sb.Append("List<int>");

		if(signList!=null)
		{
			IntList tempList=signList;
			int tempListLen=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(tempListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int signListI=0;signListI < tempListLen;++signListI)
			{
				int signListV=tempList.get(signListI);
				writer.writeTabs();
				writer.sb.Append(signListI);
				writer.sb.Append(':');
				writer.sb.Append(signListV);
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}

		// The newline after each collection block ends that field's line before the next field's
		// indent.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasReceiveBoxes");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");

		if(hasReceiveBoxes!=null)
		{
			IntList tempList=hasReceiveBoxes;
			int tempListLen=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(tempListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int hasReceiveBoxesI=0;hasReceiveBoxesI < tempListLen;++hasReceiveBoxesI)
			{
				int hasReceiveBoxesV=tempList.get(hasReceiveBoxesI);
				writer.writeTabs();
				writer.sb.Append(hasReceiveBoxesI);
				writer.sb.Append(':');
				writer.sb.Append(hasReceiveBoxesV);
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
		writer.sb.Append("yearMonth");
		writer.sb.Append(':');
		writer.sb.Append(yearMonth);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("todayNotVipSignList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");

		if(todayNotVipSignList!=null)
		{
			IntList tempList=todayNotVipSignList;
			int tempListLen=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(tempListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int todayNotVipSignListI=0;todayNotVipSignListI < tempListLen;++todayNotVipSignListI)
			{
				int todayNotVipSignListV=tempList.get(todayNotVipSignListI);
				writer.writeTabs();
				writer.sb.Append(todayNotVipSignListI);
				writer.sb.Append(':');
				writer.sb.Append(todayNotVipSignListV);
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
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("newsignDaySet");
		writer.sb.Append(':');
		// A set's count in parentheses is size(), which counts only live keys and not free-value
		// slots.
		writer.sb.Append("Set<int>");

		if(newsignDaySet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(newsignDaySet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!newsignDaySet.isEmpty())
			{
				int newsignDaySet_freeVal=newsignDaySet.getFreeValue();
				int[] newsignDaySet_keys=newsignDaySet.getKeys();
				
				// Keys print in reverse slot order, the same order in which the writers emit them.
				for(int newsignDaySetI=newsignDaySet_keys.Length-1;newsignDaySetI >= 0;--newsignDaySetI)
				{
					int newsignDaySetKey=newsignDaySet_keys[newsignDaySetI];
					
					if(newsignDaySetKey != newsignDaySet_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(newsignDaySetKey);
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
		writer.sb.Append("newcumulativeIDSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(newcumulativeIDSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(newcumulativeIDSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!newcumulativeIDSet.isEmpty())
			{
				int newcumulativeIDSet_freeVal=newcumulativeIDSet.getFreeValue();
				int[] newcumulativeIDSet_keys=newcumulativeIDSet.getKeys();
				
				for(int newcumulativeIDSetI=newcumulativeIDSet_keys.Length-1;newcumulativeIDSetI >= 0;--newcumulativeIDSetI)
				{
					int newcumulativeIDSetKey=newcumulativeIDSet_keys[newcumulativeIDSetI];
					
					if(newcumulativeIDSetKey != newcumulativeIDSet_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(newcumulativeIDSetKey);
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
		writer.sb.Append("rewardStartIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardStartIndex);
		// The dump ends with a newline after rewardStartIndex.
		writer.writeEnter();
	}

	/// <summary>
	/// Allocates empty instances of all five collections, so the writers and toCopy find non-null
	/// targets. Scalar fields are not touched.
	/// </summary>
	public override void initDefault()
	{
		signList=new IntList();
		hasReceiveBoxes=new IntList();
		todayNotVipSignList=new IntList();
		newsignDaySet=new IntSet();
		newcumulativeIDSet=new IntSet();
	}

	/// <summary>
	/// Resets the scalars to false and 0 and drops the five collection references rather than
	/// clearing them. Any instance sharing these collections through toShadowCopy keeps their
	/// contents. Before this instance is written again, it needs initDefault, a read or toCopy.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		today=false;
		signList=null;
		hasReceiveBoxes=null;
		yearMonth=0;
		todayNotVipSignList=null;
		level=0;
		newsignDaySet=null;
		newcumulativeIDSet=null;
		rewardStartIndex=0;
	}
}
