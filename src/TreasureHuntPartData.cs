/*
 * Holds a record of four integer sets and six scalar fields, and implements the BaseData hooks to
 * serialize it to byte streams in full and simple forms, copy it shallowly or deeply, compare it,
 * print it, and reset it for reuse. Every stream method walks the fields in one fixed order that
 * differs from declaration order: vipRewards, rewards, taskProcess, isOpen, activityFuncId,
 * funEventFuncId, lastVipRewards, lastRewards, lastTaskProcess, loopIndex. Each reader must mirror
 * its writer exactly. A set is written as its size followed by its members, skipping key-array
 * slots equal to the set's free value. initDefault allocates the sets and toRelease nulls them, so
 * a released object needs initDefault, a read or toCopy before the writers stop calling
 * nullObjError.
 */
using ShineEngine;

/// <summary>
/// 觅宝部分数据(beC使用)
/// </summary>
public class TreasureHuntPartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13168;

	/** VIP奖励领取 */
	public IntSet vipRewards;

	/** 完成奖励领取 */
	public IntSet rewards;

	/** 是否开启 */
	public bool isOpen;

	/// <summary>
	/// This and the unannotated fields below are carried through serialization, copying, comparison
	/// and printing. In the stream this one follows activityFuncId, whatever order the fields are
	/// declared in.
	/// </summary>
	public int funEventFuncId;

	public int activityFuncId;

	public IntSet lastRewards;

	public IntSet lastVipRewards;

	public int lastTaskProcess;

	public int loopIndex;

	/** 任务进度 */
	public int taskProcess;

	/// <summary>
	/// Stores the type constant in the inherited _dataID. The sets stay null until initDefault, a
	/// read or toCopy assigns them.
	/// </summary>
	public TreasureHuntPartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "TreasureHuntPartData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)

	{
		// The full form brackets all fields with startReadObj and endReadObj using the handle n.
		// toWriteBytesFull must produce the same bracket and the same field order.
		int n=stream.startReadObj();

		int len=stream.readLen();

		// An existing set is cleared and grown to len rather than replaced, so any other holder of
		// that reference sees the new contents. A null set is replaced with a fresh IntSet.
		if(vipRewards!=null)
		{
			vipRewards.clear();
			vipRewards.ensureCapacity(len);
		}
		else
		{
			vipRewards=new IntSet();
		}

		IntSet vipRewardsT=vipRewards;

		// Counts down from len-1 to 0, so exactly len ints are consumed. If len is 0 the loop is
		// skipped and the set stays empty.
		for(int i=len - 1;i >= 0;--i)
		{
			int vipRewardsV;

			vipRewardsV=stream.readInt();
			vipRewardsT.add(vipRewardsV);
		}

		len=stream.readLen();

		if(rewards!=null)
		{
			rewards.clear();
			rewards.ensureCapacity(len);
		}
		else
		{
			rewards=new IntSet();
		}

		IntSet rewardsT=rewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int rewardsV;

			rewardsV=stream.readInt();
			rewardsT.add(rewardsV);
		}

		// The four scalars sit between the second and third sets in the stream. Reordering these
		// reads without changing the writers shifts every later field.
		taskProcess=stream.readInt();
		isOpen=stream.readBoolean();
		activityFuncId=stream.readInt();
		funEventFuncId=stream.readInt();

		len=stream.readLen();

		if(lastVipRewards!=null)
		{
			lastVipRewards.clear();
			lastVipRewards.ensureCapacity(len);
		}
		else
		{
			lastVipRewards=new IntSet();
		}

		IntSet lastVipRewardsT=lastVipRewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int lastVipRewardsV;

			lastVipRewardsV=stream.readInt();
			lastVipRewardsT.add(lastVipRewardsV);
		}

		len=stream.readLen();

		if(lastRewards!=null)
		{
			lastRewards.clear();
			lastRewards.ensureCapacity(len);
		}
		else
		{
			lastRewards=new IntSet();
		}

		IntSet lastRewardsT=lastRewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int lastRewardsV;

			lastRewardsV=stream.readInt();
			lastRewardsT.add(lastRewardsV);
		}

		lastTaskProcess=stream.readInt();
		loopIndex=stream.readInt();
		// Closes the bracket opened at the start, using the same handle n.
		stream.endReadObj(n);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)

	{
		// Mirrors toReadBytesFull field for field, inside the same object bracket.
		int n=stream.startWriteObj();

		// A null set writes nothing for that field and is reported through nullObjError.
		if(vipRewards!=null)
		{
			stream.writeLen(vipRewards.size());

			if(!vipRewards.isEmpty())
			{
				// getKeys exposes the raw key array, and entries equal to getFreeValue() are
				// skipped. The remaining entries are written from the highest index down. The
				// reader relies on the size() written above as the count of ints that follow.
				int vk=vipRewards.getFreeValue();
				int[] tka=vipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("vipRewards");
		}

		if(rewards!=null)
		{
			stream.writeLen(rewards.size());

			if(!rewards.isEmpty())
			{
				int vk=rewards.getFreeValue();
				int[] tka=rewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("rewards");
		}

		// Same scalar order as both readers.
		stream.writeInt(taskProcess);
		stream.writeBoolean(isOpen);
		stream.writeInt(activityFuncId);
		stream.writeInt(funEventFuncId);

		if(lastVipRewards!=null)
		{
			stream.writeLen(lastVipRewards.size());

			if(!lastVipRewards.isEmpty())
			{
				int vk=lastVipRewards.getFreeValue();
				int[] tka=lastVipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("lastVipRewards");
		}

		if(lastRewards!=null)
		{
			stream.writeLen(lastRewards.size());

			if(!lastRewards.isEmpty())
			{
				int vk=lastRewards.getFreeValue();
				int[] tka=lastRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("lastRewards");
		}

		stream.writeInt(lastTaskProcess);
		stream.writeInt(loopIndex);
		stream.endWriteObj(n);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)

	{
		// Same field sequence as toReadBytesFull, but with no startReadObj/endReadObj bracket, so
		// it pairs only with toWriteBytesSimple.
		int len=stream.readLen();

		if(vipRewards!=null)
		{
			vipRewards.clear();
			vipRewards.ensureCapacity(len);
		}
		else
		{
			vipRewards=new IntSet();
		}

		IntSet vipRewardsT=vipRewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int vipRewardsV;

			vipRewardsV=stream.readInt();
			vipRewardsT.add(vipRewardsV);
		}

		len=stream.readLen();

		if(rewards!=null)
		{
			rewards.clear();
			rewards.ensureCapacity(len);
		}
		else
		{
			rewards=new IntSet();
		}

		IntSet rewardsT=rewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int rewardsV;

			rewardsV=stream.readInt();
			rewardsT.add(rewardsV);
		}

		taskProcess=stream.readInt();
		isOpen=stream.readBoolean();
		activityFuncId=stream.readInt();
		funEventFuncId=stream.readInt();

		len=stream.readLen();

		if(lastVipRewards!=null)
		{
			lastVipRewards.clear();
			lastVipRewards.ensureCapacity(len);
		}
		else
		{
			lastVipRewards=new IntSet();
		}

		IntSet lastVipRewardsT=lastVipRewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int lastVipRewardsV;

			lastVipRewardsV=stream.readInt();
			lastVipRewardsT.add(lastVipRewardsV);
		}

		len=stream.readLen();

		if(lastRewards!=null)
		{
			lastRewards.clear();
			lastRewards.ensureCapacity(len);
		}
		else
		{
			lastRewards=new IntSet();
		}

		IntSet lastRewardsT=lastRewards;

		for(int i=len - 1;i >= 0;--i)
		{
			int lastRewardsV;

			lastRewardsV=stream.readInt();
			lastRewardsT.add(lastRewardsV);
		}

		lastTaskProcess=stream.readInt();
		loopIndex=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)

	{
		// Produces the same bytes as toWriteBytesFull, minus the object bracket.
		if(vipRewards!=null)
		{
			stream.writeLen(vipRewards.size());

			if(!vipRewards.isEmpty())
			{
				int vk=vipRewards.getFreeValue();
				int[] tka=vipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("vipRewards");
		}

		if(rewards!=null)
		{
			stream.writeLen(rewards.size());

			if(!rewards.isEmpty())
			{
				int vk=rewards.getFreeValue();
				int[] tka=rewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("rewards");
		}

		stream.writeInt(taskProcess);
		stream.writeBoolean(isOpen);
		stream.writeInt(activityFuncId);
		stream.writeInt(funEventFuncId);

		if(lastVipRewards!=null)
		{
			stream.writeLen(lastVipRewards.size());

			if(!lastVipRewards.isEmpty())
			{
				int vk=lastVipRewards.getFreeValue();
				int[] tka=lastVipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("lastVipRewards");
		}

		if(lastRewards!=null)
		{
			stream.writeLen(lastRewards.size());

			if(!lastRewards.isEmpty())
			{
				int vk=lastRewards.getFreeValue();
				int[] tka=lastRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("lastRewards");
		}

		stream.writeInt(lastTaskProcess);
		stream.writeInt(loopIndex);
	}

	/** 复制(浅拷贝)(将属性对象完整复制) */
	protected override void toShadowCopy(BaseData data)

	{
		// Returns without changing anything when data is not this type.
		if(!(data is TreasureHuntPartData))
		{
			return;
		}

		TreasureHuntPartData mData=(TreasureHuntPartData)data;

		// Sets are shared by reference, not copied. Adding to either object's set changes both,
		// and a later read into either one clears the shared set in place.
		vipRewards=mData.vipRewards;
		rewards=mData.rewards;
		taskProcess=mData.taskProcess;
		isOpen=mData.isOpen;
		activityFuncId=mData.activityFuncId;
		funEventFuncId=mData.funEventFuncId;
		lastVipRewards=mData.lastVipRewards;
		lastRewards=mData.lastRewards;
		lastTaskProcess=mData.lastTaskProcess;
		loopIndex=mData.loopIndex;
	} 

	/** 复制(深拷贝)(数据向) */
	protected override void toCopy(BaseData data)

	{
		// Unlike toShadowCopy, this builds independent sets. Each target set is cleared or
		// created, then filled member by member from the source.
		if(!(data is TreasureHuntPartData))
		{
			return;
		}

		TreasureHuntPartData mData=(TreasureHuntPartData)data;

		if(mData.vipRewards!=null)
		{
			if(vipRewards!=null)
			{
				vipRewards.clear();
				vipRewards.ensureCapacity(mData.vipRewards.size());
			}
			else
			{
				vipRewards=new IntSet();
			}

			IntSet vipRewardsT=vipRewards;

			if(!mData.vipRewards.isEmpty())
			{
				// Walks the source's key array and skips free-value slots, so only the entries
				// counted by size() are added.
				int vk=mData.vipRewards.getFreeValue();
				int[] tka=mData.vipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						int vV;

						vV=v;
						vipRewardsT.add(vV);
					}
				}
			}
		}
		else
		{
			// A null source set makes the target null too and is reported through nullObjError.
			// The remaining fields are still copied.
			vipRewards=null;
			nullObjError("vipRewards");
		}

		if(mData.rewards!=null)
		{
			if(rewards!=null)
			{
				rewards.clear();
				rewards.ensureCapacity(mData.rewards.size());
			}
			else
			{
				rewards=new IntSet();
			}

			IntSet rewardsT=rewards;

			if(!mData.rewards.isEmpty())
			{
				int vk=mData.rewards.getFreeValue();
				int[] tka=mData.rewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						int vV;

						vV=v;
						rewardsT.add(vV);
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
		isOpen=mData.isOpen;
		activityFuncId=mData.activityFuncId;
		funEventFuncId=mData.funEventFuncId;

		if(mData.lastVipRewards!=null)
		{
			if(lastVipRewards!=null)
			{
				lastVipRewards.clear();
				lastVipRewards.ensureCapacity(mData.lastVipRewards.size());
			}
			else
			{
				lastVipRewards=new IntSet();
			}

			IntSet lastVipRewardsT=lastVipRewards;

			if(!mData.lastVipRewards.isEmpty())
			{
				int vk=mData.lastVipRewards.getFreeValue();
				int[] tka=mData.lastVipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						int vV;

						vV=v;
						lastVipRewardsT.add(vV);
					}
				}
			}
		}
		else
		{
			lastVipRewards=null;
			nullObjError("lastVipRewards");
		}

		if(mData.lastRewards!=null)
		{
			if(lastRewards!=null)
			{
				lastRewards.clear();
				lastRewards.ensureCapacity(mData.lastRewards.size());
			}
			else
			{
				lastRewards=new IntSet();
			}

			IntSet lastRewardsT=lastRewards;

			if(!mData.lastRewards.isEmpty())
			{
				int vk=mData.lastRewards.getFreeValue();
				int[] tka=mData.lastRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						int vV;

						vV=v;
						lastRewardsT.add(vV);
					}
				}
			}
		}
		else
		{
			lastRewards=null;
			nullObjError("lastRewards");
		}

		lastTaskProcess=mData.lastTaskProcess;
		loopIndex=mData.loopIndex;
	} 

	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so data must be a TreasureHuntPartData.
		TreasureHuntPartData mData=(TreasureHuntPartData)data;

		// Two null sets count as equal. One null and one non-null set do not.
		if(mData.vipRewards!=null)
		{
			if(vipRewards==null)
			{
				return false;
			}

			// Equal sizes, plus every member of this set being found in the other, proves the two
			// sets equal. For example, {1,2} and {1,3} pass the size test but fail when 2 is not
			// found.
			if(vipRewards.size()!=mData.vipRewards.size())
			{
				return false;
			}

			IntSet vipRewardsT=mData.vipRewards;

			if(!vipRewards.isEmpty())
			{
				int vk=vipRewards.getFreeValue();
				int[] tka=vipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						if(!vipRewardsT.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(vipRewards!=null)
		{
			return false;
		}

		if(mData.rewards!=null)
		{
			if(rewards==null)
			{
				return false;
			}

			if(rewards.size()!=mData.rewards.size())
			{
				return false;
			}

			IntSet rewardsT=mData.rewards;

			if(!rewards.isEmpty())
			{
				int vk=rewards.getFreeValue();
				int[] tka=rewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						if(!rewardsT.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(rewards!=null)
		{
			return false;
		}

		// Scalars are compared by value between the set checks. The first mismatch returns false.
		if(taskProcess!=mData.taskProcess)
		{
			return false;
		}

		if(isOpen!=mData.isOpen)
		{
			return false;
		}

		if(activityFuncId!=mData.activityFuncId)
		{
			return false;
		}

		if(funEventFuncId!=mData.funEventFuncId)
		{
			return false;
		}

		if(mData.lastVipRewards!=null)
		{
			if(lastVipRewards==null)
			{
				return false;
			}

			if(lastVipRewards.size()!=mData.lastVipRewards.size())
			{
				return false;
			}

			IntSet lastVipRewardsT=mData.lastVipRewards;

			if(!lastVipRewards.isEmpty())
			{
				int vk=lastVipRewards.getFreeValue();
				int[] tka=lastVipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						if(!lastVipRewardsT.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(lastVipRewards!=null)
		{
			return false;
		}

		if(mData.lastRewards!=null)
		{
			if(lastRewards==null)
			{
				return false;
			}

			if(lastRewards.size()!=mData.lastRewards.size())
			{
				return false;
			}

			IntSet lastRewardsT=mData.lastRewards;

			if(!lastRewards.isEmpty())
			{
				int vk=lastRewards.getFreeValue();
				int[] tka=lastRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
						if(!lastRewardsT.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(lastRewards!=null)
		{
			return false;
		}

		if(lastTaskProcess!=mData.lastTaskProcess)
		{
			return false;
		}

		if(loopIndex!=mData.loopIndex)
		{
			return false;
		}

		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as name:type. A set then adds (size) and a braced block with one
		// member per line, or =null. For example, rewards holding 5 and 7 prints
		// rewards:Set<int>(2), followed by a block listing them in key-array order from the end.
		writer.writeTabs();
		writer.sb.Append("vipRewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(vipRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(vipRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!vipRewards.isEmpty())
			{
				int vk=vipRewards.getFreeValue();
				int[] tka=vipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
					writer.writeTabs();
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
		writer.sb.Append("rewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(rewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!rewards.isEmpty())
			{
				int vk=rewards.getFreeValue();
				int[] tka=rewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
					writer.writeTabs();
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
		writer.sb.Append("taskProcess");
		writer.sb.Append(':');
		writer.sb.Append(taskProcess);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("activityFuncId");
		writer.sb.Append(':');
		writer.sb.Append(activityFuncId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("funEventFuncId");
		writer.sb.Append(':');
		writer.sb.Append(funEventFuncId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastVipRewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(lastVipRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(lastVipRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!lastVipRewards.isEmpty())
			{
				int vk=lastVipRewards.getFreeValue();
				int[] tka=lastVipRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
					writer.writeTabs();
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
		writer.sb.Append("lastRewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(lastRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(lastRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();

			if(!lastRewards.isEmpty())
			{
				int vk=lastRewards.getFreeValue();
				int[] tka=lastRewards.getKeys();

				int v;

				for(int i1=tka.Length - 1;i1 >= 0;--i1)
				{
					if((v=tka[i1])!=vk)
					{
					writer.writeTabs();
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
		writer.sb.Append("lastTaskProcess");
		writer.sb.Append(':');
		writer.sb.Append(lastTaskProcess);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("loopIndex");
		writer.sb.Append(':');
		writer.sb.Append(loopIndex);
		writer.writeEnter();
	}

	/** 构造函数默认赋值 */
	public override void initDefault()
	{
		// Gives every set an empty instance so a fresh object can be written without nullObjError.
		// Scalars keep their zero and false defaults.
		vipRewards=new IntSet();
		rewards=new IntSet();
		lastVipRewards=new IntSet();
		lastRewards=new IntSet();
	}

	/** 清空数据(对象会重复利用) */
	protected override void toRelease(DataPool pool)
	{
		// Drops the set references rather than clearing them, so a set shared through toShadowCopy
		// stays intact for its other holder. Scalars return to 0 and false.
		vipRewards=null;
		rewards=null;
		taskProcess=0;
		isOpen=false;
		activityFuncId=0;
		funEventFuncId=0;
		lastVipRewards=null;
		lastRewards=null;
		lastTaskProcess=0;
		loopIndex=0;
	}
}
