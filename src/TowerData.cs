/*
 * Holds tower-climb progress (index, group id, ticket count, an end time and a list of claimed
 * reward indexes) and implements the BaseData hooks. Streams carry curIndex, curGroup, ticket,
 * spendUpTime, then the list as a length followed by its ints in list order, and readers must
 * follow that order. The list is created by the field initializer, so a fresh instance can be
 * written before initDefault; toRelease sets it to null.
 */
using ShineEngine;

/// <summary>
/// 爬塔数据
/// </summary>
public class TowerData:BaseData
{
	/// <summary>
	 /// dataID
	/// </summary>
	public const int dataID=6164;
	
	/// <summary>
	 /// 索引
	/// </summary>
	public int curIndex;
	
	/// <summary>
	 /// 当前组id
	/// </summary>
	public int curGroup;
	
	/// <summary>
	 /// 入场券数量
	/// </summary>
	public int ticket;
	
	/// <summary>
	 /// 机关结束时间
	/// </summary>
	public long spendUpTime;

	/// <summary>
	 /// 已领取的奖励索引 
	/// </summary>
	public IntList hasRewardIndexs=new IntList();
	
	public TowerData()
	{
		// _dataID is taken from the dataID constant.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "TowerData";
	}

	/// <summary>
	/// 从流中读取(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// As in the other full readers, the offset from startReadObj is handed back to endReadObj
		// to close the object frame.
		int _lenOff=stream.startReadObj();

		curIndex=stream.readInt();
		curGroup=stream.readInt();
		ticket=stream.readInt();
		spendUpTime=stream.readLong();

		int len1=stream.readLen();
		
		if(hasRewardIndexs!=null)
		{
			hasRewardIndexs.clear();
			hasRewardIndexs.ensureCapacity(len1);
		}
		else
		{
			hasRewardIndexs=new IntList();
		}
		
		IntList listhasRewardIndexs=this.hasRewardIndexs;
		
		// Although the counter runs down, each value is appended, so the list keeps stream order:
		// a length of 2 followed by 3 and 5 rebuilds [3, 5].
		for(int i1=len1-1;i1>=0;--i1)
		{
			int _hasRewardIndexs;
			_hasRewardIndexs=stream.readInt();
			
			listhasRewardIndexs.add(_hasRewardIndexs);
		}

