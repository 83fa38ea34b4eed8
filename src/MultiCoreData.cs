/*
 * Holds scalar counters and flags plus three integer lists: passLevelNumList, enterRateList and
 * levelResultList. It implements the BaseData hooks for this state, and every read must walk the
 * fields in the same order as its matching write. Each list goes on the stream as a length from
 * writeLen followed by that many ints. initDefault creates the lists empty and toRelease sets them
 * to null, so a released instance needs initDefault, a read or toCopy before its lists are used.
 * The field level is not touched by any method here: it is not read, written, copied, compared,
 * dumped or reset.
 */
using ShineEngine;

/// <summary>
/// 魔塔数据（魔塔开启相关，通关情况）
/// </summary>
public class MultiCoreData:BaseData
{
	/// <summary>
	/// 当前关卡层数
	/// </summary>
	public int level;

	/// <summary>
	/// Starts at 1 on construction, but toRelease resets it to 0 like every other int. A released
	/// and reused instance therefore holds 0 until a read or copy sets it.
	/// </summary>
	public int levelLevel=1;

	/// <summary>
	/// 是否开启
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// 是否通过最高层
	/// </summary>
	public bool passMaxLevel;

	public int nowLastWinTimes;

	public bool isFirstPass;

	/// <summary>
	/// Like levelLevel, this starts at 1 on construction but is reset to 0 by toRelease.
	/// </summary>
	public int curEnterLevelLevel=1;

	/// <summary>
	/// 今日通过关卡数
	/// </summary>
	public int todayPassLevelNum;

	/// <summary>
	/// 通过关卡数列表
	/// </summary>
	public IntList passLevelNumList;

	public int enterRate;

	public int nowLastLoseTimes;

	public int loopLevelStart;

	public int loopLevelEnd;

	public int loopLevelIndex;

	public IntList enterRateList;

	/// <summary>
	/// 今日失败关卡数
	/// </summary>
	public int todayFailLevelNum;

	public bool questionnaire;

	/// <summary>
	/// 今日进入关卡数
	/// </summary>
	public int enterLevelNum;

	public IntList levelResultList;


	public const int dataID=6439;

