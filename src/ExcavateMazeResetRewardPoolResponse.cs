/*
 * Decodes a new maze reward pool for a round and passes it to
 * hme.excavateMaze.OnExcavateMazeResetRewardPool. The payload is funcId, rounds, a list of
 * ExcavateMazeRewardData and progressRewardRounds. The list is reused between reads when present,
 * each entry goes through a type check, and toRelease resets all fields.
 */
using ShineEngine;

public class ExcavateMazeResetRewardPoolResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15669;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 迷宫回合数
	/// </summary>
	public int rounds;
	/// <summary>
	/// 我们最近一次奖励对应的轮次
	/// </summary>
	public int progressRewardRounds;
	/// <summary>
	/// 这一回合的奖励池
	/// </summary>
	public SList<ExcavateMazeRewardData> rewardPoolList;
	
	public ExcavateMazeResetRewardPoolResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateMazeResetRewardPoolResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, rounds, rewardPoolList, progressRewardRounds; the last one
		// is read after the list even though it is declared before it.
		funcId=stream.readInt();
		rounds=stream.readInt();
		
		{
			int len=stream.readLen();
			// An existing list is cleared and pre-sized to len; after toRelease the field is null
			// and a new SList is created.
			if(rewardPoolList!=null)
			{
				rewardPoolList.clear();
				rewardPoolList.ensureCapacity(len);
			}
			else
				rewardPoolList=new SList<ExcavateMazeRewardData>();
			SList<ExcavateMazeRewardData> values=rewardPoolList;
			// The loop counts down only to repeat len reads. add appends, so the list keeps stream
			// order: the first entry read ends up at index 0.
			for(int i=len - 1;i >= 0;--i)
			{
				ExcavateMazeRewardData v;
				// Matching entries are used directly, base-type entries are copied into a new
				// ExcavateMazeRewardData via shadowCopy, and other types go to throwTypeReadError.
				// Null results stay null, so size() always equals len.
				BaseData vT=stream.readDataFullNotNull();
				if(vT!=null)
				{
					if(vT is ExcavateMazeRewardData)
					{
						v=(ExcavateMazeRewardData)vT;
					}
					else
					{
						v=new ExcavateMazeRewardData();
						if(!(vT.GetType().IsAssignableFrom(typeof(ExcavateMazeRewardData))))
						{
							stream.throwTypeReadError(typeof(ExcavateMazeRewardData),vT.GetType());
						}
						v.shadowCopy(vT);
					}
				}
				else
				{
					v=null;
				}
				
				values.add(v);
			}
		}
		
		progressRewardRounds=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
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
		writer.sb.Append("rounds");
		writer.sb.Append(':');
		writer.sb.Append(rounds);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardPoolList");
		writer.sb.Append(':');
		writer.sb.Append("List<ExcavateMazeRewardData>");
		if(rewardPoolList!=null)
		{
			SList<ExcavateMazeRewardData> values=rewardPoolList;
			int len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Entries print as "index:" followed by the entry's own dump, or
			// "ExcavateMazeRewardData=null".
			for(int i=0;i<len;++i)
			{
				ExcavateMazeRewardData v=values.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
					v.writeDataString(writer);
				else
				{
					writer.sb.Append("ExcavateMazeRewardData=null");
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
		writer.sb.Append("progressRewardRounds");
		writer.sb.Append(':');
		writer.sb.Append(progressRewardRounds);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateMaze.OnExcavateMazeResetRewardPool(funcId,rounds,rewardPoolList,progressRewardRounds);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		rounds=0;
		rewardPoolList=null;
		progressRewardRounds=0;
	}
}