		stream.endReadObj(_lenOff);
	}

	/// <summary>
	/// 写到流中(全量版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _lenPos=stream.startWriteObj();

		stream.writeInt(curIndex);
		stream.writeInt(curGroup);
		stream.writeInt(ticket);
		stream.writeLong(spendUpTime);

		if(hasRewardIndexs!=null)
		{
			stream.writeLen(hasRewardIndexs.size());
			// Only the first length() entries of the array from getValues are written, in index
			// order.
			int[] values=hasRewardIndexs.getValues();

			for(int i1=0,len1=hasRewardIndexs.length();i1<len1;++i1)
			{
				
				int _hasRewardIndexs;
				_hasRewardIndexs=values[i1];

				stream.writeInt(_hasRewardIndexs);
			}
		}
		else
		{
			nullObjError("hasRewardIndexs");
		}

		stream.endWriteObj(_lenPos);
	}

	/// <summary>
	/// 从流中读取(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toReadBytesFull without the object frame; it pairs only with
		// toWriteBytesSimple.
		curIndex=stream.readInt();
		curGroup=stream.readInt();
		ticket=stream.readInt();
		spendUpTime=stream.readLong();

		int len1=stream.readLen();
		
		if(hasRewardIndexs!=null)
		{
			hasRewardIndexs.clear();
			hasRewardIndexs.ensureCapacity(len1);
		}
		else
		{
			hasRewardIndexs=new IntList();
		}
		
		IntList listhasRewardIndexs=this.hasRewardIndexs;
		
		for(int i1=len1-1;i1>=0;--i1)
		{
			int _hasRewardIndexs;
			_hasRewardIndexs=stream.readInt();
			
			listhasRewardIndexs.add(_hasRewardIndexs);
		}

	}

	/// <summary>
	/// 写到流中(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(curIndex);
		stream.writeInt(curGroup);
		stream.writeInt(ticket);
		stream.writeLong(spendUpTime);

		if(hasRewardIndexs!=null)
		{
			stream.writeLen(hasRewardIndexs.size());
			int[] values=hasRewardIndexs.getValues();

			for(int i1=0,len1=hasRewardIndexs.length();i1<len1;++i1)
			{
				
				int _hasRewardIndexs;
				_hasRewardIndexs=values[i1];

				stream.writeInt(_hasRewardIndexs);
			}
		}
		else
		{
			nullObjError("hasRewardIndexs");
		}

	}

	/// <summary>
	/// 构造浅拷组
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is TowerData))
			return;
		
		TowerData mData=(TowerData)data;

		curIndex=mData.curIndex;
		curGroup=mData.curGroup;
		ticket=mData.ticket;
		spendUpTime=mData.spendUpTime;
		// The list reference is shared, so adding to it through either instance changes both.
		hasRewardIndexs=mData.hasRewardIndexs;
		
	}

	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is TowerData))
			return;
		
		TowerData mData=(TowerData)data;

		curIndex=mData.curIndex;
		curGroup=mData.curGroup;
		ticket=mData.ticket;
		spendUpTime=mData.spendUpTime;
	
		// This instance's own list is refilled in the source's order; a null source list nulls
		// this one and calls nullObjError.
		if(mData.hasRewardIndexs!=null)
		{
			if(hasRewardIndexs!=null)
			{
				hasRewardIndexs.clear();
				hasRewardIndexs.ensureCapacity(mData.hasRewardIndexs.size());
			}
			else
			{
				hasRewardIndexs=new IntList();
			}
			
			IntList hasRewardIndexsT=this.hasRewardIndexs;
			IntList listhasRewardIndexs=mData.hasRewardIndexs;
			int[] values;
			
			values=listhasRewardIndexs.getValues();
			
			for(int i1=0,len1=listhasRewardIndexs.length();i1<len1;++i1)
			{
				int _hasRewardIndexs;
				_hasRewardIndexs=values[i1];

				hasRewardIndexsT.add(_hasRewardIndexs);
			}
		}
		else
		{
			hasRewardIndexs=null;
			nullObjError("hasRewardIndexs");
		}

	}

	/// <summary>
	/// 数据是否相等(General=false)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check, so the argument must be a TowerData; scalars are compared
		// first.
		TowerData mData=(TowerData)data;

		if(curIndex!=mData.curIndex)
			return false;
		
		if(curGroup!=mData.curGroup)
			return false;
		
		if(ticket!=mData.ticket)
			return false;
		
		if(spendUpTime!=mData.spendUpTime)
			return false;
		
		if(mData.hasRewardIndexs!=null)
		{
			if(hasRewardIndexs==null)
				return false;
			
			// After the sizes match, elements are compared at each index, so [1, 2] and [2, 1] are
			// not equal. Both lists null counts as equal.
			if(hasRewardIndexs.size()!=mData.hasRewardIndexs.size())
				return false;
			
			IntList hasRewardIndexsT=this.hasRewardIndexs;
			IntList listhasRewardIndexs=mData.hasRewardIndexs;
			
			for(int i1=hasRewardIndexsT.size()-1;i1>=0;--i1)
			{
				int k1=hasRewardIndexsT.get(i1);
				int v1=listhasRewardIndexs.get(i1);
				
				if(k1!=v1)
				{
					return false;
				}
			}
		}
		else if(hasRewardIndexs!=null)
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
		writer.sb.Append("curIndex");
		writer.sb.Append(':');
		writer.sb.Append(curIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("curGroup");
		writer.sb.Append(':');
		writer.sb.Append(curGroup);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("ticket");
		writer.sb.Append(':');
		writer.sb.Append(ticket);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("spendUpTime");
		writer.sb.Append(':');
		writer.sb.Append(spendUpTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasRewardIndexs");
		writer.sb.Append(':');
		// Prints "List<int>(count)" then one "index:value" line per element inside braces, for
		// example "0:3" and "1:5" for [3, 5]; a null list prints "List<int>=null".
		writer.sb.Append("List<int>");
		
		if(hasRewardIndexs!=null)
		{
			IntList hasRewardIndexs=this.hasRewardIndexs;
			int _len_=hasRewardIndexs.size();
			writer.sb.Append('(');
			writer.sb.Append(_len_);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1<_len_;++i1)
			{
				int v1=hasRewardIndexs.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
		
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Replaces the list with a new empty one.
		hasRewardIndexs=new IntList();
	}
	
	/// <summary>
	/// 清空数据(完全还原成初使状态,以便回收利用)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes all scalars and nulls the list; the readers create a new list when they find it
		// null.
		curIndex=0;
		curGroup=0;
		ticket=0;
		spendUpTime=0L;
		hasRewardIndexs=null;
	}
}
