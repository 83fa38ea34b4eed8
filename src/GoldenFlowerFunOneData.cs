/*
 * Holds nine values, mostly int counters plus a long time, a running flag and an ordered list of
 * GoldenFlowerFunOnePlayerData records, and moves them between byte streams, other instances and
 * text. Both stream formats use one fixed field order that differs from the declaration order:
 * hisTotalCoin, baseCoin, totalCoin, activeIndex, playerList, turnTimes, lastOperateTime,
 * startActiveIndex, isRunning. The list is written as a count followed by each element, using the
 * element's own full or simple data calls, and list order is kept end to end. Copy, equality and
 * text output all walk the list element by element.
 */
using ShineEngine;

/// <summary>
/// 赢金花(玩法图标)(生成代码,不要手动修改)
/// </summary>
public class GoldenFlowerFunOneData:BaseData
{
	/// <summary>
	/// dataID:6275
	/// </summary>
	public const int dataID=6275;
	/// <summary>
	/// 最后通知停止的时间
	/// </summary>
	public long lastOperateTime;
	/// <summary>
	/// 剧情值
	/// </summary>
	public int activeIndex;
	/// <summary>
	/// 总奖池
	/// </summary>
	public int totalCoin;
	/// <summary>
	/// 已扣除玩家id详情
	/// </summary>
	public SList<GoldenFlowerFunOnePlayerData> playerList;
	/// <summary>
	/// 基础奖池
	/// </summary>
	public int baseCoin;
	/// <summary>
	/// 历史奖池库存
	/// </summary>
	public int hisTotalCoin;
	/// <summary>
	/// 是否运行中
	/// </summary>
	public bool isRunning;
	/// <summary>
	/// 开始计算时的值
	/// </summary>
	public int startActiveIndex;
	/// <summary>
	/// 回合玩法次数
	/// </summary>
	public int turnTimes;
	
	
	public GoldenFlowerFunOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "GoldenFlowerFunOneData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _subLen=stream.startReadObj();
		hisTotalCoin=stream.readInt();
		
		baseCoin=stream.readInt();
		
		totalCoin=stream.readInt();
		
		activeIndex=stream.readInt();
		
		// The list count comes before its elements. The descending loop only counts out _len
		// reads, and add appends each element in stream order, so the element at index 0 stays at
		// index 0.
		int _len=stream.readLen();
		if(playerList!=null)
		{
			playerList.clear();
			playerList.ensureCapacity(_len);
		}
		else
		{
			playerList=new SList<GoldenFlowerFunOnePlayerData>();
		}
		
		SList<GoldenFlowerFunOnePlayerData> v=playerList;
		GoldenFlowerFunOnePlayerData v1;
		BaseData dataR;
		
		for(int i=_len-1;i>=0;--i)
		{
			// An element that is a GoldenFlowerFunOnePlayerData is used as read. Otherwise
			// throwTypeReadError is called when the read type is not that type or one of its base
			// types, and a new GoldenFlowerFunOnePlayerData receives a shadow copy of the read
			// object. A null read adds a null element.
			if((dataR=stream.readDataFullNotNull())!=null)
			{
				if(dataR is GoldenFlowerFunOnePlayerData)
				{
					v1=(GoldenFlowerFunOnePlayerData)dataR;
				}
				else
				{
					v1=new GoldenFlowerFunOnePlayerData();
					if(!dataR.GetType().IsAssignableFrom(typeof(GoldenFlowerFunOnePlayerData)))
					{
						stream.throwTypeReadError(typeof(GoldenFlowerFunOnePlayerData),dataR.GetType());
					}
					
					v1.shadowCopy(dataR);
				}
			}
			else
			{
				v1=null;
			}
			
			v.add(v1);
		}
		
		// The scalars after the list are read in the same order toWriteBytesFull writes them, and
		// lastOperateTime is the one long among them.
		turnTimes=stream.readInt();
		
		lastOperateTime=stream.readLong();
		
		startActiveIndex=stream.readInt();
		
		isRunning=stream.readBoolean();
		
		stream.endReadObj(_subLen);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		stream.writeInt(hisTotalCoin);
		
		stream.writeInt(baseCoin);
		
		stream.writeInt(totalCoin);
		
		stream.writeInt(activeIndex);
		
