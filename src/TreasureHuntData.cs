/*
 * Holds the state for this data type: two integer sets of claimed reward indices, a progress
 * counter, an activity id, an ad-block purchase flag and a long end-time timestamp, together with
 * the BaseData hooks that move that state around. The full and simple binary paths both write and
 * read the fields in one fixed order (vipRewards, rewards, taskProcess, activityId, isBuyAdBlock,
 * doubleBuffEndTime), so adding or reordering a field means changing the reader and writer
 * together. The copy, equality, text-dump, default and release hooks each handle the two sets
 * separately from the four scalar fields.
 */
using ShineEngine;

/// <summary>
/// 精灵球探险数据
/// </summary>
[Hotfix]
public class TreasureHuntData:BaseData
{
	/// <summary>
	/// The constructor copies this into _dataID, so every instance carries this type's id.
	/// </summary>
	public const int dataID=6273;
	
	/** 领取奖励index列表 */
	public IntSet vipRewards;
	/** 领取奖励index列表 */
	public IntSet rewards;
	/** 进度 */
	public int taskProcess;
	/** 活动ID */
	public int activityId;
	/** 是否已购买广告屏蔽 */
	public bool isBuyAdBlock;
	/** 双倍体力buff结束时间（时间戳） */
	public long doubleBuffEndTime;
	
	public TreasureHuntData()
	{
		_dataID=dataID;
	}
	
	[Hotfix(false)]
	public override string getDataClassName()
	{
		return "TreasureHuntData";
	}
	
	/// <summary>
	/// 从二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form frames the object. The value returned here must go to endReadObj after the
		// last field, matching the startWriteObj/endWriteObj pair in toWriteBytesFull.
		int _subLen=stream.startReadObj();
		var len_1 = stream.readLen();
		// An existing set is cleared, sized for the incoming count and reused instead of replaced.
		// Only a null field gets a new IntSet.
		if (vipRewards != null)
		{
			vipRewards.clear();
			vipRewards.ensureCapacity(len_1);
		}
		else
		{
			vipRewards = new IntSet();
		}
		var v_1 = vipRewards;
		// Runs exactly len_1 times. The count-down index is only a counter, because entries go
		// into a set where order does not matter. A length of 0 reads nothing and leaves the set
		// empty.
		for (int i_1 = len_1 - 1; i_1 >= 0; -- i_1)
		{
			int v;
			v=stream.readInt();
			
			v_1.add(v);
		}
		
		var len_2 = stream.readLen();
		if (rewards != null)
		{
			rewards.clear();
			rewards.ensureCapacity(len_2);
		}
		else
		{
			rewards = new IntSet();
		}
		var v_2 = rewards;
		for (int i_2 = len_2 - 1; i_2 >= 0; -- i_2)
		{
			int v;
			v=stream.readInt();
			
			v_2.add(v);
		}
		
		// The scalars follow both sets in the same order toWriteBytesFull writes them. Reading
		// them in any other order would assign the bytes to the wrong fields.
		taskProcess=stream.readInt();
		
		activityId=stream.readInt();
		
		isBuyAdBlock=stream.readBoolean();
		
