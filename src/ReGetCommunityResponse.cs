/*
 * Decodes the full data of one community, stores it through CommunityControl.SetCommunityData, and
 * then dispatches CommunityListRefresh with the same object. Reading, debug printing and pooled
 * release use one polymorphic field, as in the other single-object responses here. In this class,
 * execute is placed ahead of the printing and release methods.
 */
using ShineEngine;

/// <summary>
/// 响应(重新获取一个社团的信息)
/// </summary>
public class ReGetCommunityResponse:HGameResponse
{
	public const int dataID=15568;

	/** 社团数据 */
	public CommunityData communityData;

	public ReGetCommunityResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGetCommunityResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			// A CommunityData or a subclass is kept as read. An object whose type is a base of
			// CommunityData is copied into a new CommunityData, and any other type goes to
			// throwTypeReadError.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityData)
				{
					communityData=(CommunityData)_fObj;
				}
				else
				{
					communityData=new CommunityData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityData)))
					{
						stream.throwTypeReadError(typeof(CommunityData),_fObj.GetType());
					}
									
					communityData.shadowCopy(_fObj);
				}
			}
			else
			{
				communityData=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void execute()
	{
		// The store is updated before the event is sent, so a CommunityListRefresh handler that
		// reads CommunityControl finds this data already in place.
		Singleton<CommunityControl>.Instance.SetCommunityData(communityData);
		hme.dispatch(EventName.CommunityListRefresh, this.communityData);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("communityData");
		writer.sb.Append(':');
		if(communityData!=null)
		{
			communityData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		communityData=null;
	}
}
