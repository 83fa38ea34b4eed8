/*
 * Holds match-three progress (current level, archive point, last energy-recovery time and two
 * integer sets of claimed rewards) and implements the BaseData hooks for it. The byte readers and
 * writers must agree field by field: two ints, a long, then each set as a length followed by that
 * many ints. Shallow copy shares the two sets with the source, while deep copy fills this
 * instance's own sets. initDefault gives empty sets, toRelease zeroes the scalars and drops both
 * sets, and the readers recreate any set they find null.
 */
using ShineEngine;

/// <summary>
/// 三消相关进度数据
/// </summary>
public class ThreeClearData:BaseData
{
	/// <summary>
	 /// dataID
	/// </summary>
	public const int dataID=6399;
	/// <summary>
	 /// 关卡进度
	/// </summary>
	public int currLevel;
	/// <summary>
	 /// 存档点
	/// </summary>
	public int archivePoint;
	/// <summary>
	 /// 补充体力时间
	/// </summary>
	public long lastRecoverEnergyTime;
	/// <summary>
	 /// 通关奖励列表(三星)
	/// </summary>
	public IntSet gotRewardSet;
	/// <summary>
	 /// 首通关领取奖励
	/// </summary>
	public IntSet firstPassSet;
	
	/// <summary>
	/// Sets _dataID to 6399, the same number as the dataID constant, so the two must change
	/// together.
	/// </summary>
	public ThreeClearData()
	{
		_dataID=6399;
	}

	public override string getDataClassName()
	{
		return "ThreeClearData";
	}

	/// <summary>
	/// 从流中读取(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned by startReadObj is kept and handed to endReadObj at the end, framing
		// this object; the simple reader has no such frame, so full and simple bytes cannot be
		// mixed.
		int _lenOff=stream.startReadObj();

		// These reads must stay in the order written by toWriteBytesFull: currLevel, archivePoint,
		// then the long lastRecoverEnergyTime.
		currLevel=stream.readInt();
		archivePoint=stream.readInt();
		lastRecoverEnergyTime=stream.readLong();

		int len1=stream.readLen();
		
		// An existing set is cleared and sized for len1 entries so it is reused; otherwise a new
		// one is created. Any instance sharing this set through toShadowCopy sees it emptied and
		// refilled.
		if(gotRewardSet!=null)
		{
			gotRewardSet.clear();
			gotRewardSet.ensureCapacity(len1);
		}
		else
		{
			gotRewardSet=new IntSet();
		}
		
		IntSet setgotRewardSet=this.gotRewardSet;
		
		// The counter runs down only to repeat len1 times; each pass reads one int and adds it,
		// and order does not matter for a set. With len1 of 0 nothing is read and the set stays
		// empty.
		for(int i1=len1-1;i1>=0;--i1)
		{
			int _gotRewardSet;
			_gotRewardSet=stream.readInt();
			
			setgotRewardSet.add(_gotRewardSet);
		}

		// firstPassSet follows gotRewardSet in the stream and is read the same way.
		int len2=stream.readLen();
		
		if(firstPassSet!=null)
		{
			firstPassSet.clear();
			firstPassSet.ensureCapacity(len2);
		}
		else
		{
			firstPassSet=new IntSet();
		}
		
		IntSet setfirstPassSet=this.firstPassSet;
		
		for(int i2=len2-1;i2>=0;--i2)
		{
			int _firstPassSet;
			_firstPassSet=stream.readInt();
			
			setfirstPassSet.add(_firstPassSet);
		}

