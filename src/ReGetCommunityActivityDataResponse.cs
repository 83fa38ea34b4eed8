/*
 * Handles returned community activity data: it reads a function id and one nested activity object.
 * execute stores them through CommunityControl, then dispatches UpdateTeamTreasureScore with the
 * function id through hme. The nested object is kept if it already has the expected type;
 * otherwise it is shallow-copied into a new CommunityActivityBaseData after a type check.
 */
using ShineEngine;

/// <summary>
/// 活动返回
/// </summary>
public class ReGetCommunityActivityDataResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15595;

	public int functionID;
	public CommunityActivityBaseData activityData;

	public ReGetCommunityActivityDataResponse()
	{
		_dataID=15595;
	}

	

	public override string getDataClassName()
	{
		return "ReGetCommunityActivityDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// functionID is read before the nested object, matching the sender's order.
		functionID=stream.readInt();

		{
			BaseData _data=stream.readDataFullNotNull();
			if(_data!=null)
			{
				if(_data is CommunityActivityBaseData)
				{
					activityData=(CommunityActivityBaseData)_data;
				}
				else
				{
					activityData=new CommunityActivityBaseData();
					// throwTypeReadError is called unless CommunityActivityBaseData equals or
					// derives from the decoded object's type.
					if(!_data.GetType().IsAssignableFrom(typeof(CommunityActivityBaseData)))
						stream.throwTypeReadError(typeof(CommunityActivityBaseData),_data.GetType());
					activityData.shadowCopy(_data);
				}
			}
			else
			{
				activityData=null;
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("activityData");
		writer.sb.Append(':');
		if(activityData!=null)
		{
			activityData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityActivityBaseData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		activityData=null;
	}
	
	protected override void execute()
	{
		CommunityControl.Instance.UpDateActivityData(functionID,activityData);
		// Dispatched after UpDateActivityData, so handlers of this event run only once the update
		// call has returned.
		dispatch(CommunityActivityEvent.UpdateTeamTreasureScore, functionID);
	}

	/// <summary>
	/// 派发角色事件
	/// </summary>
	private void dispatch(int type,object data)
	{
		// Forwards the event type and payload to hme.dispatch unchanged.
		hme.dispatch(type,data);
	}
}
