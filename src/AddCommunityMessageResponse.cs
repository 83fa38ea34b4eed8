/*
 * Decodes a server notice carrying one new community message and passes it to
 * CommunityControl.AddMessage. toReadBytesFull fills msgData and execute forwards it.
 * toWriteDataString prints it for debugging, and toRelease nulls it so the instance can return to
 * the pool.
 */
using ShineEngine;

/// <summary>
/// 响应(收到增加社团消息)
/// </summary>
public class AddCommunityMessageResponse:HGameResponse
{
	public const int dataID=15583;

	/** 消息数据 */
	public CommunityMessageBaseData msgData;

	public AddCommunityMessageResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddCommunityMessageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			// The message is read as a full polymorphic object. A CommunityMessageBaseData or a
			// subclass is kept as is. An object of a base type is copied field by field into a new
			// CommunityMessageBaseData.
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
		Singleton<CommunityControl>.Instance.AddMessage(msgData);
	}
}
