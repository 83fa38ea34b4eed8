/*
 * Defines a pooled, serializable record of an activity's pass state: a VIP-pack flag, two int sets
 * of stage ids and a loop reward count. The same field order (flag, normal set, VIP set, count) is
 * used by both byte formats, so every reader must mirror its writer exactly. The full format wraps
 * fields in startReadObj/startWriteObj brackets; the simple format writes bare fields. The copy
 * methods give either shared references (toShadowCopy) or rebuilt sets (toCopy). initDefault
 * allocates empty sets, and toRelease drops them back to null.
 */
using ShineEngine;

public class ActivityBattlePassData:BaseData
{
	/// <summary>
	/// Type id assigned to _dataID in the constructor; it tags this class among BaseData
	/// subclasses.
	/// </summary>
	public const int dataID=6116;
	/// <summary>VIP</summary>
	public bool vipPackBuyFlag;
	/// <summary>
	/// Stage ids kept as a set with no duplicates; non-null after initDefault or any read, and null
	/// after toRelease.
	/// </summary>
	public IntSet gainNormalStageIdSet;
	/// <summary>
	/// Declared here but serialized after gainVipStageIdSet, so wire order does not follow
	/// declaration order.
	/// </summary>
	public int loopRewardNum;
	public IntSet gainVipStageIdSet;

	public ActivityBattlePassData()
	{
		_dataID=dataID;
	}

	/// <summary>获取数据类名</summary>
	public override string getDataClassName()
	{
		return "ActivityBattlePassData";
	}

