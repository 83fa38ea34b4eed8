/*
 * Confirms a gashapon bet check. It reads a function id and an index, then on execute looks up the
 * matching GGashaponConfig and starts a purchase for its product.
 */
using ShineEngine;

/** 开始下注扭蛋 */
public class StartGashaponCheckSuccessResponse : HGameResponse
{
	/** 角标 */
	public int index;
	/** 功能ID */
	public int functionID;
	
	public StartGashaponCheckSuccessResponse()
	{
		_dataID=StartGashaponCheckSuccessResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "StartGashaponCheckSuccessResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		// functionID is read before index, the reverse of the field declarations.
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
		GGashaponConfig config=GGashaponConfig.getG(functionID,index);
		
		// The order type argument is built by string interpolation of the enum member, which gives
		// its name. productId and functionID come from the config, not from this message.
		HGameC.purchase.Purchase(config.productId,null,config.functionID,0,"",-1,-1, $"{ECommonGameOrderType.GashaponSpin}");
	}
	
	public const int dataID=15445;
}
