/*
 * Holds daily sign-in state and moves it through the BaseData protocol: two lists of reward-ID and
 * item records, a claimed flag, a reward ID and two sign-in counters. Both byte forms write the
 * fields in one fixed order: reward IDs, items, isReward, dailyRewardID, allSignTimes,
 * nowLastSignTimes. The matching readers consume them in that same order, so adding or moving a
 * field means changing the writer and reader together. toShadowCopy shares the two lists with its
 * source, while toCopy clones each element into this object's own lists. toRelease drops
 * references and zeroes the scalars so the instance can be reused through a DataPool.
 */
using ShineEngine;


/** 每日签到部分数据(引用type:13113) */
public class DailyRewardPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13113;

	/** 奖励ID */
	public int dailyRewardID=-1;

	/** 奖励列表 */
	public SList<DailyRewardRewardIDData> rewardIDList;

	/** 物品列表 */
	public SList<DailyRewardItemData> itemList;

	/** 是否已经领取奖励 */
	public bool isReward;

	/** 签到总次数 */
	public int allSignTimes;

	/** 连续签到时间 */
	public int nowLastSignTimes;

	/// <summary>
	/// Keeps the per-instance _dataID in step with the dataID constant above.
	/// </summary>
	public DailyRewardPartData()
	{
		_dataID=13113;
	}

	/// <summary>
	/// Reads the untagged form written by toWriteBytesSimple, in which each list is a length
	/// followed by that many non-null elements.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int rewardIDListLen=stream.readLen();
		
		// An existing list is cleared and given capacity rather than replaced, so anything already
		// holding a reference to it sees the new contents.
		if(rewardIDList!=null)
		{
			rewardIDList.clear();
			rewardIDList.ensureCapacity(rewardIDListLen);
		}
		else
		{
			rewardIDList=new SList<DailyRewardRewardIDData>();
		}
		
		SList<DailyRewardRewardIDData> rewardIDListT=rewardIDList;
		// The countdown only counts iterations and each element is appended, so a stream holding A
		// then B comes back as [A, B] in the order it was written.
		for(int rewardIDListI=rewardIDListLen-1;rewardIDListI>=0;--rewardIDListI)
		{
			DailyRewardRewardIDData rewardIDListV;
			rewardIDListV=(DailyRewardRewardIDData)stream.readDataSimpleNotNull();
			
			rewardIDListT.add(rewardIDListV);
		}
		
		int itemListLen=stream.readLen();
		
		if(itemList!=null)
		{
			itemList.clear();
			itemList.ensureCapacity(itemListLen);
		}
		else
		{
			itemList=new SList<DailyRewardItemData>();
		}
		
		SList<DailyRewardItemData> itemListT=itemList;
		for(int itemListI=itemListLen-1;itemListI>=0;--itemListI)
		{
			DailyRewardItemData itemListV;
			itemListV=(DailyRewardItemData)stream.readDataSimpleNotNull();
			
			itemListT.add(itemListV);
		}
		
		// The scalars follow both lists, in exactly the order toWriteBytesSimple emits them.
		isReward=stream.readBoolean();
		dailyRewardID=stream.readInt();
		allSignTimes=stream.readInt();
		nowLastSignTimes=stream.readInt();
	}

	/// <summary>
	/// Writes each list as its size followed by its elements, then the four scalar fields.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// A null list is reported through nullObjError and not written.
		if(rewardIDList!=null)
		{
			stream.writeLen(rewardIDList.size());
			
			if(!rewardIDList.isEmpty())
			{
				DailyRewardRewardIDData[] rewardIDListV=rewardIDList.getValues();
				// The loop is bounded by length() of the list, not by the array returned from
				// getValues().
				for(int rewardIDListI=0,rewardIDListLen=rewardIDList.length();rewardIDListI<rewardIDListLen;++rewardIDListI)
				{
					DailyRewardRewardIDData rewardIDListT=rewardIDListV[rewardIDListI];
					
					if(rewardIDListT!=null)
					{
						stream.writeDataSimpleNotNull(rewardIDListT);
					}
					else
					{
						nullObjError("rewardIDListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardIDList");
		}
		
		if(itemList!=null)
		{
			stream.writeLen(itemList.size());
			
			if(!itemList.isEmpty())
			{
				DailyRewardItemData[] itemListV=itemList.getValues();
				for(int itemListI=0,itemListLen=itemList.length();itemListI<itemListLen;++itemListI)
				{
					DailyRewardItemData itemListT=itemListV[itemListI];
					
					if(itemListT!=null)
					{
						stream.writeDataSimpleNotNull(itemListT);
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
		
		stream.writeBoolean(isReward);
		stream.writeInt(dailyRewardID);
		stream.writeInt(allSignTimes);
		stream.writeInt(nowLastSignTimes);
	}

	/// <summary>
	/// Copies field values only, so afterwards both objects point at the same two SList instances
	/// and a change made through one is visible through the other. A source of any other type
	/// leaves this object untouched.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DailyRewardPartData))
			return;

		DailyRewardPartData mData=(DailyRewardPartData)data;

		rewardIDList=mData.rewardIDList;
		itemList=mData.itemList;
		isReward=mData.isReward;

		dailyRewardID=mData.dailyRewardID;
		allSignTimes=mData.allSignTimes;
		nowLastSignTimes=mData.nowLastSignTimes;
	}

	/// <summary>
	/// Deep counterpart of toShadowCopy: each element is cloned, so the two objects end up with
	/// separate lists and separate element objects.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DailyRewardPartData))
			return;

		DailyRewardPartData mData=(DailyRewardPartData)data;

		DailyRewardRewardIDData rewardIDListTemp;

		// When the source list is null, this list becomes null too and the condition is reported;
		// otherwise this list is refilled in place.
		if(mData.rewardIDList!=null)
		{
			if(rewardIDList!=null)
			{
				rewardIDList.clear();
				rewardIDList.ensureCapacity(mData.rewardIDList.size());
			}
			else
			{
				rewardIDList=new SList<DailyRewardRewardIDData>();
			}

			SList<DailyRewardRewardIDData> rewardIDListT=rewardIDList;

			if(!mData.rewardIDList.isEmpty())
			{
				DailyRewardRewardIDData[] rewardIDListTT=mData.rewardIDList.getValues();
				for(int rewardIDListI=0,rewardIDListLen=mData.rewardIDList.length();rewardIDListI<rewardIDListLen;++rewardIDListI)
				{
					// A null source element is reported and then still added as null, keeping
					// indexes aligned with the source; for example, [X, null] copies to [clone of
					// X, null].
					if(rewardIDListTT[rewardIDListI]!=null)
					{
						rewardIDListTemp=(DailyRewardRewardIDData)rewardIDListTT[rewardIDListI].clone();
					}
					else
					{
						rewardIDListTemp=null;
						nullObjError("rewardIDListU");
					}

					rewardIDListT.add(rewardIDListTemp);
				}
			}
		}
		else
		{
			rewardIDList=null;
			nullObjError("rewardIDList");
		}
		// The item list gets the same clone-or-null handling as rewardIDList.
		DailyRewardItemData itemListTemp;

		if(mData.itemList!=null)
		{
			if(itemList!=null)
			{
				itemList.clear();
				itemList.ensureCapacity(mData.itemList.size());
			}
			else
			{
				itemList=new SList<DailyRewardItemData>();
			}

			SList<DailyRewardItemData> itemListT=itemList;

			if(!mData.itemList.isEmpty())
			{
				DailyRewardItemData[] itemListTT=mData.itemList.getValues();
				for(int itemListI=0,itemListLen=mData.itemList.length();itemListI<itemListLen;++itemListI)
				{
					if(itemListTT[itemListI]!=null)
					{
						itemListTemp=(DailyRewardItemData)itemListTT[itemListI].clone();
					}
					else
					{
						itemListTemp=null;
						nullObjError("itemListU");
					}

					itemListT.add(itemListTemp);
				}
			}
		}
		else
		{
			itemList=null;
			nullObjError("itemList");
		}
		isReward=mData.isReward;

		dailyRewardID=mData.dailyRewardID;
		allSignTimes=mData.allSignTimes;
		nowLastSignTimes=mData.nowLastSignTimes;
	}

	public override string getDataClassName()
	{
		return "DailyRewardPartData";
	}

	/// <summary>
	/// Reads the tagged form from toWriteBytesFull; the marker returned by startReadObj is handed
	/// to endReadObj once the last field has been read.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int k=stream.startReadObj();

		int rewardIDListLen=stream.readLen();
		
		if(rewardIDList!=null)
		{
			rewardIDList.clear();
			rewardIDList.ensureCapacity(rewardIDListLen);
		}
		else
		{
			rewardIDList=new SList<DailyRewardRewardIDData>();
		}
		
		SList<DailyRewardRewardIDData> rewardIDListT=rewardIDList;
		BaseData rewardIDListG;
		for(int rewardIDListI=rewardIDListLen-1;rewardIDListI>=0;--rewardIDListI)
		{
			DailyRewardRewardIDData rewardIDListV;
			// An element that is exactly the expected type is used as it is. If its runtime type
			// is a base of DailyRewardRewardIDData, a fresh instance is made and filled with
			// shadowCopy. Any other type goes to throwTypeReadError. A null result adds a null
			// entry.
			if((rewardIDListG=stream.readDataFullNotNull())!=null)
			{
				if(!(rewardIDListG is DailyRewardRewardIDData))
				{
					rewardIDListV=new DailyRewardRewardIDData();
					
					if(!rewardIDListG.GetType().IsAssignableFrom(typeof(DailyRewardRewardIDData)))
					{
						stream.throwTypeReadError(typeof(DailyRewardRewardIDData),rewardIDListG.GetType());
					}
					
					rewardIDListV.shadowCopy(rewardIDListG);
				}
				else
				{
					rewardIDListV=(DailyRewardRewardIDData)rewardIDListG;
				}
			}
			else
			{
				rewardIDListV=null;
			}
			
			rewardIDListT.add(rewardIDListV);
		}
		
		// The item list goes through the same read, type check and conversion as the reward-ID
		// list.
		int itemListLen=stream.readLen();
		
		if(itemList!=null)
		{
			itemList.clear();
			itemList.ensureCapacity(itemListLen);
		}
		else
		{
			itemList=new SList<DailyRewardItemData>();
		}
		
		SList<DailyRewardItemData> itemListT=itemList;
		BaseData itemListG;
		for(int itemListI=itemListLen-1;itemListI>=0;--itemListI)
		{
			DailyRewardItemData itemListV;
			if((itemListG=stream.readDataFullNotNull())!=null)
			{
				if(!(itemListG is DailyRewardItemData))
				{
					itemListV=new DailyRewardItemData();
					
					if(!itemListG.GetType().IsAssignableFrom(typeof(DailyRewardItemData)))
					{
						stream.throwTypeReadError(typeof(DailyRewardItemData),itemListG.GetType());
					}
					
					itemListV.shadowCopy(itemListG);
				}
				else
				{
					itemListV=(DailyRewardItemData)itemListG;
				}
			}
			else
			{
				itemListV=null;
			}
			
			itemListT.add(itemListV);
		}
		
		// The scalars are read after both lists and before endReadObj closes the object, matching
		// toWriteBytesFull.
		isReward=stream.readBoolean();
		dailyRewardID=stream.readInt();
		allSignTimes=stream.readInt();
		nowLastSignTimes=stream.readInt();
		stream.endReadObj(k);
	}

	/// <summary>
	/// Uses the same field order as toWriteBytesSimple, but writes elements with
	/// writeDataFullNotNull and wraps the whole object between startWriteObj and endWriteObj.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int k=stream.startWriteObj();
		
		if(rewardIDList!=null)
		{
			stream.writeLen(rewardIDList.size());
			
			if(!rewardIDList.isEmpty())
			{
				DailyRewardRewardIDData[] rewardIDListV=rewardIDList.getValues();
				for(int rewardIDListI=0,rewardIDListLen=rewardIDList.length();rewardIDListI<rewardIDListLen;++rewardIDListI)
				{
					DailyRewardRewardIDData rewardIDListT=rewardIDListV[rewardIDListI];
					
					if(rewardIDListT!=null)
					{
						stream.writeDataFullNotNull(rewardIDListT);
					}
					else
					{
						nullObjError("rewardIDListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardIDList");
		}
		
		if(itemList!=null)
		{
			stream.writeLen(itemList.size());
			
			if(!itemList.isEmpty())
			{
				DailyRewardItemData[] itemListV=itemList.getValues();
				for(int itemListI=0,itemListLen=itemList.length();itemListI<itemListLen;++itemListI)
				{
					DailyRewardItemData itemListT=itemListV[itemListI];
					
					if(itemListT!=null)
					{
						stream.writeDataFullNotNull(itemListT);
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
		
		stream.writeBoolean(isReward);
		stream.writeInt(dailyRewardID);
		stream.writeInt(allSignTimes);
		stream.writeInt(nowLastSignTimes);
		stream.endWriteObj(k);
	}

	/// <summary>
	/// Casts without a type check, so the caller must pass a DailyRewardPartData. Two null lists
	/// count as equal, while a null and a non-null list do not. Lists are compared element by
	/// element in order using dataEquals, so [A, B] and [B, A] are unequal.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		DailyRewardPartData mData=(DailyRewardPartData)data;

		if(mData.rewardIDList!=null)
		{
			if(rewardIDList==null)
				return false;

			if(rewardIDList.size()!=mData.rewardIDList.size())
				return false;

			SList<DailyRewardRewardIDData> rewardIDListT=rewardIDList;
			SList<DailyRewardRewardIDData> rewardIDListU=mData.rewardIDList;

			for(int rewardIDListLen=rewardIDListT.size(),rewardIDListI=0;rewardIDListI<rewardIDListLen;++rewardIDListI)
			{
				DailyRewardRewardIDData rewardIDListV=rewardIDListT.get(rewardIDListI);
				DailyRewardRewardIDData rewardIDListV2=rewardIDListU.get(rewardIDListI);

				if(rewardIDListV2!=null)
				{
					if(rewardIDListV==null)
						return false;

					if(!rewardIDListV.dataEquals(rewardIDListV2))
						return false;
				}
				else if(rewardIDListV!=null)
				{
					return false;
				}
			}
		}
		else if(rewardIDList!=null)
		{
			return false;
		}
		if(mData.itemList!=null)
		{
			if(itemList==null)
				return false;

			if(itemList.size()!=mData.itemList.size())
				return false;

			SList<DailyRewardItemData> itemListT=itemList;
			SList<DailyRewardItemData> itemListU=mData.itemList;

			for(int itemListLen=itemListT.size(),itemListI=0;itemListI<itemListLen;++itemListI)
			{
				DailyRewardItemData itemListV=itemListT.get(itemListI);
				DailyRewardItemData itemListV2=itemListU.get(itemListI);

				if(itemListV2!=null)
				{
					if(itemListV==null)
						return false;

					if(!itemListV.dataEquals(itemListV2))
						return false;
				}
				else if(itemListV!=null)
				{
					return false;
				}
			}
		}
		else if(itemList!=null)
		{
			return false;
		}
		// The scalars are compared only after both lists have matched.
		if(isReward!=mData.isReward)
			return false;

		if(dailyRewardID!=mData.dailyRewardID)
			return false;

		if(allSignTimes!=mData.allSignTimes)
			return false;

		if(nowLastSignTimes!=mData.nowLastSignTimes)
			return false;

		return true;
	}

	/// <summary>
	/// Produces an indented text dump. A list of two reward IDs prints a header of the form
	/// rewardIDList:List&lt;DailyRewardRewardIDData&gt;(2), followed by braces holding lines that
	/// start 0: and 1:. A null list prints the header followed by =null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("rewardIDList");
		writer.sb.Append(':');
		writer.sb.Append("List<DailyRewardRewardIDData>");
		if(rewardIDList!=null)
		{
			SList<DailyRewardRewardIDData> rewardIDListT=(SList<DailyRewardRewardIDData>)rewardIDList;
			int rewardIDListLen=rewardIDListT.size();
			writer.sb.Append('(');
			writer.sb.Append(rewardIDListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int rewardIDListI=0;rewardIDListI<rewardIDListLen;++rewardIDListI)
			{
				DailyRewardRewardIDData rewardIDListV=rewardIDListT.get(rewardIDListI);

				writer.writeTabs();
				writer.sb.Append(rewardIDListI);
				writer.sb.Append(':');
				
				if(rewardIDListV!=null)
				{
					rewardIDListV.writeDataString(writer);
				}
				else
				{
					// A null element still gets its index line, so positions in the dump match
					// positions in the list.
					writer.sb.Append("DailyRewardRewardIDData=null");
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
		writer.sb.Append("itemList");
		writer.sb.Append(':');
		writer.sb.Append("List<DailyRewardItemData>");
		if(itemList!=null)
		{
			SList<DailyRewardItemData> itemListT=(SList<DailyRewardItemData>)itemList;
			int itemListLen=itemListT.size();
			writer.sb.Append('(');
			writer.sb.Append(itemListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int itemListI=0;itemListI<itemListLen;++itemListI)
			{
				DailyRewardItemData itemListV=itemListT.get(itemListI);

				writer.writeTabs();
				writer.sb.Append(itemListI);
				writer.sb.Append(':');
				
				if(itemListV!=null)
				{
					itemListV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("DailyRewardItemData=null");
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
		writer.sb.Append("isReward");
		writer.sb.Append(':');
		writer.sb.Append(isReward);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("dailyRewardID");
		writer.sb.Append(':');
		writer.sb.Append(dailyRewardID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("allSignTimes");
		writer.sb.Append(':');
		writer.sb.Append(allSignTimes);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nowLastSignTimes");
		writer.sb.Append(':');
		writer.sb.Append(nowLastSignTimes);
		writer.writeEnter();
	}

	/// <summary>
	/// Only gives both lists fresh empty instances; the scalars keep whatever values they already
	/// hold.
	/// </summary>
	public override void initDefault()
	{
		rewardIDList=new SList<DailyRewardRewardIDData>();
		itemList=new SList<DailyRewardItemData>();
	}

	/// <summary>
	/// Drops both list references rather than clearing them, and zeroes the scalars. dailyRewardID
	/// goes to 0 here, whereas a newly constructed instance starts at -1.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		rewardIDList=null;
		itemList=null;
		isReward=false;

		dailyRewardID=0;
		allSignTimes=0;
		nowLastSignTimes=0;
	}
}
