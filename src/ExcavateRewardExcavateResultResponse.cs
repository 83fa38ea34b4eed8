/*
 * Decodes the result of one dig in the excavate-reward feature and passes it to
 * hme.excavateReward.OnExcavateRewardResult. The payload is funcId, an int position and the reward
 * found. The reward object is read with a type check, and toRelease clears all three fields.
 */
using ShineEngine;

public class ExcavateRewardExcavateResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15654;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 位置
	/// </summary>
	public int position;
	/// <summary>
	/// 奖励id
	/// </summary>
	public ExcavateRewardRewardData rewardId;
	
	public ExcavateRewardExcavateResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateRewardExcavateResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, position, then the reward object.
		funcId=stream.readInt();
		position=stream.readInt();
		// Despite its name, rewardId holds a whole ExcavateRewardRewardData. A base-type object is
		// copied into a new instance through shadowCopy, and any other type is passed to
		// throwTypeReadError.
		BaseData rewardIdT=stream.readDataFullNotNull();
		if(rewardIdT!=null)
		{
			if(rewardIdT is ExcavateRewardRewardData)
			{
				rewardId=(ExcavateRewardRewardData)rewardIdT;
			}
			else
			{
				rewardId=new ExcavateRewardRewardData();
				if(!(rewardIdT.GetType().IsAssignableFrom(typeof(ExcavateRewardRewardData))))
				{
					stream.throwTypeReadError(typeof(ExcavateRewardRewardData),rewardIdT.GetType());
				}
				rewardId.shadowCopy(rewardIdT);
			}
		}
		else
		{
			rewardId=null;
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
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		// A missing reward prints as "ExcavateRewardRewardData=null".
		if(rewardId!=null)
			rewardId.writeDataString(writer);
		else
		{
			writer.sb.Append("ExcavateRewardRewardData=null");
		}
		writer.writeEnter();
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateReward.OnExcavateRewardResult(funcId,position,rewardId);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		position=0;
		// The reward object is dropped so the next read assigns a new one.
		rewardId=null;
	}
}
