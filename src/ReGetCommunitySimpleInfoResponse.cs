/*
 * Decodes a community's badge and name, hands both to CommunityControl.UpdateBadges, and then
 * dispatches CommunityReqOtherSimpleInfo carrying only the badge. The badge is read as a
 * polymorphic object and the name as a UTF string straight after it. The two reads must stay in
 * this order. Debug printing and release handle the two fields in the same order.
 */
using System;
using ShineEngine;

/// <summary>
/// 响应(收到社团简易信息)
/// </summary>
public class ReGetCommunitySimpleInfoResponse:HGameResponse
{
	public const int dataID=15597;

	/** 简易部分 */
	public CommunityBadgeData communityBadge;
	/** 简易部分 */
	public String name;

	public ReGetCommunitySimpleInfoResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGetCommunitySimpleInfoResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityBadgeData)
				{
					communityBadge=(CommunityBadgeData)_fObj;
				}
				else
				{
					communityBadge=new CommunityBadgeData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityBadgeData)))
					{
						stream.throwTypeReadError(typeof(CommunityBadgeData),_fObj.GetType());
					}
									
					communityBadge.shadowCopy(_fObj);
				}
			}
			else
			{
				communityBadge=null;
			}
		};
		
		// Read after the badge object; swapping these two reads would misalign the rest of the
		// stream.
		name=stream.readUTF();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("communityBadge");
		writer.sb.Append(':');
		if(communityBadge!=null)
		{
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		writer.writeEnter();
		
		
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		communityBadge=null;
		// Unlike the badge, the name is reset to an empty string rather than null.
		name="";
	}

	protected override void execute()
	{
		// CommunityControl receives both values before the event goes out, while listeners of the
		// event get the badge alone.
		Singleton<CommunityControl>.Instance.UpdateBadges(this.communityBadge, this.name);
		
		hme.dispatch(EventName.CommunityReqOtherSimpleInfo,this.communityBadge);
	}
}
