/*
 * Decodes a single daily reward item update with one embedded DailyRewardItemData and, on execute,
 * passes it to hme.dailyReward.refreshDailyRewardItem. Reading, the text dump and release each
 * handle just that one field.
 */
using ShineEngine;

/// <summary>
/// 刷新每日充值奖单条数据
/// </summary>
public class RefreshDailyRewardItemResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15390;

	/// <summary>
	/// Set from the stream in toReadBytesFull and cleared to null on release.
	/// </summary>
	public DailyRewardItemData rewardItem;
	public RefreshDailyRewardItemResponse ()
	{
		_dataID=dataID;
	}

	protected override void execute()
	{
		hme.dailyReward.refreshDailyRewardItem(rewardItem);
	}

	public override string getDataClassName()
	{
		return "RefreshDailyRewardItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		{
			// An object that is already a DailyRewardItemData is stored directly. Another type is
			// copied into a new instance once its type is found to be DailyRewardItemData or a
			// base of it. A null result stays null.
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is DailyRewardItemData)
				{
					rewardItem=(DailyRewardItemData)_bb;
				}
				else
				{
					rewardItem=new DailyRewardItemData();
					if(!_bb.GetType().IsAssignableFrom(typeof(DailyRewardItemData)))
					{
						stream.throwTypeReadError(typeof(DailyRewardItemData),_bb.GetType());
					}
					rewardItem.shadowCopy(_bb);
					
				}
			}
			else
			{
				rewardItem=null;
			}
			
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("rewardItem");
		writer.sb.Append(':');
		
		if(rewardItem!=null)
		{
			rewardItem.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DailyRewardItemData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.rewardItem=null;
	}
}
