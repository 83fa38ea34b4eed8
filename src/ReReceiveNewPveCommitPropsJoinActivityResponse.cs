/*
 * Decodes a join-activity reply made of five scalars and a candidate list: functionId,
 * joinActivityTime, curTurn, curHardId, curNpcId and then the EmigratedCompetitionMemberData list.
 * All six are passed, in that order, to
 * hme.newPveCommitProps.OnNewPveCommitPropsJoinActivityResponse. Reading reuses an existing
 * memberList after clearing it. toWriteDataString prints every scalar and then the list with its
 * size and indexed elements. toRelease zeroes the scalars and nulls the list, so the next read
 * allocates a fresh one.
 */
using ShineEngine;

/// <summary>
/// 参加活动响应(11010)
/// </summary>
public class ReReceiveNewPveCommitPropsJoinActivityResponse:HGameResponse
{
	public const int dataID=15559;//写死 m
	
	/// <summary>
	/// 活动编号
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 参与活动时间
	/// </summary>
	public long joinActivityTime;
	
	/// <summary>
	/// 当前是第几轮
	/// </summary>
	public int curTurn;
	
	/// <summary>
	/// 当前难度索引
	/// </summary>
	public int curHardId;
	
	/// <summary>
	/// 当前对手编号
	/// </summary>
	public int curNpcId;
	
	/// <summary>
	/// 候选名单
	/// </summary>
	public SList<EmigratedCompetitionMemberData> memberList;
	
	public ReReceiveNewPveCommitPropsJoinActivityResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveNewPveCommitPropsJoinActivityResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		functionId=stream.readInt();
		
		// joinActivityTime is the only long in this message and is read with readLong. The int
		// fields around it use readInt.
		joinActivityTime=stream.readLong();
		
		curTurn=stream.readInt();
		
		curHardId=stream.readInt();
		
		curNpcId=stream.readInt();
		
		// The candidate list is read last, after all five scalars. Its length comes first, then
		// that many member objects.
		int num=stream.readLen();
		SList<EmigratedCompetitionMemberData> list1 = memberList;
		// Clearing and growing the existing list keeps the same SList object across reads; a new
		// list is made only when the field is null, as it is after toRelease.
		if(list1!=null)
		{
			list1.clear();
			
			list1.ensureCapacity(num);
		}
		else
		{
			list1=memberList=new SList<EmigratedCompetitionMemberData>();
		}
		
		SList<EmigratedCompetitionMemberData> list1__=list1;
		
		// The loop counts down only to repeat num times. Members are appended in arrival order, so
		// num=4 fills indexes 0 to 3.
		for(int i1=num - 1;i1>=0;--i1)
		{
			EmigratedCompetitionMemberData v1;
			BaseData data1=stream.readDataFullNotNull();
			if(data1!=null)
			{
				if(data1 is EmigratedCompetitionMemberData)
				{
					v1=(EmigratedCompetitionMemberData)data1;
				}
				else
				{
					v1=new EmigratedCompetitionMemberData();
					// A decoded object of another type is accepted only when
					// EmigratedCompetitionMemberData is that type or derives from it. Its data is
					// then copied into a new EmigratedCompetitionMemberData with shadowCopy;
					// otherwise throwTypeReadError is called.
					if(!(data1.GetType().IsAssignableFrom(typeof(EmigratedCompetitionMemberData))))
					{
						stream.throwTypeReadError(typeof(EmigratedCompetitionMemberData),data1.GetType());
					}
					v1.shadowCopy(data1);
				}
			}
			else
			{
				// Null entries are added as null, so the list length matches the sent count.
				v1=null;
			}
			
			list1__.add(v1);
		}
		
		stream.endReadObj(_);
	}
	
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
		writer.sb.Append("curTurn");
		writer.sb.Append(':');
		writer.sb.Append(curTurn);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curHardId");
		writer.sb.Append(':');
		writer.sb.Append(curHardId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curNpcId");
		writer.sb.Append(':');
		writer.sb.Append(curNpcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("memberList");
		writer.sb.Append(':');
		writer.sb.Append("List<EmigratedCompetitionMemberData>");
		SList<EmigratedCompetitionMemberData> list1 = memberList;
		if(list1!=null)
		{
			int num1=list1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(num1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// Each element prints on its own line prefixed by its index, and a null element prints
			// as "EmigratedCompetitionMemberData=null".
			for(int i1=0;i1 < num1;++i1)
			{
				EmigratedCompetitionMemberData v1=list1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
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
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		joinActivityTime=0L;
		curTurn=0;
		curHardId=0;
		curNpcId=0;
		memberList=null;
	}
	
	protected override void execute()
	{
		hme.newPveCommitProps.OnNewPveCommitPropsJoinActivityResponse(this.functionId,this.joinActivityTime,this.curTurn,this.curHardId,this.curNpcId,this.memberList);
	}
}
