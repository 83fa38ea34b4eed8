/*
 * Decodes a join response with functionId, join time, level, turn, a list of
 * EmigratedCompetitionMemberData and a layer type value. On execute it passes them to
 * hme.emigratedCompetition.OnReceiveEmigratedCompetitionJoinResponse. toReadBytesFull reads the
 * scalars, then the member list, then layerTypeValue. toWriteDataString follows the same order,
 * and toRelease zeroes the ints and drops the list.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 加入回归赛
/// </summary>
[Hotfix]
[Robot]
public class ReReceiveEmigratedCompetitionJoinActivityResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15379;

	public long joinActivityTime;

	public SList<EmigratedCompetitionMemberData> members;

	public int curTurn;

	public int curLv;

	/// <summary>
	/// Read last, after the member list. Its read must stay after the loop to match the wire
	/// layout.
	/// </summary>
	public int layerTypeValue;

	public int functionId;

	public ReReceiveEmigratedCompetitionJoinActivityResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveEmigratedCompetitionJoinActivityResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// Wire order is functionId, joinActivityTime, curLv, curTurn, member count and members,
		// then layerTypeValue. curLv comes before curTurn here.
		functionId=(int)stream.readInt();
		
		joinActivityTime=(long)stream.readLong();
		
		curLv=(int)stream.readInt();
		
		curTurn=(int)stream.readInt();
		
		// Member count. A count of 0 yields an empty, non-null list.
		int _len=stream.readLen();
		
		// An existing list is cleared and grown to _len instead of being replaced.
		if(members!=null)
		{
			members.clear();
			members.ensureCapacity(_len);
		}
		else
		{
			members=new SList<EmigratedCompetitionMemberData>();
		}
		
		SList<EmigratedCompetitionMemberData> tempList17=members;
		
		// i only counts the iterations, so members are appended in stream order.
		for(int i=_len-1;i>=0;--i)
		{
			EmigratedCompetitionMemberData v;
			
			BaseData _tempData;
			
			_tempData=stream.readDataFullNotNull();
			
			//do
			
			if(_tempData!=null)
			{
				// An object already of the expected type is kept as is. Otherwise a new
				// EmigratedCompetitionMemberData is filled from it through shadowCopy, after
				// throwTypeReadError is called when its type is not a base of
				// EmigratedCompetitionMemberData.
				if(_tempData is EmigratedCompetitionMemberData)
				{
					v=(EmigratedCompetitionMemberData)_tempData;
				}
				else
				{
					v=new EmigratedCompetitionMemberData();
					if(!(_tempData.GetType().IsAssignableFrom(typeof(EmigratedCompetitionMemberData))))
						stream.throwTypeReadError(typeof(EmigratedCompetitionMemberData),_tempData.GetType());
					
					v.shadowCopy(_tempData);
				}
			}
			else
			{
				// A null object stays a null entry, so positions still line up with the stream.
				v=null;
			}
			
			//doEnd
			tempList17.add(v);
		}
		
		layerTypeValue=(int)stream.readInt();
		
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
		writer.sb.Append("joinActivityTime");
		writer.sb.Append(':');
		writer.sb.Append(joinActivityTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curLv");
		writer.sb.Append(':');
		writer.sb.Append(curLv);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curTurn");
		writer.sb.Append(':');
		writer.sb.Append(curTurn);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("members");
		writer.sb.Append(':');
		writer.sb.Append("List<EmigratedCompetitionMemberData>");
		if(members!=null)
		{
			SList<EmigratedCompetitionMemberData> v=members;
			int _len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Each member prints under its index; a null one prints as
			// EmigratedCompetitionMemberData=null.
			for(int i=0;i<_len;++i)
			{
				EmigratedCompetitionMemberData v1=v.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("EmigratedCompetitionMemberData=null");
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
		
		// layerTypeValue prints after the list block, mirroring the read order.
		writer.writeTabs();
		writer.sb.Append("layerTypeValue");
		writer.sb.Append(':');
		writer.sb.Append(layerTypeValue);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId = 0;
		this.joinActivityTime = 0;
		this.curLv = 0;
		this.curTurn = 0;
		// The list is dropped rather than cleared, so the next read builds a new one.
		this.members = null;
		this.layerTypeValue = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The handler's argument order differs from the read order: time, id, members, turn,
		// level, layer value. Any change to the handler signature must keep this mapping.
		hme.emigratedCompetition.OnReceiveEmigratedCompetitionJoinResponse(joinActivityTime, functionId, members, curTurn, curLv, layerTypeValue);
	}
}
