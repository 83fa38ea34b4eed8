/*
 * Decodes the result of claiming activity task rewards: a function group ID, a success flag and
 * the list of claimed task IDs, then hands them to the activity task handler. The list is read as
 * a length prefix followed by that many ints. Release drops the list reference.
 */
using ShineEngine;
/// <summary>
/// 领取活动任务奖励结果(game->game)
/// </summary>
public class ActivityTaskReceivedRewardResultResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15609;

	/** 功能组ID */
	public int funcId;

	/** 是否领取成功 */
	public bool succes;

	/** 领取的任务ID列表 */
	public IntList rewardIdList;

	public ActivityTaskReceivedRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ActivityTaskReceivedRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		funcId=stream.readInt();
		succes=stream.readBoolean();
		// The length is read before the list is prepared, so a reused list can be cleared and
		// given room for exactly that many items.
		int len=stream.readLen();
		if(rewardIdList!=null)
		{
			rewardIdList.clear();
			rewardIdList.ensureCapacity(len);
		}
		else
		{
			rewardIdList=new IntList();
		}
		IntList list;
		int v;
		// Reads len ints in order and appends them, so the list keeps wire order; a length of zero
		// leaves it empty.
		for(list=rewardIdList;--len>=0;)
		{
			v=stream.readInt();
			list.add(v);
		}
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("succes");
		writer.sb.Append(':');
		writer.sb.Append(succes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rewardIdList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(rewardIdList!=null)
		{
			IntList v=rewardIdList;
			int size=v.size();
			writer.sb.Append('(');
			writer.sb.Append(size);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			int v2;
			for(int i=0;i<size;++i)
			{
				v2=v.get(i);
				writer.writeTabs();
				// Each element prints as index:value, for example 0:101 then 1:102.
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v2);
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

		funcId=0;
		succes=false;
		rewardIdList=null;
	}

	protected override void execute()
	{
		hme.activityTask.OnActivityTaskReceivedReward(funcId,succes,rewardIdList);
	}
}
