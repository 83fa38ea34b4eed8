/*
 * Decodes an escape reward result: funcId, robotNum, rewardNum and an IntList of final rewards. On
 * execute it passes all four to HGameC.player.escape.OnEscapeGotReward. toReadBytesFull reads the
 * three ints before the list length and items. toWriteDataString prints the list as an indexed
 * block, and toRelease zeroes the ints and drops the list.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 获得赛跑奖励
/// </summary>
[Hotfix]
[Robot]
public class EscapeGotRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15642;

	public int funcId;

	/// <summary>
	/// 打败的机器人数量
	/// </summary>
	public int robotNum;

	/// <summary>
	/// 最终奖励
	/// </summary>
	public IntList finalRewardList;

	/// <summary>
	/// 持续赛跑的奖励数量
	/// </summary>
	public int rewardNum;

	public EscapeGotRewardResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "EscapeGotRewardResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		robotNum=(int)stream.readInt();
		
		// rewardNum is read before the list although declared after it. The wire order funcId,
		// robotNum, rewardNum, list must be kept.
		rewardNum=(int)stream.readInt();
		
		int _len=stream.readLen();
		
		// A list already present is cleared and sized for _len; otherwise a new IntList is made.
		// With _len 0 the result is an empty, non-null list.
		if(finalRewardList!=null)
		{
			finalRewardList.clear();
			finalRewardList.ensureCapacity(_len);
		}
		else
		{
			finalRewardList=new IntList();
		}
		
		IntList tempList17=finalRewardList;
		
		// i only counts the iterations, so values are appended in stream order.
		for(int i=_len-1;i>=0;--i)
		{
			int v;
			int v2;
			
			v2=stream.readInt();
			
			//do
			v=(int)v2;
			//doEnd
			tempList17.add(v);
		}
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("robotNum");
		writer.sb.Append(':');
		writer.sb.Append(robotNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardNum");
		writer.sb.Append(':');
		writer.sb.Append(rewardNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("finalRewardList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(finalRewardList!=null)
		{
			IntList v=finalRewardList;
			int _len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<_len;++i)
			{
				int v1=v.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v1);
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null list prints as finalRewardList:List<int>=null.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		this.robotNum = 0;
		this.rewardNum = 0;
		// The list is dropped, not cleared, so the next read creates a fresh IntList.
		this.finalRewardList = null;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		HGameC.player.escape.OnEscapeGotReward(funcId,robotNum,rewardNum,finalRewardList);
	}
}
