/*
 * Refreshes the charge state of a gift pack function. A function id and an end flag are read,
 * dumped, cleared on release, and passed to
 * hme.giftPackNewTemplate.onRefreshGiftPackNewTemplateCharge.
 */
using ShineEngine;

/** 刷新新礼包充值 */
public class RefreshGiftPackNewTemplateChargeResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 是否结束 */
	public bool endCharge;
	
	public RefreshGiftPackNewTemplateChargeResponse()
	{
		_dataID=RefreshGiftPackNewTemplateChargeResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGiftPackNewTemplateChargeResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// endCharge is one boolean read right after the id; it prints as True or False through
		// StringBuilder.Append.
		endCharge=stream.readBoolean();
		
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
		writer.sb.Append("endCharge");
		writer.sb.Append(':');
		writer.sb.Append(endCharge);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		// false is the value a fresh instance starts with, so release restores that state.
		endCharge=false;
	}
	
	protected override void execute()
	{
		hme.giftPackNewTemplate.onRefreshGiftPackNewTemplateCharge(functionID, endCharge);
	}
	
	public const int dataID=15525;
}
