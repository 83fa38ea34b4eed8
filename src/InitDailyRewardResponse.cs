/*
 * Decodes the daily reward initialisation message: a length-prefixed list of
 * DailyRewardRewardIDData objects followed by an int dailyRewardID. On execute it hands both to
 * hme.dailyReward.initDailyReward. Each list element passes through the keep-or-copy step for
 * nested objects, and the text dump prints the list with indexed entries before the id.
 */
using ShineEngine;

/// <summary>
/// 初始化每日充值奖数据
/// </summary>
public class InitDailyRewardResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15339;

	/// <summary>
	/// 初始化每日充值奖励RewardID数据(自动化不用存)
	/// </summary>
	public SList<DailyRewardRewardIDData> rewardIDList;
	/// <summary>
	/// Read only after every list element, so it is the last field on the wire and in the text
	/// dump.
	/// </summary>
	public int dailyRewardID;
	public InitDailyRewardResponse ()
	{
		_dataID=dataID;
	}

	protected override void execute()
	{
		hme.dailyReward.initDailyReward(rewardIDList,dailyRewardID);
	}

	public override string getDataClassName()
	{
		return "InitDailyRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		int _len=stream.readLen();
		
		// An existing list is cleared and its capacity raised to the incoming count; otherwise a
		// fresh SList is built, so the field is never null after a read.
		if(rewardIDList!=null)
		{
			rewardIDList.clear();
			rewardIDList.ensureCapacity(_len);
		}
		else
		{
			rewardIDList=new SList<DailyRewardRewardIDData>();
		}
		
		SList<DailyRewardRewardIDData> rewardIDList_2=rewardIDList;
		
		DailyRewardRewardIDData _e;
		
		// The count-down loop only repeats _len times, and elements are added in stream order. A
		// read object that is already a DailyRewardRewardIDData is stored as is. Another type is
		// copied into a new instance after the assignability check. A null result is appended as a
		// null element.
		for(int _i=_len-1;_i>=0;--_i)
		{
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is DailyRewardRewardIDData)
				{
					_e=(DailyRewardRewardIDData)_bb;
				}
				else
				{
					_e=new DailyRewardRewardIDData();
					if(!_bb.GetType().IsAssignableFrom(typeof(DailyRewardRewardIDData)))
					{
						stream.throwTypeReadError(typeof(DailyRewardRewardIDData),_bb.GetType());
					}
					_e.shadowCopy(_bb);
					
				}
			}
			else
			{
				_e=null;
			}
			
			rewardIDList_2.add(_e);
		}

		dailyRewardID=stream.readInt();

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("rewardIDList");
		writer.sb.Append(':');
		writer.sb.Append("List<DailyRewardRewardIDData>");
		
		if(rewardIDList!=null)
		{
			SList<DailyRewardRewardIDData> v=rewardIDList;
			int len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i_=0;_i_<len;++_i_)
			{
				DailyRewardRewardIDData v2=v.get(_i_);
				writer.writeTabs();
				writer.sb.Append(_i_);
				writer.sb.Append(':');
				
				if(v2!=null)
				{
					v2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("DailyRewardRewardIDData=null");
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
		writer.sb.Append("dailyRewardID");
		writer.sb.Append(':');
		writer.sb.Append(dailyRewardID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.rewardIDList=null;
		this.dailyRewardID=0;
	}
}