		stream.endReadObj(_lenOff);
	}

	/// <summary>
	/// 写到流中(全量版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _lenPos=stream.startWriteObj();

		stream.writeInt(currLevel);
		stream.writeInt(archivePoint);
		stream.writeLong(lastRecoverEnergyTime);

		// A null set is passed to nullObjError, and nothing, not even a length, is written for it.
		if(gotRewardSet!=null)
		{
			stream.writeLen(gotRewardSet.size());
			
			if(!gotRewardSet.isEmpty())
			{
				// getKeys returns the set's slot array; slots equal to getFreeValue are skipped,
				// so only stored values follow the size() count. For example, two members in an
				// array of eight slots write the length 2 and then two ints.
				int freeKey=gotRewardSet.getFreeValue();
				int[] keys=gotRewardSet.getKeys();
				int k;

				for(int i1=keys.Length-1;i1>=0;--i1)
				{
					if((k=keys[i1])!=freeKey)
					{
						int _gotRewardSet;
						_gotRewardSet=k;

						stream.writeInt(_gotRewardSet);
					}
				}
			}
		}
		else
		{
			nullObjError("gotRewardSet");
		}

		if(firstPassSet!=null)
		{
			stream.writeLen(firstPassSet.size());
			
			if(!firstPassSet.isEmpty())
			{
				int freeKey=firstPassSet.getFreeValue();
				int[] keys=firstPassSet.getKeys();
				int k;

				for(int i2=keys.Length-1;i2>=0;--i2)
				{
					if((k=keys[i2])!=freeKey)
					{
						int _firstPassSet;
						_firstPassSet=k;

						stream.writeInt(_firstPassSet);
					}
				}
			}
		}
		else
		{
			nullObjError("firstPassSet");
		}

		stream.endWriteObj(_lenPos);
	}

	/// <summary>
	/// 从流中读取(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toReadBytesFull but without the startReadObj/endReadObj frame; it
		// pairs only with toWriteBytesSimple.
		currLevel=stream.readInt();
		archivePoint=stream.readInt();
		lastRecoverEnergyTime=stream.readLong();

		int len1=stream.readLen();
		
		if(gotRewardSet!=null)
		{
			gotRewardSet.clear();
			gotRewardSet.ensureCapacity(len1);
		}
		else
		{
			gotRewardSet=new IntSet();
		}
		
		IntSet setgotRewardSet=this.gotRewardSet;
		
		for(int i1=len1-1;i1>=0;--i1)
		{
			int _gotRewardSet;
			_gotRewardSet=stream.readInt();
			
			setgotRewardSet.add(_gotRewardSet);
		}

		int len2=stream.readLen();
		
		if(firstPassSet!=null)
		{
			firstPassSet.clear();
			firstPassSet.ensureCapacity(len2);
		}
		else
		{
			firstPassSet=new IntSet();
		}
		
		IntSet setfirstPassSet=this.firstPassSet;
		
		for(int i2=len2-1;i2>=0;--i2)
		{
			int _firstPassSet;
			_firstPassSet=stream.readInt();
			
			setfirstPassSet.add(_firstPassSet);
		}

	}

	/// <summary>
	/// 写到流中(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Writes the same sequence as toWriteBytesFull, minus the object frame.
		stream.writeInt(currLevel);
		stream.writeInt(archivePoint);
		stream.writeLong(lastRecoverEnergyTime);

		if(gotRewardSet!=null)
		{
			stream.writeLen(gotRewardSet.size());
			
			if(!gotRewardSet.isEmpty())
			{
				int freeKey=gotRewardSet.getFreeValue();
				int[] keys=gotRewardSet.getKeys();
				int k;

				for(int i1=keys.Length-1;i1>=0;--i1)
				{
					if((k=keys[i1])!=freeKey)
					{
						int _gotRewardSet;
						_gotRewardSet=k;

						stream.writeInt(_gotRewardSet);
					}
				}
			}
		}
		else
		{
			nullObjError("gotRewardSet");
		}

		if(firstPassSet!=null)
		{
			stream.writeLen(firstPassSet.size());
			
			if(!firstPassSet.isEmpty())
			{
				int freeKey=firstPassSet.getFreeValue();
				int[] keys=firstPassSet.getKeys();
				int k;

				for(int i2=keys.Length-1;i2>=0;--i2)
				{
					if((k=keys[i2])!=freeKey)
					{
						int _firstPassSet;
						_firstPassSet=k;

						stream.writeInt(_firstPassSet);
					}
				}
			}
		}
		else
		{
			nullObjError("firstPassSet");
		}

	}

	/// <summary>
	/// 构造浅拷组
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of another type is ignored and leaves this instance unchanged.
		if(!(data is ThreeClearData))
			return;
		
		ThreeClearData mData=(ThreeClearData)data;

		currLevel=mData.currLevel;
		archivePoint=mData.archivePoint;
		lastRecoverEnergyTime=mData.lastRecoverEnergyTime;
		// Only references are copied, so afterwards both instances share the same two sets and a
		// change made through one is seen through the other.
		gotRewardSet=mData.gotRewardSet;
		firstPassSet=mData.firstPassSet;
		
	}

	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ThreeClearData))
			return;
		
		ThreeClearData mData=(ThreeClearData)data;

		currLevel=mData.currLevel;
		archivePoint=mData.archivePoint;
		lastRecoverEnergyTime=mData.lastRecoverEnergyTime;
	
		// This instance keeps or creates its own set and receives the source's values one by one,
		// so later changes to the source set do not show here.
		if(mData.gotRewardSet!=null)
		{
			if(gotRewardSet!=null)
			{
				gotRewardSet.clear();
				gotRewardSet.ensureCapacity(mData.gotRewardSet.size());
			}
			else
			{
				gotRewardSet=new IntSet();
			}
			
			IntSet gotRewardSetT=this.gotRewardSet;
			IntSet setgotRewardSet=mData.gotRewardSet;
			
			if(!setgotRewardSet.isEmpty())
			{
				int freeKey=setgotRewardSet.getFreeValue();
				
				int[] keys=setgotRewardSet.getKeys();
				int k;
				
				for(int i1=keys.Length-1;i1>=0;--i1)
				{	
					if((k=keys[i1])!=freeKey)
					{
						int _gotRewardSet;
						_gotRewardSet=k;

						gotRewardSetT.add(_gotRewardSet);
					}
				}
			}
		}
		else
		{
			// A null source set makes this set null too, and nullObjError is called.
			gotRewardSet=null;
			nullObjError("gotRewardSet");
		}

		if(mData.firstPassSet!=null)
		{
			if(firstPassSet!=null)
			{
				firstPassSet.clear();
				firstPassSet.ensureCapacity(mData.firstPassSet.size());
			}
			else
			{
				firstPassSet=new IntSet();
			}
			
			IntSet firstPassSetT=this.firstPassSet;
			IntSet setfirstPassSet=mData.firstPassSet;
			
			if(!setfirstPassSet.isEmpty())
			{
				int freeKey=setfirstPassSet.getFreeValue();
				
				int[] keys=setfirstPassSet.getKeys();
				int k;
				
				for(int i2=keys.Length-1;i2>=0;--i2)
				{	
					if((k=keys[i2])!=freeKey)
					{
						int _firstPassSet;
						_firstPassSet=k;

						firstPassSetT.add(_firstPassSet);
					}
				}
			}
		}
		else
		{
			firstPassSet=null;
			nullObjError("firstPassSet");
		}

	}

	/// <summary>
	/// 数据是否相等(General=false)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a type check, so it must be a ThreeClearData; scalars are
		// compared first and the first difference returns false.
		ThreeClearData mData=(ThreeClearData)data;

		if(currLevel!=mData.currLevel)
			return false;
		
		if(archivePoint!=mData.archivePoint)
			return false;
		
		if(lastRecoverEnergyTime!=mData.lastRecoverEnergyTime)
			return false;
		
		// Null on both sides counts as equal; null on only one side returns false.
		if(mData.gotRewardSet!=null)
		{
			if(gotRewardSet==null)
				return false;
			
			// Once sizes match, finding every stored value of this set in the other is enough; for
			// {1,2} against {1,3}, the value 2 is missing and false is returned.
			if(gotRewardSet.size()!=mData.gotRewardSet.size())
				return false;
			
			IntSet setgotRewardSet=mData.gotRewardSet;
			
			if(!gotRewardSet.isEmpty())
			{
				int freeKey=gotRewardSet.getFreeValue();
				
				int[] keys=gotRewardSet.getKeys();
				int k;
				
				for(int i1=keys.Length-1;i1>=0;--i1)
				{	
					if((k=keys[i1])!=freeKey && !setgotRewardSet.contains(k))
					{
						return false;
					}
				}
			}
		}
		else if(gotRewardSet!=null)
		{
			return false;
		}
		
		if(mData.firstPassSet!=null)
		{
			if(firstPassSet==null)
				return false;
			
			if(firstPassSet.size()!=mData.firstPassSet.size())
				return false;
			
			IntSet setfirstPassSet=mData.firstPassSet;
			
			if(!firstPassSet.isEmpty())
			{
				int freeKey=firstPassSet.getFreeValue();
				
				int[] keys=firstPassSet.getKeys();
				int k;
				
				for(int i2=keys.Length-1;i2>=0;--i2)
				{	
					if((k=keys[i2])!=freeKey && !setfirstPassSet.contains(k))
					{
						return false;
					}
				}
			}
		}
		else if(firstPassSet!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("currLevel");
		writer.sb.Append(':');
		writer.sb.Append(currLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("archivePoint");
		writer.sb.Append(':');
		writer.sb.Append(archivePoint);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastRecoverEnergyTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRecoverEnergyTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gotRewardSet");
		writer.sb.Append(':');
		// A set prints as "Set<int>(count)" followed by one value per line between braces, or as
		// "Set<int>=null" when it is null.
		writer.sb.Append("Set<int>");
		
		if(gotRewardSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gotRewardSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!gotRewardSet.isEmpty())
			{
				int freeKey=gotRewardSet.getFreeValue();
				int[] keys=gotRewardSet.getKeys();
				int k;
				
				for(int i1=keys.Length-1;i1>=0;--i1)
				{
					if((k=keys[i1])!=freeKey)
					{
						int _gotRewardSet;
						_gotRewardSet=k;
						
						writer.writeTabs();
						writer.sb.Append(_gotRewardSet);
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
		writer.sb.Append("firstPassSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(firstPassSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(firstPassSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!firstPassSet.isEmpty())
			{
				int freeKey=firstPassSet.getFreeValue();
				int[] keys=firstPassSet.getKeys();
				int k;
				
				for(int i2=keys.Length-1;i2>=0;--i2)
				{
					if((k=keys[i2])!=freeKey)
					{
						int _firstPassSet;
						_firstPassSet=k;
						
						writer.writeTabs();
						writer.sb.Append(_firstPassSet);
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
	}
		
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Creates empty sets so a new instance can be written without reaching nullObjError.
		gotRewardSet=new IntSet();
		firstPassSet=new IntSet();
	}
	
	/// <summary>
	/// 清空数据(完全还原成初使状态,以便回收利用)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Returns the instance to its zero state with both sets null; a read or initDefault must
		// give it sets again before it is written.
		currLevel=0;
		archivePoint=0;
		lastRecoverEnergyTime=0L;
		gotRewardSet=null;
		firstPassSet=null;
	}
}
