/*
 * Decodes the reply to a shake attempt: a result code, remaining and maximum counts, a reward id
 * and an optional HShakeRoleSocialData for the person who shook. The fields are read, dumped and
 * reset in the same order, and that order differs from their declaration order.
 */
using ShineEngine;

/// <summary>
/// 摇一摇响应
/// </summary>
public class ReplyShakeResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15418;
	/**结果等同http的code 0 成功;4002:没奖励;5005:活动没开**/
	public int result;
	/**最大次数上限**/
	public int maxCount;
	/**奖励ID**/
	public int rewardId;
	/**剩余次数**/
	public int restCount;
	/**本次摇奖人信息,用于中奖展示**/
	public HShakeRoleSocialData roleSocialDO;
	public ReplyShakeResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReplyShakeResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The wire order is result, restCount, maxCount, rewardId. All four are ints, so a swapped
		// read would not fail but would mix up the values.
		result=stream.readInt();
		
		restCount=stream.readInt();
		
		maxCount=stream.readInt();
		
		rewardId=stream.readInt();
		
		// A false presence flag leaves roleSocialDO null without reading an object. A true flag
		// reads one object, keeps it if it is an HShakeRoleSocialData, and otherwise copies a
		// base-type object into a new instance.
		if(stream.readBoolean())
		{
			BaseData _vo1=stream.readDataFullNotNull();
			
			if(_vo1!=null)
			{
				if(_vo1 is HShakeRoleSocialData)
				{
					roleSocialDO=(HShakeRoleSocialData)_vo1;
				}
				else
				{
					roleSocialDO=new HShakeRoleSocialData();
					
					if(!_vo1.GetType().IsAssignableFrom(typeof(HShakeRoleSocialData)))
					{
						stream.throwTypeReadError(typeof(HShakeRoleSocialData),_vo1.GetType());
					}
					
					roleSocialDO.shadowCopy(_vo1);
				}
			}
			else
			{
				roleSocialDO=null;
			}
		}
		else
		{
			roleSocialDO=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("restCount");
		writer.sb.Append(':');
		writer.sb.Append(restCount);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("maxCount");
		writer.sb.Append(':');
		writer.sb.Append(maxCount);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("roleSocialDO");
		writer.sb.Append(':');
		
		// roleSocialDO can be null after a read, so the dump prints a fixed marker in that case.
		if(roleSocialDO!=null)
		{
			roleSocialDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("HShakeRoleSocialData=null");
		}
		
		writer.writeEnter();
	}
	protected override void execute() {
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		result=0;
		restCount=0;
		maxCount=0;
		rewardId=0;
		roleSocialDO=null;
	}
}
