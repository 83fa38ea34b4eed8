/*
 * Decodes a view of another community's details and dispatches it under CommunityQueryDetail
 * without storing it anywhere. toReadBytesFull fills communityView and toWriteDataString prints
 * it. toRelease nulls the field so the pooled instance keeps no reference after use.
 */
using ShineEngine;

/// <summary>
/// 响应(查看社团详情)
/// </summary>
public class ReViewCommunityResponse:HGameResponse
{
	public const int dataID=15571;

	/** 查看对方的社团数据 */
	public CommunityViewData communityView;

	public ReViewCommunityResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReViewCommunityResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			// A CommunityViewData or a subclass is kept as read. An object whose type is a base of
			// CommunityViewData is copied into a new CommunityViewData by shadowCopy, and any
			// other type is passed to throwTypeReadError.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityViewData)
				{
					communityView=(CommunityViewData)_fObj;
				}
				else
				{
					communityView=new CommunityViewData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityViewData)))
					{
						stream.throwTypeReadError(typeof(CommunityViewData),_fObj.GetType());
					}
									
					communityView.shadowCopy(_fObj);
				}
			}
			else
			{
				communityView=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("communityView");
		writer.sb.Append(':');
		if(communityView!=null)
		{
			communityView.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityViewData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		communityView=null;
	}

	protected override void execute()
	{
		hme.dispatch(EventName.CommunityQueryDetail,this.communityView);
	}
}
