/*
 * Records one finished level as ClientOfflineWorkData: the level id, pass and forced-exit flags,
 * the operations performed, extra coin, reward items, an optional LevelResultAdditionalData and a
 * streak clover count. Each framework hook calls the base version first and then handles these
 * fields in one fixed order: level, pass, forceExit, operationList, extraCoin, rewardList,
 * levelResultAdditional, rewardStreakClover. This order differs from the declaration order. The
 * two lists are written as a length followed by their elements, while levelResultAdditional is
 * optional and sits behind a boolean presence flag. initDefault creates the lists, the readers
 * create them when missing, and toRelease sets everything back to null or zero.
 */
using ShineEngine;

/// <summary>
/// 关卡结果累积工作数据
/// </summary>
public class LevelResultCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=6134;
	
	/// <summary>
	/// 关卡ID
	/// </summary>
	public int level;
	
	/// <summary>
	/// 通关状态
	/// </summary>
	public bool pass;
	
	/// <summary>
	/// 是否强制退出
	/// </summary>
	public bool forceExit;
	
	/// <summary>
	/// 操作列表
	/// </summary>
	public SList<GameLevelOperationData> operationList;

	/// <summary>
	/// 经验额外加成（传奇币）
	/// </summary>
	public long extraCoin;
	
	/// <summary>
	/// 额外结果内容
	/// </summary>
	public LevelResultAdditionalData levelResultAdditional;
	
	/// <summary>
	/// 奖励的连胜标记数量
	/// </summary>
	public int rewardStreakClover;
	
	/// <summary>
	/// 奖励列表
	/// </summary>
	public SList<ItemData> rewardList;
	
	/// <summary>
	/// 构造
	/// </summary>
	public LevelResultCWData()
	{
		_dataID=dataID;
	}
			
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "LevelResultCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int len=stream.startReadObj();
		level=stream.readInt();
		pass=stream.readBoolean();
		forceExit=stream.readBoolean();
		
		// Reading reuses an existing list by clearing it, so any code still holding the previous
		// operationList sees it emptied and refilled. A missing list is created instead.
		int operationList_len=stream.readLen();;
		if(operationList!=null)
		{
			operationList.clear();
			operationList.ensureCapacity(operationList_len);
		}
		else
		{
			operationList=new SList<GameLevelOperationData>();
		}
		
		SList<GameLevelOperationData> operationListT=operationList;
		// The counter only counts down; elements are still appended in stream order. For example,
		// with a length of 3 the index runs 2, 1, 0 while stream items 0, 1 and 2 are added in
		// turn.
		for(int operationListI=operationList_len - 1;operationListI >= 0;--operationListI)
		{
			GameLevelOperationData v;
			// A decoded object of a different type is accepted only when GameLevelOperationData
			// derives from that type. Its fields are then shallow-copied into a new
			// GameLevelOperationData; otherwise throwTypeReadError is called.
			BaseData p1=stream.readDataFullNotNull();
			if(p1!=null)
			{
				if(p1 is GameLevelOperationData)
				{
					v=(GameLevelOperationData)p1;
				}
				else
				{
					v=new GameLevelOperationData();
					if(!p1.GetType().IsAssignableFrom(typeof(GameLevelOperationData)))
					stream.throwTypeReadError(typeof(GameLevelOperationData),p1.GetType());
					v.shadowCopy(p1);
				}
			}
			else
			{
				// A null from the stream is kept as a null element, so the list length still
				// matches the stored count.
				v=null;
			}
			operationListT.add(v);
		}
		extraCoin=stream.readLong();
		int rewardList_len=stream.readLen();
		if(rewardList!=null)
		{
			rewardList.clear();
			rewardList.ensureCapacity(rewardList_len);
		}
		else
		{
			rewardList=new SList<ItemData>();
		}
		
		SList<ItemData> rewardListT=rewardList;
		for(int rewardListI=rewardList_len - 1;rewardListI >= 0;--rewardListI)
		{
			ItemData v;
			// Same conversion as for operations: an object whose type is a base of ItemData is
			// copied into a new ItemData, and any other type goes to throwTypeReadError.
			BaseData p2=stream.readDataFullNotNull();
			if(p2!=null)
			{
				if(p2 is ItemData)
				{
					v=(ItemData)p2;
				}
				else
				{
					v=new ItemData();
					if(!p2.GetType().IsAssignableFrom(typeof(ItemData)))
					stream.throwTypeReadError(typeof(ItemData),p2.GetType());
					v.shadowCopy(p2);
				}
			}
			else
			{
				v=null;
			}
			rewardListT.add(v);
		}
		// Reads the presence flag written by toWriteBytesFull. False means no object follows, and
		// levelResultAdditional becomes null.
		if(stream.readBoolean())
		{
			BaseData p4=stream.readDataFullNotNull();
			if(p4!=null)
			{
				if(p4 is LevelResultAdditionalData)
				{
					levelResultAdditional=(LevelResultAdditionalData)p4;
				}
				else
				{
					levelResultAdditional=new LevelResultAdditionalData();
					if(!p4.GetType().IsAssignableFrom(typeof(LevelResultAdditionalData)))
					stream.throwTypeReadError(typeof(LevelResultAdditionalData),p4.GetType());
					levelResultAdditional.shadowCopy(p4);
				}
			}
			else
			{
				levelResultAdditional=null;
			}
		}
		else
		{
			levelResultAdditional=null;
		}
		// Read last, after the optional block, matching the position of the final int in
		// toWriteBytesFull.
		rewardStreakClover=stream.readInt();
		
		// Closes the bracket opened by startReadObj. A field added to this class must go between
		// the two calls in both toReadBytesFull and toWriteBytesFull.
		stream.endReadObj(len);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int pos=stream.startWriteObj();
		stream.writeInt(level);
		stream.writeBoolean(pass);
		stream.writeBoolean(forceExit);
		if(operationList!=null)
		{
			int operationList_len=operationList.size();
			// The length goes first so the reader knows how many elements to read back; an empty
			// list writes only a length of 0.
			stream.writeLen(operationList_len);
			if(!operationList.isEmpty())
			{
				GameLevelOperationData[] operationListValues=operationList.getValues();
				GameLevelOperationData v;
				for(int operationListI=0,operationListIL=operationList.length();operationListI < operationListIL;++operationListI)
				{
					v=operationListValues[operationListI];
					if(v!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("operationListV");
					}
				}
			}
		}
		else
		{
			nullObjError("operationList");
		}
		stream.writeLong(extraCoin);
		if(rewardList!=null)
		{
			int rewardList_len=rewardList.size();
			stream.writeLen(rewardList_len);
			if(!rewardList.isEmpty())
			{
				ItemData[] rewardListValues=rewardList.getValues();
				ItemData v;
				for(int rewardListI=0,rewardListIL=rewardList.length();rewardListI < rewardListIL;++rewardListI)
				{
					v=rewardListValues[rewardListI];
					if(v!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("rewardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardList");
		}
		// levelResultAdditional may legitimately be null, so a boolean tells the reader whether an
		// object follows, unlike the two lists, which have no such flag.
		if(levelResultAdditional!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(levelResultAdditional);
		}
		else
		{
			stream.writeBoolean(false);
		}
		stream.writeInt(rewardStreakClover);
		
		stream.endWriteObj(pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		level=stream.readInt();
		pass=stream.readBoolean();
		forceExit=stream.readBoolean();
		// Same layout as the full read, but without the object bracket or type conversion.
		int operationList_len=stream.readLen();;
		if(operationList!=null)
		{
			operationList.clear();
			operationList.ensureCapacity(operationList_len);
		}
		else
		{
			operationList=new SList<GameLevelOperationData>();
		}
		
		SList<GameLevelOperationData> operationListT=operationList;
		for(int operationListI=operationList_len - 1;operationListI >= 0;--operationListI)
		{
			GameLevelOperationData v;
			// The element is cast directly, so it must be a GameLevelOperationData or a subclass
			// of it.
			v=(GameLevelOperationData)stream.readDataSimpleNotNull();
			operationListT.add(v);
		}
		extraCoin=stream.readLong();
		int rewardList_len=stream.readLen();
		if(rewardList!=null)
		{
			rewardList.clear();
			rewardList.ensureCapacity(rewardList_len);
		}
		else
		{
			rewardList=new SList<ItemData>();
		}
		
		SList<ItemData> rewardListT=rewardList;
		for(int rewardListI=rewardList_len - 1;rewardListI >= 0;--rewardListI)
		{
			ItemData v;
			v=(ItemData)stream.readDataSimpleNotNull();
			rewardListT.add(v);
		}
		if(stream.readBoolean())
		{
			// Read only when the flag is true; this mirrors toWriteBytesSimple, which writes false
			// and nothing else for a null value.
			levelResultAdditional=(LevelResultAdditionalData)stream.readDataSimpleNotNull();
		}
		else
		{
			levelResultAdditional=null;
		}
		rewardStreakClover=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(level);
		stream.writeBoolean(pass);
		stream.writeBoolean(forceExit);
		if(operationList!=null)
		{
			int operationList_len=operationList.size();
			stream.writeLen(operationList_len);
			if(!operationList.isEmpty())
			{
				GameLevelOperationData[] operationListValues=operationList.getValues();
				GameLevelOperationData v;
				for(int operationListI=0,operationListIL=operationList.length();operationListI < operationListIL;++operationListI)
				{
					v=operationListValues[operationListI];
					if(v!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("operationListV");
					}
				}
			}
		}
		else
		{
			nullObjError("operationList");
		}
		// extraCoin sits between the two lists on the wire in every read and write method, so it
		// cannot be moved in one method alone.
		stream.writeLong(extraCoin);
		if(rewardList!=null)
		{
			int rewardList_len=rewardList.size();
			stream.writeLen(rewardList_len);
			if(!rewardList.isEmpty())
			{
				ItemData[] rewardListValues=rewardList.getValues();
				ItemData v;
				for(int rewardListI=0,rewardListIL=rewardList.length();rewardListI < rewardListIL;++rewardListI)
				{
					v=rewardListValues[rewardListI];
					if(v!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("rewardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardList");
		}
		if(levelResultAdditional!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(levelResultAdditional);
		}
		else
		{
			stream.writeBoolean(false);
		}
		stream.writeInt(rewardStreakClover);
	}
	
	/// <summary>
	/// 复制数据(常规浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is LevelResultCWData))
			return;
		
		LevelResultCWData mData=(LevelResultCWData)data;
		level=mData.level;
		pass=mData.pass;
		forceExit=mData.forceExit;
		// Shares both lists and the additional object with the source; adding an operation through
		// either instance changes both.
		operationList=mData.operationList;
		extraCoin=mData.extraCoin;
		rewardList=mData.rewardList;
		levelResultAdditional=mData.levelResultAdditional;
		rewardStreakClover=mData.rewardStreakClover;
	}
	
	/// <summary>
	/// 复制数据(复杂深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is LevelResultCWData))
			return;
		
		LevelResultCWData mData=(LevelResultCWData)data;
		level=mData.level;
		pass=mData.pass;
		forceExit=mData.forceExit;
		// Fills this instance's own list with clones of each source element, reusing its existing
		// list after clearing it. A null source list leaves operationList null and calls
		// nullObjError.
		if(mData.operationList!=null)
		{
			if(operationList!=null)
			{
				operationList.clear();
				operationList.ensureCapacity(mData.operationList.size());
			}
			else
			{
				operationList=new SList<GameLevelOperationData>();
			}
			
			SList<GameLevelOperationData> operationListT=operationList;
			if(!mData.operationList.isEmpty())
			{
				GameLevelOperationData[] values=mData.operationList.getValues();
				GameLevelOperationData v;
				GameLevelOperationData v2;
				for(int i=0,len=mData.operationList.length();i < len;++i)
				{
					v=values[i];
					if(v!=null)
					{
						v2=(GameLevelOperationData)v.clone();
					}
					else
					{
						v2=null;
						nullObjError("operationListU");
					}
					operationListT.add(v2);
				}
			}
		}
		else
		{
			operationList=null;
			nullObjError("operationList");
		}
		// Copied between the two list blocks to follow the same field order as the other methods.
		extraCoin=mData.extraCoin;
		if(mData.rewardList!=null)
		{
			if(rewardList!=null)
			{
				rewardList.clear();
				rewardList.ensureCapacity(mData.rewardList.size());
			}
			else
			{
				rewardList=new SList<ItemData>();
			}
			
			SList<ItemData> rewardListT=rewardList;
			if(!mData.rewardList.isEmpty())
			{
				ItemData[] values=mData.rewardList.getValues();
				ItemData v;
				ItemData v2;
				for(int i=0,len=mData.rewardList.length();i < len;++i)
				{
					v=values[i];
					if(v!=null)
					{
						v2=(ItemData)v.clone();
					}
					else
					{
						v2=null;
						nullObjError("rewardListU");
					}
					rewardListT.add(v2);
				}
			}
		}
		else
		{
			rewardList=null;
			nullObjError("rewardList");
		}
		if(mData.levelResultAdditional!=null)
		{
			// Cloned so the copy does not share the additional data with the source. A null source
			// yields null without nullObjError, since this field is optional.
			levelResultAdditional=(LevelResultAdditionalData)mData.levelResultAdditional.clone();
		}
		else
		{
			levelResultAdditional=null;
		}
		rewardStreakClover=mData.rewardStreakClover;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
		return false;
		
		LevelResultCWData mData=(LevelResultCWData)data;
		
		if(level!=mData.level)
			return false;
		if(pass!=mData.pass)
			return false;
		if(forceExit!=mData.forceExit)
			return false;
		// Two lists are equal when both are null, or when they have the same size and each pair at
		// the same index is equal through dataEquals, with null matching only null. The loop walks
		// from the last index down. For example, [a, null] against [a, null] is equal, while [a,
		// null] against [a, b] returns false at index 1.
		if(mData.operationList!=null)
		{
			if(operationList==null)
				return false;
			if(operationList.size()!=mData.operationList.size())
				return false;
			SList<GameLevelOperationData> v0=operationList;
			SList<GameLevelOperationData> v1=mData.operationList;
			for(int v0i=v0.size() - 1;v0i >= 0;--v0i)
			{
				GameLevelOperationData v0v=v0.get(v0i);
				GameLevelOperationData v1v=v1.get(v0i);
				if(v1v!=null)
				{
					if(v0v==null)
						return false;
					if(!v0v.dataEquals(v1v))
						return false;
				}
				else
				if(v0v!=null)
				{
					return false;
				}
			}
		}
		else
		if(operationList!=null)
		{
			return false;
		}
		if(extraCoin!=mData.extraCoin)
			return false;
		// Compared the same way as operationList: a size check first, then element pairs by index.
		if(mData.rewardList!=null)
		{
			if(rewardList==null)
				return false;
			if(rewardList.size()!=mData.rewardList.size())
				return false;
			SList<ItemData> v0=rewardList;
			SList<ItemData> v1=mData.rewardList;
			for(int v0i=v0.size() - 1;v0i >= 0;--v0i)
			{
				ItemData v0v=v0.get(v0i);
				ItemData v1v=v1.get(v0i);
				if(v1v!=null)
				{
					if(v0v==null)
						return false;
					if(!v0v.dataEquals(v1v))
						return false;
				}
				else
				if(v0v!=null)
				{
					return false;
				}
			}
		}
		else
		if(rewardList!=null)
		{
			return false;
		}
		// An optional value equals the other only if both are null or both are present and equal
		// through dataEquals.
		if(mData.levelResultAdditional!=null)
		{
			if(levelResultAdditional==null)
				return false;
			if(!levelResultAdditional.dataEquals(mData.levelResultAdditional))
				return false;
		}
		else if(levelResultAdditional!=null)
		{
			return false;
		}
		if(rewardStreakClover!=mData.rewardStreakClover)
			return false;
		return true;
		
	}
	
	/// <summary>
	/// 转换数据组(write data's param toString)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("pass");
		writer.sb.Append(':');
		writer.sb.Append(pass);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("forceExit");
		writer.sb.Append(':');
		writer.sb.Append(forceExit);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("operationList");
		writer.sb.Append(':');
		// The type name is always appended. A list of two then gives "(2)" followed by a braced
		// block with lines starting "0:" and "1:", each holding the element's own text. A null
		// list gives "List<GameLevelOperationData>=null".
		writer.sb.Append("List<GameLevelOperationData>");
		if(operationList!=null)
		{
			SList<GameLevelOperationData> t1=operationList;
			int t1Size=t1.size();
			writer.sb.Append('(');
			writer.sb.Append(t1Size);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int t1I=0;t1I < t1Size;t1I++)
			{
				GameLevelOperationData vv1=t1.get(t1I);
				writer.writeTabs();
				writer.sb.Append(t1I);
				writer.sb.Append(':');
				if(vv1!=null)
				{
					vv1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("GameLevelOperationData=null");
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
		writer.sb.Append("extraCoin");
		writer.sb.Append(':');
		writer.sb.Append(extraCoin);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		if(rewardList!=null)
		{
			SList<ItemData> t3=rewardList;
			int t3Size=t3.size();
			writer.sb.Append('(');
			writer.sb.Append(t3Size);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int t3I=0;t3I < t3Size;t3I++)
			{
				ItemData vv3=t3.get(t3I);
				writer.writeTabs();
				writer.sb.Append(t3I);
				writer.sb.Append(':');
				if(vv3!=null)
				{
					vv3.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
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
		writer.sb.Append("levelResultAdditional");
		writer.sb.Append(':');
		// Nested data writes its own text inline after the field name; null prints the type name
		// followed by =null.
		if(levelResultAdditional!=null)
		{
			levelResultAdditional.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("LevelResultAdditionalData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardStreakClover");
		writer.sb.Append(':');
		writer.sb.Append(rewardStreakClover);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		// Empty lists let a new instance be written without calling nullObjError.
		// levelResultAdditional stays null, which writes as a false flag.
		operationList=new SList<GameLevelOperationData>();
		rewardList=new SList<ItemData>();
	}

	/// <summary>
	/// 回归对象池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		level=0;
		pass=false;
		forceExit=false;
		// Lists and the additional object are dropped rather than cleared, so a pooled instance
		// needs initDefault or a read before it is written; both read methods create the lists
		// when they are null.
		operationList=null;
		extraCoin=0;
		rewardList=null;
		levelResultAdditional=null;
		rewardStreakClover=0;
	}
}
