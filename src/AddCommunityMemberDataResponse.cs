/*
 * Decodes a server notice that a member joined the community and hands that member record to the
 * CommunityControl singleton through AddPlayer. toReadBytesFull fills communityMemberData from the
 * stream, and execute then passes it on. toWriteDataString renders the field as indented debug
 * text, and toRelease clears it so a pooled instance keeps no member after use.
 */
using ShineEngine;

/// <summary>
/// 响应(收到加入社团成员消息)
/// </summary>
public class AddCommunityMemberDataResponse:HGameResponse
{
	public const int dataID=15590;

	/** 社团成员消息 */
	public CommunityMemberData communityMemberData;

	public AddCommunityMemberDataResponse()
	{
		// Stores this message type's identifier in the base class's _dataID.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddCommunityMemberDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityMemberData)
				{
					communityMemberData=(CommunityMemberData)_fObj;
				}
				else
				{
					// This branch runs when the decoded object is not a CommunityMemberData. The
					// check passes only when CommunityMemberData derives from the object's type,
					// and shadowCopy then copies the object's fields into the fresh instance.
					communityMemberData=new CommunityMemberData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityMemberData)))
					{
						stream.throwTypeReadError(typeof(CommunityMemberData),_fObj.GetType());
					}
									
					communityMemberData.shadowCopy(_fObj);
				}
			}
			else
			{
				communityMemberData=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("communityMemberData");
		writer.sb.Append(':');
		if(communityMemberData!=null)
		{
			communityMemberData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityMemberData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		communityMemberData=null;
	}

	protected override void execute()
	{
		Singleton<CommunityControl>.Instance.AddPlayer(communityMemberData);
	}
}
