/*
 * Confirms a claimed reward tier. It decodes a function id and a tier index, and on execute
 * records the index in that function's receive set, then dispatches a refresh event.
 */
using ShineEngine;

/** 领取奖励 */
public class ReReceiveGiftPackNewTemplateRewardResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 档位 */
	public int index;
	
	public ReReceiveGiftPackNewTemplateRewardResponse()
	{
		_dataID=ReReceiveGiftPackNewTemplateRewardResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveGiftPackNewTemplateRewardResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_objLen);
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
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		index=0;
	}
	
	protected override void execute()
	{
		GiftPackNewTemplateFunOneData funOneData=hme.giftPackNewTemplate.getHPartData().funOneDataMap[functionID];

		// Nothing is recorded and no event is dispatched when the lookup yields null.
		if(funOneData!=null)
		{
			funOneData.receiveSet.add(index);

			// The event is sent after receiveSet is updated, so listeners reading the set already
			// see the new index; the event carries the index as its argument.
			hme.dispatch(GameEvent.RefreshGiftPackNewTemplateReward,index);
		}
	}
	
	public const int dataID=15524;
}
