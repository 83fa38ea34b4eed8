/*
 * Reads a winTimes count and an IntList of current progress values, and execute hands both to
 * hme.dailyChallenge.initDailyChallengeLevelLevel. The list is decoded from a length prefix
 * followed by that many ints. It is reused between reads while the instance holds one and is set
 * to null on release.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
///  初始化每日挑战进度
/// </summary>
public class InitDailyChallengeLevelLevelResponse:HGameResponse
{
	/// <summary>
	/// 胜利总次数
	/// </summary>
	public int winTimes;

	/// <summary>
	/// 当前等级进度列表
	/// </summary>
	public IntList curLevelList;

	/// <param name="dataID">dataID:15449</param>
	public const int dataID = 15449;

	public InitDailyChallengeLevelLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "InitDailyChallengeLevelLevelResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		winTimes=stream.readInt();
		
		{
			int len=stream.readLen();
			
			// With an existing list, clear and then ensureCapacity(len) refill the same object;
			// without one, a new IntList is made. Either way, a len of 0 gives an empty, non-null
			// list.
			if(curLevelList!=null)
			{
				curLevelList.clear();
				curLevelList.ensureCapacity(len);
			}
			else
			{
				curLevelList=new IntList();
			}
			
			IntList curLevelListT=this.curLevelList;
			
			// The loop runs len times, from len-1 down to 0, but add appends each int in stream
			// order; for example, stream values 4 then 7 give the list [4, 7].
			for(int i=len-1;i>=0;--i)
			{
				int v=stream.readInt();
				curLevelListT.add(v);
			}
		}
		
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("winTimes");
		writer.sb.Append(':');
		writer.sb.Append(winTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curLevelList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		// The list prints as "curLevelList:List<int>(n)" followed by one "i:value" line per entry
		// inside braces, or as "=null" when there is no list.
		if(curLevelList!=null)
		{
			IntList curLevelList=this.curLevelList;
			int len=curLevelList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				int v=curLevelList.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		winTimes=0;
		curLevelList=null;
	}
	
	protected override void execute()
	{
		hme.dailyChallenge.initDailyChallengeLevelLevel(winTimes,curLevelList);
	}
}
