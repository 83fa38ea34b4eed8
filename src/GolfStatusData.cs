/*
 * Tracks loopNum, a status int and loopRewarded, an IntSet, and implements the BaseData hooks for
 * them. Both byte forms write loopNum, then the set as a length followed by its values, then
 * status, and the readers take them back in that order. The set is allocated by its field
 * initializer. Reads and toCopy reuse it, toShadowCopy shares the source set, and toRelease nulls
 * it. A newly constructed instance has status -1.
 */
using System;
using ShineEngine;

/// <summary>
/// 任务赛季状态数据组
/// </summary>
public class GolfStatusData:BaseData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6289;

	/// <summary>循环次数</summary>
	public int loopNum;

	/// <summary>已奖励总计列表(单个)</summary>
	public IntSet loopRewarded=new IntSet();

	/// <summary>是否完结</summary>
	public int status=-1;

	public GolfStatusData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "GolfStatusData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _bytesLen=stream.startReadObj();
		loopNum=stream.readInt();
		// This length fixes how many ints are added below. The existing set is cleared first, so
		// values from before the read do not survive.
		int loopRewarded_len=stream.readLen();

		if(loopRewarded!=null)
		{
			loopRewarded.clear();
			loopRewarded.ensureCapacity(loopRewarded_len);
		}
		else
		{
			loopRewarded=new IntSet();
		}

		IntSet loopRewardedT=loopRewarded;

		for(int i = loopRewarded_len - 1;i >= 0;--i)
		{
			int v;
			v=stream.readInt();
			loopRewardedT.add(v);
		}

		// status comes after the set in the stream, so reading it correctly depends on the set's
		// length and values having been consumed exactly.
		status=stream.readInt();
		stream.endReadObj(_bytesLen);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(loopNum);
		if(loopRewarded!=null)
		{
			stream.writeLen((loopRewarded).size());
			if(!(loopRewarded).isEmpty())
			{
				// The reader loops exactly size() times, so the written values must number exactly
				// size(). Slots equal to getFreeValue() are treated as empty and skipped.
				int freeVal=loopRewarded.getFreeValue();
				int[] keys=loopRewarded.getKeys();
				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			// A null set goes to nullObjError and writes no length. status is still written after
			// it.
			nullObjError("loopRewarded");
		}
		stream.writeInt(status);
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		loopNum=stream.readInt();
		int loopRewarded_len=stream.readLen();

		if(loopRewarded!=null)
		{
			loopRewarded.clear();
			loopRewarded.ensureCapacity(loopRewarded_len);
		}
		else
		{
			loopRewarded=new IntSet();
		}

		IntSet loopRewardedT=loopRewarded;

		for(int i = loopRewarded_len - 1;i >= 0;--i)
		{
			int v;
			v=stream.readInt();
			loopRewardedT.add(v);
		}

		status=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(loopNum);
		if(loopRewarded!=null)
		{
			stream.writeLen((loopRewarded).size());
			if(!(loopRewarded).isEmpty())
			{
				int freeVal=loopRewarded.getFreeValue();
				int[] keys=loopRewarded.getKeys();
				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("loopRewarded");
		}
		stream.writeInt(status);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GolfStatusData))
			return;

		GolfStatusData mData=(GolfStatusData)data;
		loopNum=mData.loopNum;
		// Shares the source's loopRewarded instance, so adding a value through one object shows in
		// the other.
		loopRewarded=mData.loopRewarded;
		status=mData.status;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is GolfStatusData))
			return;

		GolfStatusData mData=(GolfStatusData)data;
		loopNum=mData.loopNum;
		// Builds an independent copy: the target set is cleared and reused, or created if null,
		// and then every live value of the source is added.
		if(mData.loopRewarded!=null)
		{
			if(loopRewarded!=null)
			{
				loopRewarded.clear();
				loopRewarded.ensureCapacity(mData.loopRewarded.size());
			}
			else
			{
				loopRewarded=new IntSet();
			}

			IntSet loopRewardedT=loopRewarded;

			if(!(mData.loopRewarded).isEmpty())
			{
				int freeValOfSetOfloopRewarded=mData.loopRewarded.getFreeValue();
				int[] keysOfSetOfloopRewarded=mData.loopRewarded.getKeys();

				for(int i=keysOfSetOfloopRewarded.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfloopRewarded=keysOfSetOfloopRewarded[i];

					if(keyOfSetOfloopRewarded!=freeValOfSetOfloopRewarded)
					{
						int v=keyOfSetOfloopRewarded;
						loopRewardedT.add(v);
					}
				}
			}
		}
		else
		{
			// A null source set leaves this set null and calls nullObjError.
			loopRewarded=null;
			nullObjError("loopRewarded");
		}
		status=mData.status;
	}

	protected override Boolean toDataEquals(BaseData data)
	{
		GolfStatusData mData=(GolfStatusData)data;
		if(loopNum!=mData.loopNum)
			return false;
		if(mData.loopRewarded!=null)
		{
			if(loopRewarded==null)
			{
				return false;
			}
			// Equal size plus every value of this set being in the other proves the sets equal.
			// For example, {0,1} against {0,1} passes, while {0,1} against {0} fails on size.
			if(loopRewarded.size()!=mData.loopRewarded.size())
				return false;

			IntSet valueOfloopRewarded=mData.loopRewarded;

			if(!(loopRewarded).isEmpty())
			{
				int freeValOfSetOfloopRewarded=loopRewarded.getFreeValue();
				int[] keysOfSetOfloopRewarded=loopRewarded.getKeys();

				for(int i=keysOfSetOfloopRewarded.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfloopRewarded=keysOfSetOfloopRewarded[i];

					if(keyOfSetOfloopRewarded!=freeValOfSetOfloopRewarded)
					{
						if(!valueOfloopRewarded.contains(keyOfSetOfloopRewarded))
							return false;
					}
				}
			}
		}
		else
		{
			if(loopRewarded!=null)
				return false;
		}
		if(status!=mData.status)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("loopNum");
		writer.sb.Append(':');
		writer.sb.Append(loopNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("loopRewarded");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		// A non-null set prints as loopRewarded:Set<int>(n), a newline, then a brace block with
		// one tab-indented value per line. A null set prints loopRewarded:Set<int>=null.
		if(loopRewarded!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append((loopRewarded).size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!(loopRewarded).isEmpty())
			{
				int freeValOfSetOfloopRewarded=loopRewarded.getFreeValue();
				int[] keysOfSetOfloopRewarded=loopRewarded.getKeys();

				for(int i=keysOfSetOfloopRewarded.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfloopRewarded=keysOfSetOfloopRewarded[i];

					if(keyOfSetOfloopRewarded!=freeValOfSetOfloopRewarded)
					{
						writer.writeTabs();
						writer.sb.Append(keyOfSetOfloopRewarded);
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
		writer.sb.Append("status");
		writer.sb.Append(':');
		writer.sb.Append(status);
		writer.writeEnter();
	}

	/// <summary>
	/// Replaces whatever set is present, including the one from the field initializer, with a new
	/// empty set.
	/// </summary>
	public override void initDefault()
	{
		loopRewarded=new IntSet();
	}

	/// <summary>
	/// Nulls the set rather than clearing it, so a set shared through toShadowCopy keeps its
	/// contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		loopNum=0;
		loopRewarded=null;
		status=0;
	}

}