	/// <summary>读取字节流(完整版)</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The start position is handed back to endReadObj, which closes the object bracket that
		// toWriteBytesFull opened.
		int _startPos=stream.startReadObj();
		vipPackBuyFlag=stream.readBoolean();
		// An existing set is cleared and resized rather than replaced, so a pooled instance keeps
		// its allocation; a new set is created only when the field is null.
		int gainNormalStageIdSetLen=stream.readLen();
		if(gainNormalStageIdSet!=null)
		{
			gainNormalStageIdSet.clear();
			gainNormalStageIdSet.ensureCapacity(gainNormalStageIdSetLen);
		}
		else
		{
			gainNormalStageIdSet=new IntSet();
		}
		IntSet gainNormalStageIdSet__=gainNormalStageIdSet;
		// Counting down from len-1 to 0 simply runs len times; a length of 3 reads exactly three
		// ints, and order is irrelevant for a set.
		for(int gainNormalStageIdSetI=gainNormalStageIdSetLen - 1;gainNormalStageIdSetI >= 0;--gainNormalStageIdSetI)
		{
			gainNormalStageIdSet__.add(stream.readInt());
		}
		int gainVipStageIdSetLen=stream.readLen();
		if(gainVipStageIdSet!=null)
		{
			gainVipStageIdSet.clear();
			gainVipStageIdSet.ensureCapacity(gainVipStageIdSetLen);
		}
		else
		{
			gainVipStageIdSet=new IntSet();
		}
		IntSet gainVipStageIdSet__=gainVipStageIdSet;
		for(int gainVipStageIdSetI=gainVipStageIdSetLen - 1;gainVipStageIdSetI >= 0;--gainVipStageIdSetI)
		{
			gainVipStageIdSet__.add(stream.readInt());
		}
		// Read last, after both sets, matching the position toWriteBytesFull gives it.
		loopRewardNum=stream.readInt();
		stream.endReadObj(_startPos);
	}

	/// <summary>写入字节流(完整版)</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Field order here must match toReadBytesFull one to one, or every later field is read
		// from the wrong bytes.
		int _startPos=stream.startWriteObj();
		stream.writeBoolean(vipPackBuyFlag);
		if(gainNormalStageIdSet!=null)
		{
			// The size comes first because the reader uses it as its loop count, so the number of
			// ints written below must equal size().
			stream.writeLen(gainNormalStageIdSet.size());
			if(!gainNormalStageIdSet.isEmpty())
			{
				// getKeys returns the backing slot array; slots holding the free value are empty
				// and skipped. For slots [free, 5, free, 9] with size 2, only 5 and 9 are written.
				int ghg=gainNormalStageIdSet.getFreeValue();
				int[] keys=gainNormalStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						stream.writeInt(k1);
					}
				}
			}
		}
		else
		{
			// A null set goes to nullObjError and no length is written for it.
			nullObjError("gainNormalStageIdSet");
		}
		if(gainVipStageIdSet!=null)
		{
			stream.writeLen(gainVipStageIdSet.size());
			if(!gainVipStageIdSet.isEmpty())
			{
				int ghg=gainVipStageIdSet.getFreeValue();
				int[] keys=gainVipStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						stream.writeInt(k1);
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdSet");
		}
		stream.writeInt(loopRewardNum);
		stream.endWriteObj(_startPos);
	}

	/// <summary>读取字节流(简版)</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same sequence as toReadBytesFull without the object bracket; it pairs only with
		// toWriteBytesSimple.
		vipPackBuyFlag=stream.readBoolean();
		int gainNormalStageIdSetLen=stream.readLen();
		if(gainNormalStageIdSet!=null)
		{
			gainNormalStageIdSet.clear();
			gainNormalStageIdSet.ensureCapacity(gainNormalStageIdSetLen);
		}
		else
		{
			gainNormalStageIdSet=new IntSet();
		}
		IntSet gainNormalStageIdSet__=gainNormalStageIdSet;
		for(int gainNormalStageIdSetI=gainNormalStageIdSetLen - 1;gainNormalStageIdSetI >= 0;--gainNormalStageIdSetI)
		{
			gainNormalStageIdSet__.add(stream.readInt());
		}
		int gainVipStageIdSetLen=stream.readLen();
		if(gainVipStageIdSet!=null)
		{
			gainVipStageIdSet.clear();
			gainVipStageIdSet.ensureCapacity(gainVipStageIdSetLen);
		}
		else
		{
			gainVipStageIdSet=new IntSet();
		}
		IntSet gainVipStageIdSet__=gainVipStageIdSet;
		for(int gainVipStageIdSetI=gainVipStageIdSetLen - 1;gainVipStageIdSetI >= 0;--gainVipStageIdSetI)
		{
			gainVipStageIdSet__.add(stream.readInt());
		}
		loopRewardNum=stream.readInt();
	}

	/// <summary>写入字节流(简版)</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull field for field, minus startWriteObj/endWriteObj.
		stream.writeBoolean(vipPackBuyFlag);
		if(gainNormalStageIdSet!=null)
		{
			stream.writeLen(gainNormalStageIdSet.size());
			if(!gainNormalStageIdSet.isEmpty())
			{
				int ghg=gainNormalStageIdSet.getFreeValue();
				int[] keys=gainNormalStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						stream.writeInt(k1);
					}
				}
			}
		}
		else
		{
			nullObjError("gainNormalStageIdSet");
		}
		if(gainVipStageIdSet!=null)
		{
			stream.writeLen(gainVipStageIdSet.size());
			if(!gainVipStageIdSet.isEmpty())
			{
				int ghg=gainVipStageIdSet.getFreeValue();
				int[] keys=gainVipStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						stream.writeInt(k1);
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdSet");
		}
		stream.writeInt(loopRewardNum);
	}

	/// <summary>shadowCopy</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this object unchanged.
		if(!(data is ActivityBattlePassData))
			return;
		ActivityBattlePassData mData = (ActivityBattlePassData)data;
		vipPackBuyFlag=mData.vipPackBuyFlag;
		// The sets are shared by reference, so later changes through either object show in both.
		gainNormalStageIdSet=mData.gainNormalStageIdSet;
		gainVipStageIdSet=mData.gainVipStageIdSet;
		loopRewardNum=mData.loopRewardNum;
		return;
	}

	/// <summary>copy</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBattlePassData))
			return;
		ActivityBattlePassData mData_v2 = (ActivityBattlePassData)data;
		vipPackBuyFlag=mData_v2.vipPackBuyFlag;
		// Unlike toShadowCopy, this fills a set owned by this object, reusing the existing one
		// when present, so the two objects never share set instances.
		if(mData_v2.gainNormalStageIdSet!=null)
		{
			if(gainNormalStageIdSet!=null)
			{
				gainNormalStageIdSet.clear();
				gainNormalStageIdSet.ensureCapacity(mData_v2.gainNormalStageIdSet.size());
			}
			else
			{
				gainNormalStageIdSet=new IntSet();
			}
			IntSet gainNormalStageIdSetT = gainNormalStageIdSet;
			if(!mData_v2.gainNormalStageIdSet.isEmpty())
			{
				int ght = mData_v2.gainNormalStageIdSet.getFreeValue();
				int[] keys = mData_v2.gainNormalStageIdSet.getKeys();
				for(int keyI = keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ght)
					{
						int v1=k1;
						gainNormalStageIdSetT.add(v1);
					}
				}
			}
		}
		else
		{
			// A null source set leaves this field null as well and is reported through
			// nullObjError.
			gainNormalStageIdSet=null;
			nullObjError("gainNormalStageIdSet");
		}
		if(mData_v2.gainVipStageIdSet!=null)
		{
			if(gainVipStageIdSet!=null)
			{
				gainVipStageIdSet.clear();
				gainVipStageIdSet.ensureCapacity(mData_v2.gainVipStageIdSet.size());
			}
			else
			{
				gainVipStageIdSet=new IntSet();
			}
			IntSet gainVipStageIdSetT = gainVipStageIdSet;
			if(!mData_v2.gainVipStageIdSet.isEmpty())
			{
				int ght = mData_v2.gainVipStageIdSet.getFreeValue();
				int[] keys = mData_v2.gainVipStageIdSet.getKeys();
				for(int keyI = keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ght)
					{
						int v1=k1;
						gainVipStageIdSetT.add(v1);
					}
				}
			}
		}
		else
		{
			gainVipStageIdSet=null;
			nullObjError("gainVipStageIdSet");
		}
		loopRewardNum=mData_v2.loopRewardNum;
		return;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast straight to ActivityBattlePassData without an is check.
		ActivityBattlePassData mB = (ActivityBattlePassData)data;
		if(vipPackBuyFlag!=mB.vipPackBuyFlag)
			return false;
		if(mB.gainNormalStageIdSet!=null)
		{
			if(gainNormalStageIdSet==null)
				return false;
			// Equal sizes plus every key of this set found in the other proves the sets equal,
			// because neither holds duplicates. {1,2} against {1,3}: both sizes are 2, then 2 is
			// missing from the other, so the result is false.
			if(gainNormalStageIdSet.size()!=mB.gainNormalStageIdSet.size())
				return false;
			IntSet vE = mB.gainNormalStageIdSet;
			if(!gainNormalStageIdSet.isEmpty())
			{
				int bo = gainNormalStageIdSet.getFreeValue();
				int[]keys = gainNormalStageIdSet.getKeys();
				for(int keysI = keys.Length-1;keysI>=0;keysI--)
				{
					int k = keys[keysI];
					if(k!=bo)
					{
						if(!vE.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(gainNormalStageIdSet!=null)
			return false;
		if(mB.gainVipStageIdSet!=null)
		{
			if(gainVipStageIdSet==null)
				return false;
			if(gainVipStageIdSet.size()!=mB.gainVipStageIdSet.size())
				return false;
			IntSet vE = mB.gainVipStageIdSet;
			if(!gainVipStageIdSet.isEmpty())
			{
				int bo = gainVipStageIdSet.getFreeValue();
				int[]keys = gainVipStageIdSet.getKeys();
				for(int keysI = keys.Length-1;keysI>=0;keysI--)
				{
					int k = keys[keysI];
					if(k!=bo)
					{
						if(!vE.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(gainVipStageIdSet!=null)
			return false;
		if(loopRewardNum!=mB.loopRewardNum)
			return false;
		return true;
	}

	/// <summary>转文本格式</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("vipPackBuyFlag");
		writer.sb.Append(':');
		writer.sb.Append(vipPackBuyFlag);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gainNormalStageIdSet");
		writer.sb.Append(':');
		// Output reads like "gainNormalStageIdSet:Set<int>(2)", then braces with one value per
		// line; a null set prints "=null" instead.
		writer.sb.Append("Set<int>");
		if(gainNormalStageIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainNormalStageIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainNormalStageIdSet.isEmpty())
			{
				int ghg=gainNormalStageIdSet.getFreeValue();
				int[] keys=gainNormalStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						writer.writeTabs();
						writer.sb.Append(k1);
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
		writer.sb.Append("gainVipStageIdSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(gainVipStageIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainVipStageIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainVipStageIdSet.isEmpty())
			{
				int ghg=gainVipStageIdSet.getFreeValue();
				int[] keys=gainVipStageIdSet.getKeys();
				for(int keyI=keys.Length - 1;keyI >= 0;--keyI)
				{
					int k1=keys[keyI];
					if(k1!=ghg)
					{
						writer.writeTabs();
						writer.sb.Append(k1);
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
		writer.sb.Append("loopRewardNum");
		writer.sb.Append(':');
		writer.sb.Append(loopRewardNum);
		writer.writeEnter();
		return;
	}

	/// <summary>initDefault</summary>
	public override void initDefault()
	{
		// Empty sets let a fresh object be written without hitting nullObjError.
		gainNormalStageIdSet=new IntSet();
		gainVipStageIdSet=new IntSet();
		return;
	}

	protected override void toRelease(DataPool pool)
	{
		// Resets each field to its default and drops the set references; the pool argument is not
		// used here.
		vipPackBuyFlag=false;
		gainNormalStageIdSet=null;
		gainVipStageIdSet=null;
		loopRewardNum=(int)(0);
		return;
	}
}
