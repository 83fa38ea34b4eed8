/*
 * Decodes a new reward pool for an excavate-reward round and passes it to
 * hme.excavateReward.ResetRewardPool. The payload is funcId, rounds and a list of
 * ExcavateRewardRewardData. The list is reused when present, each entry is read with a type check,
 * and toRelease clears everything.
 */
using ShineEngine;

public class ExcavateRewardResetRewardPoolResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15656;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 第几轮
	/// </summary>
	public int rounds;
	/// <summary>
	/// 这一回合的奖励池
	/// </summary>
	public SList<ExcavateRewardRewardData> rewardPoolList;
	
	public ExcavateRewardResetRewardPoolResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateRewardResetRewardPoolResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, rounds, then the list, with no field after it.
		funcId=stream.readInt();
		rounds=stream.readInt();
		
		{
			int len=stream.readLen();
			// An existing list is cleared and given room for len entries; once toRelease has
			// nulled it, a new SList is allocated.
			if(rewardPoolList!=null)
			{
				rewardPoolList.clear();
				rewardPoolList.ensureCapacity(len);
			}
			else
				rewardPoolList=new SList<ExcavateRewardRewardData>();
			SList<ExcavateRewardRewardData> values=rewardPoolList;
			// The index only counts reads. Values are appended, so list position matches stream
			// position.
			for(int i=len - 1;i >= 0;--i)
			{
				ExcavateRewardRewardData v;
				// Matching entries are used directly, a base-type entry is copied into a new
				// ExcavateRewardRewardData via shadowCopy, and other types go to
				// throwTypeReadError. Nulls are kept as elements.
				BaseData vT=stream.readDataFullNotNull();
				if(vT!=null)
				{
					if(vT is ExcavateRewardRewardData)
					{
						v=(ExcavateRewardRewardData)vT;
					}
					else
					{
						v=new ExcavateRewardRewardData();
						if(!(vT.GetType().IsAssignableFrom(typeof(ExcavateRewardRewardData))))
						{
							stream.throwTypeReadError(typeof(ExcavateRewardRewardData),vT.GetType());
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
		writer.sb.Append("List<ExcavateRewardRewardData>");
		if(rewardPoolList!=null)
		{
			SList<ExcavateRewardRewardData> values=rewardPoolList;
			int len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// Each entry prints under its list index; a null entry prints
			// "ExcavateRewardRewardData=null".
			for(int i=0;i<len;++i)
			{
				ExcavateRewardRewardData v=values.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
					v.writeDataString(writer);
				else
				{
					writer.sb.Append("ExcavateRewardRewardData=null");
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
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateReward.ResetRewardPool(funcId,rounds,rewardPoolList);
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
	}
}