	public MultiCoreData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "MultiCoreData";
	}

	/// <summary>
	/// Fields are read in the order toWriteBytesFull writes them, not in declaration order: isOpen
	/// comes first and questionnaire last. All of them sit inside one startReadObj/endReadObj pair.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1_=stream.startReadObj();

		isOpen=stream.readBoolean();
		
		levelLevel=stream.readInt();
		
		passMaxLevel=stream.readBoolean();
		
		nowLastWinTimes=stream.readInt();
		
		isFirstPass=stream.readBoolean();
		
		curEnterLevelLevel=stream.readInt();
		
		todayPassLevelNum=stream.readInt();
		
		{
			// An existing list is cleared and resized to len, then reused; otherwise a new one is
			// created. The loop counts down only so that it runs len times, and values are still
			// appended in stream order: len 3 followed by 5, 8, 2 gives [5, 8, 2]. A len of 0
			// leaves an empty, non-null list.
			int len=stream.readLen();
			
			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(len);
			}
			else
			{
				passLevelNumList=new IntList();
			}
			
			var _inner1_=passLevelNumList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		enterRate=stream.readInt();
		
		nowLastLoseTimes=stream.readInt();
		
		loopLevelStart=stream.readInt();
		
		loopLevelEnd=stream.readInt();
		
		loopLevelIndex=stream.readInt();
		
		{
			// Same read pattern as passLevelNumList, which keeps the enterRateList instance when
			// one already exists.
			int len=stream.readLen();
			
			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(len);
			}
			else
			{
				enterRateList=new IntList();
			}
			
			var _inner1_=enterRateList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		todayFailLevelNum=stream.readInt();
		
		enterLevelNum=stream.readInt();
		
		{
			// Same read pattern again, for levelResultList.
			int len=stream.readLen();
			
			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(len);
			}
			else
			{
				levelResultList=new IntList();
			}
			
			var _inner1_=levelResultList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		// questionnaire is the last field in both read forms and both write forms, so a field
		// added after it must be added at that position on all four sides.
		questionnaire=stream.readBoolean();
		
		stream.endReadObj(_off1_);
	}

	/// <summary>
	/// Mirrors toReadBytesFull field by field inside one startWriteObj/endWriteObj pair.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();

		stream.writeBoolean(isOpen);
		
		stream.writeInt(levelLevel);
		
		stream.writeBoolean(passMaxLevel);
		
		stream.writeInt(nowLastWinTimes);
		
		stream.writeBoolean(isFirstPass);
		
		stream.writeInt(curEnterLevelLevel);
		
		stream.writeInt(todayPassLevelNum);
		
		// A list is written as its size, then as values taken from getValues at indexes 0 to
		// length()-1. An empty list writes only the length 0. A null list writes nothing for that
		// field and goes to nullObjError.
		if(passLevelNumList!=null)
		{
			stream.writeLen(passLevelNumList.size());
			if(!passLevelNumList.isEmpty())
			{
				var values=passLevelNumList.getValues();
				for(int _int1_=0,_int2_=passLevelNumList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("passLevelNumList");
		}
		
		stream.writeInt(enterRate);
		
		stream.writeInt(nowLastLoseTimes);
		
		stream.writeInt(loopLevelStart);
		
		stream.writeInt(loopLevelEnd);
		
		stream.writeInt(loopLevelIndex);
		
		if(enterRateList!=null)
		{
			stream.writeLen(enterRateList.size());
			if(!enterRateList.isEmpty())
			{
				var values=enterRateList.getValues();
				for(int _int1_=0,_int2_=enterRateList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("enterRateList");
		}
		
		stream.writeInt(todayFailLevelNum);
		
		stream.writeInt(enterLevelNum);
		
		if(levelResultList!=null)
		{
			stream.writeLen(levelResultList.size());
			if(!levelResultList.isEmpty())
			{
				var values=levelResultList.getValues();
				for(int _int1_=0,_int2_=levelResultList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("levelResultList");
		}
		
		stream.writeBoolean(questionnaire);
		
		stream.endWriteObj(_off1_);
	}

	/// <summary>
	/// Same steps as toReadBytesFull without the object bracket, so it pairs only with
	/// toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		isOpen=stream.readBoolean();
		
		levelLevel=stream.readInt();
		
		passMaxLevel=stream.readBoolean();
		
		nowLastWinTimes=stream.readInt();
		
		isFirstPass=stream.readBoolean();
		
		curEnterLevelLevel=stream.readInt();
		
		todayPassLevelNum=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(len);
			}
			else
			{
				passLevelNumList=new IntList();
			}
			
			var _inner1_=passLevelNumList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		enterRate=stream.readInt();
		
		nowLastLoseTimes=stream.readInt();
		
		loopLevelStart=stream.readInt();
		
		loopLevelEnd=stream.readInt();
		
		loopLevelIndex=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(len);
			}
			else
			{
				enterRateList=new IntList();
			}
			
			var _inner1_=enterRateList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		todayFailLevelNum=stream.readInt();
		
		enterLevelNum=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(len);
			}
			else
			{
				levelResultList=new IntList();
			}
			
			var _inner1_=levelResultList;
			for(int _int1_=len-1;_int1_ >= 0;--_int1_)
			{
				var v1=(int)stream.readInt();
				_inner1_.add(v1);
			}
		}
		
		questionnaire=stream.readBoolean();
		
	}

	/// <summary>
	/// Same sequence as toWriteBytesFull, without the bracket.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isOpen);
		
		stream.writeInt(levelLevel);
		
		stream.writeBoolean(passMaxLevel);
		
		stream.writeInt(nowLastWinTimes);
		
		stream.writeBoolean(isFirstPass);
		
		stream.writeInt(curEnterLevelLevel);
		
		stream.writeInt(todayPassLevelNum);
		
		if(passLevelNumList!=null)
		{
			stream.writeLen(passLevelNumList.size());
			if(!passLevelNumList.isEmpty())
			{
				var values=passLevelNumList.getValues();
				for(int _int1_=0,_int2_=passLevelNumList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("passLevelNumList");
		}
		
		stream.writeInt(enterRate);
		
		stream.writeInt(nowLastLoseTimes);
		
		stream.writeInt(loopLevelStart);
		
		stream.writeInt(loopLevelEnd);
		
		stream.writeInt(loopLevelIndex);
		
		if(enterRateList!=null)
		{
			stream.writeLen(enterRateList.size());
			if(!enterRateList.isEmpty())
			{
				var values=enterRateList.getValues();
				for(int _int1_=0,_int2_=enterRateList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("enterRateList");
		}
		
		stream.writeInt(todayFailLevelNum);
		
		stream.writeInt(enterLevelNum);
		
		if(levelResultList!=null)
		{
			stream.writeLen(levelResultList.size());
			if(!levelResultList.isEmpty())
			{
				var values=levelResultList.getValues();
				for(int _int1_=0,_int2_=levelResultList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("levelResultList");
		}
		
		stream.writeBoolean(questionnaire);
		
	}

	/// <summary>
	/// Copies the three list references rather than their contents. Afterwards both objects share
	/// the same IntList instances, so a change through one is seen through the other. A source that
	/// is not a MultiCoreData is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is MultiCoreData))
			return;

		MultiCoreData mData=(MultiCoreData)data;

		isOpen=mData.isOpen;

		levelLevel=mData.levelLevel;

		passMaxLevel=mData.passMaxLevel;

		nowLastWinTimes=mData.nowLastWinTimes;

		isFirstPass=mData.isFirstPass;

		curEnterLevelLevel=mData.curEnterLevelLevel;

		todayPassLevelNum=mData.todayPassLevelNum;

		passLevelNumList=mData.passLevelNumList;

		enterRate=mData.enterRate;

		nowLastLoseTimes=mData.nowLastLoseTimes;

		loopLevelStart=mData.loopLevelStart;

		loopLevelEnd=mData.loopLevelEnd;

		loopLevelIndex=mData.loopLevelIndex;

		enterRateList=mData.enterRateList;

		todayFailLevelNum=mData.todayFailLevelNum;

		enterLevelNum=mData.enterLevelNum;

		levelResultList=mData.levelResultList;

		questionnaire=mData.questionnaire;

	}

	/// <summary>
	/// Copies lists by value. This object's list is cleared and refilled, or created if it was
	/// null, so it never shares an instance with the source. With a source of [1, 2] and this list
	/// at [9], the same instance ends up holding [1, 2].
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MultiCoreData))
			return;

		MultiCoreData mData=(MultiCoreData)data;

		isOpen=mData.isOpen;

		levelLevel=mData.levelLevel;

		passMaxLevel=mData.passMaxLevel;

		nowLastWinTimes=mData.nowLastWinTimes;

		isFirstPass=mData.isFirstPass;

		curEnterLevelLevel=mData.curEnterLevelLevel;

		todayPassLevelNum=mData.todayPassLevelNum;

		if(mData.passLevelNumList!=null)
		{
			if(passLevelNumList!=null)
			{
				passLevelNumList.clear();
				passLevelNumList.ensureCapacity(mData.passLevelNumList.size());
			}
			else
			{
				passLevelNumList=new IntList();
			}
			
			var _inner1_=passLevelNumList;
			if(!mData.passLevelNumList.isEmpty())
			{
				var values=mData.passLevelNumList.getValues();
				for(int _int1_=0,_int2_=mData.passLevelNumList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					_inner1_.add(v1);
				}
			}
		}
		else
		{
			// When the source list is null, this list becomes null as well and the case is
			// reported through nullObjError.
			passLevelNumList=null;
			nullObjError("passLevelNumList");
		}
		
		enterRate=mData.enterRate;

		nowLastLoseTimes=mData.nowLastLoseTimes;

		loopLevelStart=mData.loopLevelStart;

		loopLevelEnd=mData.loopLevelEnd;

		loopLevelIndex=mData.loopLevelIndex;

		if(mData.enterRateList!=null)
		{
			if(enterRateList!=null)
			{
				enterRateList.clear();
				enterRateList.ensureCapacity(mData.enterRateList.size());
			}
			else
			{
				enterRateList=new IntList();
			}
			
			var _inner1_=enterRateList;
			if(!mData.enterRateList.isEmpty())
			{
				var values=mData.enterRateList.getValues();
				for(int _int1_=0,_int2_=mData.enterRateList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					_inner1_.add(v1);
				}
			}
		}
		else
		{
			enterRateList=null;
			nullObjError("enterRateList");
		}
		
		todayFailLevelNum=mData.todayFailLevelNum;

		enterLevelNum=mData.enterLevelNum;

		if(mData.levelResultList!=null)
		{
			if(levelResultList!=null)
			{
				levelResultList.clear();
				levelResultList.ensureCapacity(mData.levelResultList.size());
			}
			else
			{
				levelResultList=new IntList();
			}
			
			var _inner1_=levelResultList;
			if(!mData.levelResultList.isEmpty())
			{
				var values=mData.levelResultList.getValues();
				for(int _int1_=0,_int2_=mData.levelResultList.length();_int1_ < _int2_;++_int1_)
				{
					var v1=(int)values[_int1_];
					_inner1_.add(v1);
				}
			}
		}
		else
		{
			levelResultList=null;
			nullObjError("levelResultList");
		}
		
		questionnaire=mData.questionnaire;

	}

	/// <summary>
	/// Casts without a type check, so data must be a MultiCoreData. Scalars are compared in write
	/// order, and each list is compared by size and then element by element.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		MultiCoreData mData=(MultiCoreData)data;

		if(isOpen!=mData.isOpen)
			return false;

		if(levelLevel!=mData.levelLevel)
			return false;

		if(passMaxLevel!=mData.passMaxLevel)
			return false;

		if(nowLastWinTimes!=mData.nowLastWinTimes)
			return false;

		if(isFirstPass!=mData.isFirstPass)
			return false;

		if(curEnterLevelLevel!=mData.curEnterLevelLevel)
			return false;

		if(todayPassLevelNum!=mData.todayPassLevelNum)
			return false;

		// Two null lists count as equal, but a null list and an empty one do not. [1, 2] against
		// [1, 3] passes the size check and fails at index 1.
		if(mData.passLevelNumList!=null)
		{
			if(passLevelNumList==null)
				return false;
			
			if(passLevelNumList.size()!=mData.passLevelNumList.size())
				return false;
			
			var values=passLevelNumList;
			var mValues=mData.passLevelNumList;
			for(int _int1_=values.size(),_int2_=0;_int2_ < _int1_;++_int2_)
			{
				var v1=(int)values.get(_int2_);
				var v2=(int)mValues.get(_int2_);
				if(v1!=v2)
					return false;
			}
		}
		else if(passLevelNumList!=null)
		{
			return false;
		}
		
		if(enterRate!=mData.enterRate)
			return false;

		if(nowLastLoseTimes!=mData.nowLastLoseTimes)
			return false;

		if(loopLevelStart!=mData.loopLevelStart)
			return false;

		if(loopLevelEnd!=mData.loopLevelEnd)
			return false;

		if(loopLevelIndex!=mData.loopLevelIndex)
			return false;

		if(mData.enterRateList!=null)
		{
			if(enterRateList==null)
				return false;
			
			if(enterRateList.size()!=mData.enterRateList.size())
				return false;
			
			var values=enterRateList;
			var mValues=mData.enterRateList;
			for(int _int1_=values.size(),_int2_=0;_int2_ < _int1_;++_int2_)
			{
				var v1=(int)values.get(_int2_);
				var v2=(int)mValues.get(_int2_);
				if(v1!=v2)
					return false;
			}
		}
		else if(enterRateList!=null)
		{
			return false;
		}
		
		if(todayFailLevelNum!=mData.todayFailLevelNum)
			return false;

		if(enterLevelNum!=mData.enterLevelNum)
			return false;

		if(mData.levelResultList!=null)
		{
			if(levelResultList==null)
				return false;
			
			if(levelResultList.size()!=mData.levelResultList.size())
				return false;
			
			var values=levelResultList;
			var mValues=mData.levelResultList;
			for(int _int1_=values.size(),_int2_=0;_int2_ < _int1_;++_int2_)
			{
				var v1=(int)values.get(_int2_);
				var v2=(int)mValues.get(_int2_);
				if(v1!=v2)
					return false;
			}
		}
		else if(levelResultList!=null)
		{
			return false;
		}
		
		if(questionnaire!=mData.questionnaire)
			return false;

		return true;
	}

	/// <summary>
	/// Writes each scalar as a "name:value" line. Bools appear as True or False through
	/// StringBuilder.Append.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("passMaxLevel");
		writer.sb.Append(':');
		writer.sb.Append(passMaxLevel);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("nowLastWinTimes");
		writer.sb.Append(':');
		writer.sb.Append(nowLastWinTimes);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isFirstPass");
		writer.sb.Append(':');
		writer.sb.Append(isFirstPass);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curEnterLevelLevel");
		writer.sb.Append(':');
		writer.sb.Append(curEnterLevelLevel);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("todayPassLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(todayPassLevelNum);
		
		writer.writeEnter();
		
		// A list prints as "List<int>" followed by its size in parentheses and a braced block of
		// "index:value" lines. [4, 7] gives "passLevelNumList:List<int>(2)" followed by "0:4" and
		// "1:7". A null list prints "List<int>=null" on the same line.
		writer.writeTabs();
		writer.sb.Append("passLevelNumList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(passLevelNumList!=null)
		{
			var values=passLevelNumList;
			var len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			// Indexes run from 0 to size()-1, and each line is indented by writeTabs inside the
			// block opened by writeLeftBrace.
			for(int _int1_=0;_int1_ < len;++_int1_)
			{
				var v1=(int)values.get(_int1_);
				writer.writeTabs();
				writer.sb.Append(_int1_);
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
		
		// Ends the line after either branch, so a list entry is closed the same way as a scalar
		// entry.
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("enterRate");
		writer.sb.Append(':');
		writer.sb.Append(enterRate);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("nowLastLoseTimes");
		writer.sb.Append(':');
		writer.sb.Append(nowLastLoseTimes);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopLevelStart");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelStart);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopLevelEnd");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelEnd);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopLevelIndex");
		writer.sb.Append(':');
		writer.sb.Append(loopLevelIndex);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("enterRateList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(enterRateList!=null)
		{
			var values=enterRateList;
			var len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int _int1_=0;_int1_ < len;++_int1_)
			{
				var v1=(int)values.get(_int1_);
				writer.writeTabs();
				writer.sb.Append(_int1_);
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
		
		writer.writeTabs();
		writer.sb.Append("todayFailLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(todayFailLevelNum);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("enterLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(enterLevelNum);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("levelResultList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(levelResultList!=null)
		{
			var values=levelResultList;
			var len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int _int1_=0;_int1_ < len;++_int1_)
			{
				var v1=(int)values.get(_int1_);
				writer.writeTabs();
				writer.sb.Append(_int1_);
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
		
		writer.writeTabs();
		writer.sb.Append("questionnaire");
		writer.sb.Append(':');
		writer.sb.Append(questionnaire);
		
		writer.writeEnter();
		
	}

	/// <summary>
	/// Creates only the three empty lists. Scalar fields keep their current values, including the
	/// initial 1 on levelLevel and curEnterLevelLevel of a new instance.
	/// </summary>
	public override void initDefault()
	{
		passLevelNumList=new IntList();
		enterRateList=new IntList();
		levelResultList=new IntList();
		
	}

	/// <summary>
	/// Drops the lists by setting them to null rather than clearing them. A list shared through
	/// toShadowCopy is therefore left intact for the other holder. Scalars go to zero or false.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		isOpen=default(bool);

		levelLevel=default(int);

		passMaxLevel=default(bool);

		nowLastWinTimes=default(int);

		isFirstPass=default(bool);

		curEnterLevelLevel=default(int);

		todayPassLevelNum=default(int);

		// From here until initDefault, a read or toCopy runs, a write reports this list to
		// nullObjError instead of writing it.
		passLevelNumList=null;

		enterRate=default(int);

		nowLastLoseTimes=default(int);

		loopLevelStart=default(int);

		loopLevelEnd=default(int);

		loopLevelIndex=default(int);

		enterRateList=null;

		todayFailLevelNum=default(int);

		enterLevelNum=default(int);

		levelResultList=null;

		questionnaire=default(bool);

	}
}
