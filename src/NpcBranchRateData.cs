/*
 * Holds one npc_brate row: a set of int tags, a float score and an urge flag. It serializes them
 * in the order tags, score, isUrge, in both a wrapped full form and a bare simple form, and also
 * supports shallow or deep copy, equality and text output. The tags set must be non-null whenever
 * it is written or deep-copied, or nullObjError is reached. Set members are read from the raw key
 * table, skipping free-value slots.
 */
using ShineEngine;

/// <summary>
/// 分支选择概率数据(npc_brate表)
/// </summary>
public class NpcBranchRateData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6295;

	/// <summary>
	/// 命中任务标签
	/// </summary>
	public IntSet tags;

	/// <summary>
	/// 是否催促好感分支
	/// </summary>
	public bool isUrge=false;

	/// <summary>
	/// 基础概率权重
	/// </summary>
	public float score=0f;

	/// <summary>
	/// Stamps the constant 6295 into _dataID.
	/// </summary>
	public NpcBranchRateData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcBranchRateData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		
		// Tags are sent as a length and then that many ints, with no null flag. After any read,
		// tags is non-null, even when the length is 0.
		int len=stream.readLen();
		
		// Clears and resizes an existing set instead of replacing it, so other holders of the
		// reference see the new contents.
		if(tags!=null)
		{tags.clear();tags.ensureCapacity(len);}else{tags=new IntSet();}
		IntSet tags_tempSet=tags;
		
		for(int i=len-1;i>=0;--i)
		{
			int tags_key;
			tags_key=stream.readInt();
			
			tags_tempSet.add(tags_key);
		}
		
		// score and isUrge come after the tags. Reordering them here without changing the writers
		// would misread the stream.
		score=stream.readFloat();
		
		isUrge=stream.readBoolean();
		
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// Wrapped in startWriteObj/endWriteObj, mirroring toReadBytesFull. The loop skips free-value
	/// slots, so exactly size() ints follow the length.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		if(tags!=null)
		{
			stream.writeLen(tags.size());
			if(!tags.isEmpty())
			{
				int tags_freeVal=tags.getFreeValue();
				int[] tags_table=tags.getKeys();
				for(int tags_i=tags_table.Length - 1;tags_i >= 0;--tags_i)
				{
					int tags_key=tags_table[tags_i];
					if(tags_key!=tags_freeVal)
					{
						stream.writeInt(tags_key);
					}
				}
			}
		}
		else
		{
			nullObjError("tags");
		}
		
		stream.writeFloat(score);
		
		stream.writeBoolean(isUrge);
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// The same layout as the full read but without the object wrapper, so it pairs only with
	/// toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=stream.readLen();
		
		if(tags!=null)
		{tags.clear();tags.ensureCapacity(len);}else{tags=new IntSet();}
		IntSet tags_tempSet=tags;
		
		for(int i=len-1;i>=0;--i)
		{
			int tags_key;
			tags_key=stream.readInt();
			
			tags_tempSet.add(tags_key);
		}
		
		score=stream.readFloat();
		
		isUrge=stream.readBoolean();
	}

	/// <summary>
	/// Bare counterpart of toWriteBytesFull. A null tags set reaches nullObjError instead of
	/// writing a length.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(tags!=null)
		{
			stream.writeLen(tags.size());
			if(!tags.isEmpty())
			{
				int tags_freeVal=tags.getFreeValue();
				int[] tags_table=tags.getKeys();
				for(int tags_i=tags_table.Length - 1;tags_i >= 0;--tags_i)
				{
					int tags_key=tags_table[tags_i];
					if(tags_key!=tags_freeVal)
					{
						stream.writeInt(tags_key);
					}
				}
			}
		}
		else
		{
			nullObjError("tags");
		}
		
		stream.writeFloat(score);
		
		stream.writeBoolean(isUrge);
	}

	/// <summary>
	/// Shares the source's tags set by reference, so later edits through either instance show in
	/// both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NpcBranchRateData))
			return;
		
		NpcBranchRateData mData=(NpcBranchRateData)data;
		
		tags=mData.tags;
		score=mData.score;
		isUrge=mData.isUrge;
	}

	/// <summary>
	/// Builds this instance's own tag set from the source's keys. If the source set is null, tags
	/// is nulled and nullObjError is called.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcBranchRateData))
			return;
		
		NpcBranchRateData mData=(NpcBranchRateData)data;
		
		if(mData.tags!=null)
		{
			if(tags!=null)
			{tags.clear();tags.ensureCapacity(mData.tags.size());}else{tags=new IntSet();}
			IntSet tags_tempSet=tags;
			
			if(!mData.tags.isEmpty())
			{
				int tags_freeVal=mData.tags.getFreeValue();
				int[] tags_table=mData.tags.getKeys();
				
				for(int tags_i=tags_table.Length - 1;tags_i >= 0;--tags_i)
				{
					int tags_key=tags_table[tags_i];
					if(tags_key!=tags_freeVal)
					{
						int tags_key2=tags_key;
						tags_tempSet.add(tags_key2);
					}
				}
			}
		}
		else
		{
			tags=null;
			nullObjError("tags");
		}
		score=mData.score;
		isUrge=mData.isUrge;
	}

	/// <summary>
	/// The argument is cast without a check, so it must be a NpcBranchRateData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NpcBranchRateData mData=(NpcBranchRateData)data;
		if(mData.tags!=null)
		{
			if(tags==null)
				return false;
			// With sizes equal, checking that every tag here is in the other set is enough to
			// prove the sets match. For example, {2,5} against {2,6} fails on 5.
			if(tags.size()!=mData.tags.size())
				return false;
			
			IntSet tempSet2=mData.tags;
			
			if(!tags.isEmpty())
			{
				int mFreeValue=tags.getFreeValue();
				int[] keys=tags.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int key=keys[i];
					if(key!=mFreeValue)
					{
						if(!tempSet2.contains(key))
							return false;
					}
				}
			}
		}
		else if(tags!=null)
		{
			return false;
		}
		// The float score is compared with exact !=, so 0.1f and a value only close to it count as
		// different.
		if(score!=mData.score)
			return false;
		if(isUrge!=mData.isUrge)
			return false;
		return true;
	}

	/// <summary>
	/// Prints tags as Set&lt;int&gt;(n), then each key on its own line within braces, or as
	/// "=null". Then score and isUrge follow, each on their own line.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("tags");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(tags!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(tags.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!tags.isEmpty())
			{
				int tags_freeVal=tags.getFreeValue();
				int[] tags_table=tags.getKeys();
				for(int tags_i=tags_table.Length - 1;tags_i >= 0;--tags_i)
				{
					int tags_key=tags_table[tags_i];
					if(tags_key!=tags_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(tags_key);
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
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isUrge");
		writer.sb.Append(':');
		writer.sb.Append(isUrge);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives tags an empty set, so a default instance can be written without hitting
		// nullObjError.
		tags=new IntSet();
	}

	/// <summary>
	/// Nulls tags and resets score and isUrge for pooling. initDefault or a read must run before
	/// tags is written again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		tags=null;
		score=0f;
		isUrge=false;
	}
}
