/*
 * Decodes a refreshed list of players who asked for item help and passes it to
 * hme.community.AddHelpMeData. The list arrives as a single CommunityHelpPlayersData object. It is
 * read polymorphically, printed for debugging, and nulled on release.
 */
using ShineEngine;

/// <summary>
/// 响应(收到社团物品求助列表刷新)
/// </summary>
public class RefreshCommunityHelpPlayersResponse:HGameResponse
{
	public const int dataID=15587;

	/** 物品求助列表 */
	public CommunityHelpPlayersData helpPlayersData;

	public RefreshCommunityHelpPlayersResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunityHelpPlayersResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityHelpPlayersData)
				{
					helpPlayersData=(CommunityHelpPlayersData)_fObj;
				}
				else
				{
					// Reached when the decoded object is not a CommunityHelpPlayersData. If
					// CommunityHelpPlayersData derives from the object's type, shadowCopy copies
					// its fields. Otherwise throwTypeReadError is called with the expected and the
					// actual type.
					helpPlayersData=new CommunityHelpPlayersData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityHelpPlayersData)))
					{
						stream.throwTypeReadError(typeof(CommunityHelpPlayersData),_fObj.GetType());
					}
									
					helpPlayersData.shadowCopy(_fObj);
				}
			}
			else
			{
				helpPlayersData=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("helpPlayersData");
		writer.sb.Append(':');
		if(helpPlayersData!=null)
		{
			helpPlayersData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityHelpPlayersData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		helpPlayersData=null;
	}

	protected override void execute()
	{
		// This handler goes through hme.community rather than the CommunityControl singleton that
		// several other responses here use.
		hme.community.AddHelpMeData(this.helpPlayersData);
	}
}
