/*
 * Decodes another player's viewable data and dispatches it under CommunityOtherData; nothing else
 * is updated. The record is read as one polymorphic object into viewPlayerData, printed for
 * debugging by toWriteDataString, and released by nulling the field.
 */
using ShineEngine;

/// <summary>
/// 响应(查看玩家详情)
/// </summary>
public class ReViewPlayerResponse:HGameResponse
{
	public const int dataID=15580;

	/** 查看对方的玩家数据 */
	public ViewPlayerData viewPlayerData;

	public ReViewPlayerResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReViewPlayerResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base class reads its own part of the body first. This class's field follows inside
		// the startReadObj/endReadObj pair.
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		{
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is ViewPlayerData)
				{
					viewPlayerData=(ViewPlayerData)_fObj;
				}
				else
				{
					viewPlayerData=new ViewPlayerData();
									
					if(!_fObj.GetType().IsAssignableFrom(typeof(ViewPlayerData)))
					{
						stream.throwTypeReadError(typeof(ViewPlayerData),_fObj.GetType());
					}
									
					viewPlayerData.shadowCopy(_fObj);
				}
			}
			else
			{
				viewPlayerData=null;
			}
		};
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("viewPlayerData");
		writer.sb.Append(':');
		if(viewPlayerData!=null)
		{
			viewPlayerData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ViewPlayerData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		viewPlayerData=null;
	}

	protected override void execute()
	{
		// When the stream carried no object the payload is null, and listeners receive it as it
		// was read.
		hme.dispatch(EventName.CommunityOtherData,this.viewPlayerData);
	}
}