		doubleBuffEndTime=stream.readLong();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		// A null set is reported through nullObjError, and neither a length nor any entries are
		// written for it.
		if (vipRewards!=null)
		{
			// Entries of the getKeys array that equal getFreeValue() are skipped, so only set
			// members follow the size() length. For example, with keys [f,4,f,7] where f is the
			// free value, the reverse scan writes length 2, then 7, then 4.
			var v = vipRewards.getFreeValue();
			stream.writeLen(vipRewards.size());
			
			if (!vipRewards.isEmpty())
			{
				var values = vipRewards.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v1 = values[i_1];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("vipRewards");
		}
		
		if (rewards!=null)
		{
			var v = rewards.getFreeValue();
			stream.writeLen(rewards.size());
			
			if (!rewards.isEmpty())
			{
				var values = rewards.getKeys();
				for (int i_2 = values.Length - 1; i_2 >= 0; -- i_2)
				{
					var v1 = values[i_2];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("rewards");
		}
		
		stream.writeInt(taskProcess);
		
		stream.writeInt(activityId);
		
		stream.writeBoolean(isBuyAdBlock);
		
		stream.writeLong(doubleBuffEndTime);
		
		stream.endWriteObj(_subLen);
	}
	
	/// <summary>
	/// 从简版二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same layout as toReadBytesFull but without startReadObj/endReadObj framing, so it pairs
		// only with toWriteBytesSimple.
		var len_1 = stream.readLen();
		if (vipRewards != null)
		{
			vipRewards.clear();
			vipRewards.ensureCapacity(len_1);
		}
		else
		{
			vipRewards = new IntSet();
		}
		var v_1 = vipRewards;
		for (int i_1 = len_1 - 1; i_1 >= 0; -- i_1)
		{
			int v;
			v=stream.readInt();
			
			v_1.add(v);
		}
		
		var len_2 = stream.readLen();
		if (rewards != null)
		{
			rewards.clear();
			rewards.ensureCapacity(len_2);
		}
		else
		{
			rewards = new IntSet();
		}
		var v_2 = rewards;
		for (int i_2 = len_2 - 1; i_2 >= 0; -- i_2)
		{
			int v;
			v=stream.readInt();
			
			v_2.add(v);
		}
		
		taskProcess=stream.readInt();
		
		activityId=stream.readInt();
		
		isBuyAdBlock=stream.readBoolean();
		
		doubleBuffEndTime=stream.readLong();
		
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the object frame. The field order must stay identical
		// to toReadBytesSimple.
		if (vipRewards!=null)
		{
			var v = vipRewards.getFreeValue();
			stream.writeLen(vipRewards.size());
			
			if (!vipRewards.isEmpty())
			{
				var values = vipRewards.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v1 = values[i_1];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("vipRewards");
		}
		
		if (rewards!=null)
		{
			var v = rewards.getFreeValue();
			stream.writeLen(rewards.size());
			
			if (!rewards.isEmpty())
			{
				var values = rewards.getKeys();
				for (int i_2 = values.Length - 1; i_2 >= 0; -- i_2)
				{
					var v1 = values[i_2];
					
					if (v1!=v)
					{
						stream.writeInt(v1);
					}
				}
				
			}
			
		}
		else
		{
			nullObjError("rewards");
		}
		
		stream.writeInt(taskProcess);
		
		stream.writeInt(activityId);
		
		stream.writeBoolean(isBuyAdBlock);
		
		stream.writeLong(doubleBuffEndTime);
		
	}
	
	/// <summary>
	/// 复制数据(shadow copy)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is ignored, and this object stays unchanged.
		if(!(data is TreasureHuntData))
			return;
		
		TreasureHuntData mData=(TreasureHuntData)data;
		
		// Only references are copied, so both objects share the same IntSet instances and an add
		// through one is seen through the other.
		vipRewards=mData.vipRewards;
		
		rewards=mData.rewards;
		
		taskProcess=mData.taskProcess;
		
		activityId=mData.activityId;
		
		isBuyAdBlock=mData.isBuyAdBlock;
		
		doubleBuffEndTime=mData.doubleBuffEndTime;
		
	}
	
	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is TreasureHuntData))
			return;
		
		TreasureHuntData mData=(TreasureHuntData)data;
		
		// Unlike toShadowCopy, this rebuilds the target's own set entry by entry, reusing it when
		// present, so later changes to the source set do not reach this object.
		if (mData.vipRewards!=null)
		{
			var v = mData.vipRewards.getFreeValue();
			if (vipRewards!=null)
			{
				vipRewards.clear();
				vipRewards.ensureCapacity(mData.vipRewards.size());
			}
			else
			{
				vipRewards = new IntSet();
			}
			var v1 = vipRewards;
			
			if (!mData.vipRewards.isEmpty())
			{
				var values = mData.vipRewards.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v2 = values[i_1];
					if (v2 != v)
					{
						int v3 = v2;
						
						v1.add(v3);
					}
				}
				
			}
		}
		else
		{
			// A null source set makes this field null as well, and the null is reported through
			// nullObjError.
			vipRewards=null;
			nullObjError("vipRewards");
		}
		
		if (mData.rewards!=null)
		{
			var v = mData.rewards.getFreeValue();
			if (rewards!=null)
			{
				rewards.clear();
				rewards.ensureCapacity(mData.rewards.size());
			}
			else
			{
				rewards = new IntSet();
			}
			var v1 = rewards;
			
			if (!mData.rewards.isEmpty())
			{
				var values = mData.rewards.getKeys();
				for (int i_2 = values.Length - 1; i_2 >= 0; -- i_2)
				{
					var v2 = values[i_2];
					if (v2 != v)
					{
						int v3 = v2;
						
						v1.add(v3);
					}
				}
				
			}
		}
		else
		{
			rewards=null;
			nullObjError("rewards");
		}
		
		taskProcess=mData.taskProcess;
		
		activityId=mData.activityId;
		
		isBuyAdBlock=mData.isBuyAdBlock;
		
		doubleBuffEndTime=mData.doubleBuffEndTime;
		
	}
	
	/// <summary>
	/// 数据是否一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// data must be a TreasureHuntData, or the cast throws InvalidCastException.
		TreasureHuntData mData=(TreasureHuntData)data;
		
		// Two sets match when both are null, or when their sizes are equal and every member of
		// this set is contained in the other. For example, {1,2} and {2,1} match, while {1,2} and
		// {1,3} fail at 2. Equal size plus one-way containment is enough for set equality.
		if (mData.vipRewards!=null)
		{
			if (vipRewards==null)
				return false;
			if (vipRewards.size()!=mData.vipRewards.size())
				return false;
			var v1 = mData.vipRewards;
			if (!vipRewards.isEmpty())
			{
				var v = vipRewards.getFreeValue();
				var values = vipRewards.getKeys();
				for (int i_1 = values.Length - 1; i_1 >= 0; -- i_1)
				{
					var v0 = values[i_1];
					if (v0 != v && !v1.contains(v0))
					{
						return false;
					}
				}
				
			}
		}
		else if (vipRewards!=null)
			return false;
		
		if (mData.rewards!=null)
		{
			if (rewards==null)
				return false;
			if (rewards.size()!=mData.rewards.size())
				return false;
			var v1 = mData.rewards;
			if (!rewards.isEmpty())
			{
				var v = rewards.getFreeValue();
				var values = rewards.getKeys();
				for (int i_2 = values.Length - 1; i_2 >= 0; -- i_2)
				{
					var v0 = values[i_2];
					if (v0 != v && !v1.contains(v0))
					{
						return false;
					}
				}
				
			}
		}
		else if (rewards!=null)
			return false;
		
		// The scalars are compared only after both sets match, and any difference returns false at
		// once.
		if(taskProcess!=mData.taskProcess)
			return false;
		
		if(activityId!=mData.activityId)
			return false;
		
		if(isBuyAdBlock!=mData.isBuyAdBlock)
			return false;
		
		if(doubleBuffEndTime!=mData.doubleBuffEndTime)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes a name:value line. A set prints as "vipRewards:Set<int>(2)" followed
		// by its members between braces, one per tabbed line, or as "vipRewards:Set<int>=null".
		writer.writeTabs();
		writer.sb.Append("vipRewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if (vipRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(vipRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if (!vipRewards.isEmpty())
			{
				var v = vipRewards.getFreeValue();
				var values = vipRewards.getKeys();
				for(int i_1=values.Length - 1;i_1 >= 0;--i_1)
				{
					var v1 = values[i_1];
					if (v1 != v)
					{
						writer.writeTabs();
						writer.sb.Append(v1);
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
		writer.sb.Append("rewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if (rewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if (!rewards.isEmpty())
			{
				var v = rewards.getFreeValue();
				var values = rewards.getKeys();
				for(int i_2=values.Length - 1;i_2 >= 0;--i_2)
				{
					var v1 = values[i_2];
					if (v1 != v)
					{
						writer.writeTabs();
						writer.sb.Append(v1);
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
		writer.sb.Append("taskProcess");
		writer.sb.Append(':');
		writer.sb.Append(taskProcess);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("activityId");
		writer.sb.Append(':');
		writer.sb.Append(activityId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isBuyAdBlock");
		writer.sb.Append(':');
		writer.sb.Append(isBuyAdBlock);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("doubleBuffEndTime");
		writer.sb.Append(':');
		writer.sb.Append(doubleBuffEndTime);
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Only the two sets are created here, and the scalar fields keep whatever values they already
	/// hold.
	/// </summary>
	public override void initDefault()
	{
		vipRewards=new IntSet();;
		
		rewards=new IntSet();;
	}
	
	protected override void toRelease(DataPool pool)
	{
		
		// The sets are nulled rather than cleared. The read and deep-copy paths create fresh sets
		// when they find null, while the write paths report a null set through nullObjError.
		vipRewards=null;
		
		rewards=null;
		taskProcess=0;
		
		activityId=0;
		isBuyAdBlock=false;
		doubleBuffEndTime=0L;
		
	}
}
