/*
 * Decodes an updated community message and passes it to CommunityControl.UpdateMessage. The body
 * matches the add-message response; only the handler differs.
 */
using ShineEngine;

/// <summary>
/// 响应(收到刷新社团消息)
/// </summary>
public class RefreshCommunityMessageResponse:HGameResponse
{
	public const int dataID=15585;

	/** 消息数据 */
	public CommunityMessageBaseData msgData;

	public RefreshCommunityMessageResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunityMessageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			// A CommunityMessageBaseData or any subclass is kept as the same object. An instance
			// of a base type is copied into a new CommunityMessageBaseData, and an unrelated type
			// is reported through throwTypeReadError.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityMessageBaseData)
				{
					msgData=(CommunityMessageBaseData)_fObj;
				}
				else
				{
					msgData=new CommunityMessageBaseData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityMessageBaseData)))
					{
						stream.throwTypeReadError(typeof(CommunityMessageBaseData),_fObj.GetType());
					}
									
					msgData.shadowCopy(_fObj);
				}
			}
			else
			{
				msgData=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("msgData");
		writer.sb.Append(':');
		if(msgData!=null)
		{
			msgData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityMessageBaseData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		msgData=null;
	}

	protected override void execute()
	{
		// When the stream carried no object, msgData is null here and is forwarded unchanged.
		Singleton<CommunityControl>.Instance.UpdateMessage(msgData);
	}
}
