/*
 * Decodes a war-game info response: functionId, a start time, the current grade, a running count
 * and a list of EatChickenMemberData. On execute it passes them to
 * hme.eatChicken.starWarGameResponse. toReadBytesFull reads the scalars first and the member list
 * last, each member as a full data object that may need converting to the expected type.
 * toWriteDataString prints in the same order, and toRelease zeroes the scalars and drops the list.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 公会战信息返回
/// </summary>
[Hotfix]
[Robot]
public class ReReceiveEatChickenStarWarGameResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15599;

	/// <summary>
	/// 本场战斗开始时间
	/// </summary>
	public long startWarGameTime;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;

	/// <summary>
	/// 当前段位
	/// </summary>
	public int curDanGrading;

	/// <summary>
	/// 累计吃鸡数量
	/// </summary>
	public int warGameNum;

	/// <summary>
	/// 公会战团队列表
	/// </summary>
	public SList<EatChickenMemberData> memberList;

	public ReReceiveEatChickenStarWarGameResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveEatChickenStarWarGameResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// Wire order is functionId, startWarGameTime, curDanGrading, warGameNum, then the list,
		// which differs from the declaration order above.
		functionId=(int)stream.readInt();
		
		startWarGameTime=(long)stream.readLong();
		
		curDanGrading=(int)stream.readInt();
		
		warGameNum=(int)stream.readInt();
		
		// Number of members that follow. A count of 0 yields an empty list, never null.
		int _len=stream.readLen();
		
		// An existing list is cleared and grown to _len instead of being replaced.
		if(memberList!=null)
		{
			memberList.clear();
			memberList.ensureCapacity(_len);
		}
		else
		{
			memberList=new SList<EatChickenMemberData>();
		}
		
		SList<EatChickenMemberData> tempList17=memberList;
		
		// i only counts down the remaining items, so members are appended in the order they
		// arrive.
		for(int i=_len-1;i>=0;--i)
		{
			EatChickenMemberData v;
			
			BaseData _tempData;
			
			_tempData=stream.readDataFullNotNull();
			
			//do
			
			if(_tempData!=null)
			{
				// An object already of the expected type is kept as is. Otherwise a new
				// EatChickenMemberData is filled from it through shadowCopy, after
				// throwTypeReadError is called when its type is not a base of
				// EatChickenMemberData.
				if(_tempData is EatChickenMemberData)
				{
					v=(EatChickenMemberData)_tempData;
				}
				else
				{
					v=new EatChickenMemberData();
					if(!(_tempData.GetType().IsAssignableFrom(typeof(EatChickenMemberData))))
						stream.throwTypeReadError(typeof(EatChickenMemberData),_tempData.GetType());
					
					v.shadowCopy(_tempData);
				}
			}
			else
			{
				// A null object is kept as a null entry, so list positions still match the stream.
				v=null;
			}
			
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
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("startWarGameTime");
		writer.sb.Append(':');
		writer.sb.Append(startWarGameTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curDanGrading");
		writer.sb.Append(':');
		writer.sb.Append(curDanGrading);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("warGameNum");
		writer.sb.Append(':');
		writer.sb.Append(warGameNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("memberList");
		writer.sb.Append(':');
		writer.sb.Append("List<EatChickenMemberData>");
		if(memberList!=null)
		{
			SList<EatChickenMemberData> v=memberList;
			int _len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Each member prints under its index. A null member prints as
			// EatChickenMemberData=null, so a two-member list with a null second entry ends with
			// 1:EatChickenMemberData=null.
			for(int i=0;i<_len;++i)
			{
				EatChickenMemberData v1=v.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("EatChickenMemberData=null");
				}
				
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null list prints as memberList:List<EatChickenMemberData>=null.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId = 0;
		this.startWarGameTime = 0;
		this.curDanGrading = 0;
		this.warGameNum = 0;
		// The list is dropped rather than cleared, so a later read builds a new one.
		this.memberList = null;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The member list is handed over as the same object this message holds.
		hme.eatChicken.starWarGameResponse(functionId, startWarGameTime, curDanGrading, warGameNum, memberList);
	}
}