		if(playerList!=null)
		{
			stream.writeLen(playerList.size());
			
			if(!playerList.isEmpty())
			{
				// Loops up to length() over the array from getValues, writing the elements in list
				// order. A null element goes to nullObjError instead of to the stream.
				GoldenFlowerFunOnePlayerData[] values=playerList.getValues();
				GoldenFlowerFunOnePlayerData v;
				
				for(int i=0,len=playerList.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("playerListV");
					}
				}
			}
		}
		else
		{
			nullObjError("playerList");
		}
		
		stream.writeInt(turnTimes);
		
		stream.writeLong(lastOperateTime);
		
		stream.writeInt(startActiveIndex);
		
		stream.writeBoolean(isRunning);
		stream.endWriteObj(_subLen);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		hisTotalCoin=stream.readInt();
		
		baseCoin=stream.readInt();
		
		totalCoin=stream.readInt();
		
		activeIndex=stream.readInt();
		
		int _len=stream.readLen();
		if(playerList!=null)
		{
			playerList.clear();
			playerList.ensureCapacity(_len);
		}
		else
		{
			playerList=new SList<GoldenFlowerFunOnePlayerData>();
		}
		
		SList<GoldenFlowerFunOnePlayerData> v=playerList;
		GoldenFlowerFunOnePlayerData v1;
		
		for(int i=_len-1;i>=0;--i)
		{
			// The simple format reads each element with readDataSimpleNotNull and casts it
			// straight to the element type, with none of the type handling the full read does.
			v1=(GoldenFlowerFunOnePlayerData)stream.readDataSimpleNotNull();
			v.add(v1);
		}
		
		turnTimes=stream.readInt();
		
		lastOperateTime=stream.readLong();
		
		startActiveIndex=stream.readInt();
		
		isRunning=stream.readBoolean();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(hisTotalCoin);
		
		stream.writeInt(baseCoin);
		
		stream.writeInt(totalCoin);
		
		stream.writeInt(activeIndex);
		
		if(playerList!=null)
		{
			stream.writeLen(playerList.size());
			
			if(!playerList.isEmpty())
			{
				GoldenFlowerFunOnePlayerData[] values=playerList.getValues();
				GoldenFlowerFunOnePlayerData v;
				
				for(int i=0,len=playerList.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("playerListV");
					}
				}
			}
		}
		else
		{
			nullObjError("playerList");
		}
		
		stream.writeInt(turnTimes);
		
		stream.writeLong(lastOperateTime);
		
		stream.writeInt(startActiveIndex);
		
		stream.writeBoolean(isRunning);
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GoldenFlowerFunOneData))
			return;
		
		GoldenFlowerFunOneData mData=(GoldenFlowerFunOneData)data;
		
		hisTotalCoin=mData.hisTotalCoin;
		
		baseCoin=mData.baseCoin;
		
		totalCoin=mData.totalCoin;
		
		activeIndex=mData.activeIndex;
		
		// Shares the list object with the source, so its elements are shared too, and adding or
		// changing players through one object affects the other.
		playerList=mData.playerList;
		
		turnTimes=mData.turnTimes;
		
		lastOperateTime=mData.lastOperateTime;
		
		startActiveIndex=mData.startActiveIndex;
		
		isRunning=mData.isRunning;
		
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GoldenFlowerFunOneData))
			return;
		
		GoldenFlowerFunOneData mData=(GoldenFlowerFunOneData)data;
		
		hisTotalCoin=mData.hisTotalCoin;
		
		baseCoin=mData.baseCoin;
		
		totalCoin=mData.totalCoin;
		
		activeIndex=mData.activeIndex;
		
		// Builds a separate list in which each element is a clone of the source element, so
		// neither the list nor its players are shared. A null source element is added as null and
		// reported through nullObjError.
		if(mData.playerList!=null)
		{
			if(playerList!=null)
			{
				playerList.clear();
				playerList.ensureCapacity(mData.playerList.size());
			}
			else
			{
				playerList=new SList<GoldenFlowerFunOnePlayerData>();
			}
			
			SList<GoldenFlowerFunOnePlayerData> v=playerList;
			GoldenFlowerFunOnePlayerData v1;
			
			if(!mData.playerList.isEmpty())
			{
				GoldenFlowerFunOnePlayerData[] values=mData.playerList.getValues();
				GoldenFlowerFunOnePlayerData v2;
				
				for(int i=0,len=mData.playerList.length();i<len;++i)
				{
					if((v2=values[i])!=null)
					{
						v1=(GoldenFlowerFunOnePlayerData)v2.clone();
					}
					else
					{
						v1=null;
						nullObjError("playerListU");
					}
					
					v.add(v1);
				}
			}
		}
		else
		{
			// A null source list leaves this field null too, and is then reported through
			// nullObjError.
			playerList=null;
			nullObjError("playerList");
		}
		
		turnTimes=mData.turnTimes;
		
		lastOperateTime=mData.lastOperateTime;
		
		startActiveIndex=mData.startActiveIndex;
		
		isRunning=mData.isRunning;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a type check, so it must be a GoldenFlowerFunOneData.
		GoldenFlowerFunOneData mData=(GoldenFlowerFunOneData)data;
		
		if(hisTotalCoin!=mData.hisTotalCoin)
			return false;
		if(baseCoin!=mData.baseCoin)
			return false;
		if(totalCoin!=mData.totalCoin)
			return false;
		if(activeIndex!=mData.activeIndex)
			return false;
		if(mData.playerList!=null)
		{
			if(playerList==null)
				return false;
			
			if(playerList.size()!=mData.playerList.size())
			{
				return false;
			}
			
			SList<GoldenFlowerFunOnePlayerData> list1=mData.playerList;
			SList<GoldenFlowerFunOnePlayerData> list2=playerList;
			
			// Compares the lists position by position from the end, so the same players in a
			// different order are unequal: lists [A,B] and [B,A] differ at index 1. Each pair must
			// be both null or equal by dataEquals.
			for(int i=list1.size()-1;i>=0;--i)
			{
				GoldenFlowerFunOnePlayerData v1=list2.get(i);
				GoldenFlowerFunOnePlayerData v2=list1.get(i);
				
				if(v2!=null)
				{
					if(v1==null)
						return false;
					
					if(!v1.dataEquals(v2))
						return false;
				}
				else if(v1!=null)
					return false;
			}
		}
		else if(playerList!=null)
		{
			return false;
		}
		if(turnTimes!=mData.turnTimes)
			return false;
		if(lastOperateTime!=mData.lastOperateTime)
			return false;
		if(startActiveIndex!=mData.startActiveIndex)
			return false;
		if(isRunning!=mData.isRunning)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("hisTotalCoin");
		writer.sb.Append(':');
		writer.sb.Append(hisTotalCoin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("baseCoin");
		writer.sb.Append(':');
		writer.sb.Append(baseCoin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalCoin");
		writer.sb.Append(':');
		writer.sb.Append(totalCoin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("activeIndex");
		writer.sb.Append(':');
		writer.sb.Append(activeIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("playerList");
		writer.sb.Append(':');
		writer.sb.Append("List<GoldenFlowerFunOnePlayerData>");
		
		if(playerList!=null)
		{
			SList<GoldenFlowerFunOnePlayerData> list=playerList;
			int llen=list.size();
			writer.sb.Append('(');
			writer.sb.Append(llen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Each element is printed on its own line as its index, a colon and the element's own
			// text, or as GoldenFlowerFunOnePlayerData=null for a null slot.
			for(int i=0;i<llen;i++)
			{
				GoldenFlowerFunOnePlayerData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("GoldenFlowerFunOnePlayerData=null");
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
		writer.sb.Append("turnTimes");
		writer.sb.Append(':');
		writer.sb.Append(turnTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lastOperateTime");
		writer.sb.Append(':');
		writer.sb.Append(lastOperateTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("startActiveIndex");
		writer.sb.Append(':');
		writer.sb.Append(startActiveIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isRunning");
		writer.sb.Append(':');
		writer.sb.Append(isRunning);
		writer.writeEnter();
	}
	
	//way
	
	public override void initDefault()
	{
		// Only the list needs creating, because the counters, the time and the flag start at their
		// C# defaults of 0 and false.
		playerList=new SList<GoldenFlowerFunOnePlayerData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets every field for reuse. The list is set to null, not cleared, and its elements are
		// not released here, so initDefault or a stream read must set a list again before the
		// object is written.
		hisTotalCoin=0;
		baseCoin=0;
		totalCoin=0;
		activeIndex=0;
		playerList=null;
		turnTimes=0;
		lastOperateTime=0L;
		startActiveIndex=0;
		isRunning=false;
	}
}
