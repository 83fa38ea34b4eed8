/*
 * Refreshes a gashapon draw. It decodes a function id, a hit index and an optional DIntData item,
 * then hands all three to hme.gashapon.refreshGashapon, where the item may be null.
 */
using ShineEngine;

/** 刷新扭蛋 */
public class RefreshGashaponResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 道具 */
	public DIntData toItem;
	/** msg提示动画角标->0 */
	public int hitIndex;
	
	public RefreshGashaponResponse()
	{
		_dataID=RefreshGashaponResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGashaponResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// hitIndex is read before toItem, the reverse of the declaration order.
		hitIndex=stream.readInt();
		
		// A boolean presence flag precedes the item; when it is false, no item bytes follow and
		// toItem becomes null.
		if(stream.readBoolean())
		{
			// The instance is created through the stream and then filled by its own readBytesFull.
			toItem=(DIntData)stream.createData(1);
			toItem.readBytesFull(stream);
		}
		else
		{
			toItem=null;
		}
		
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
		writer.sb.Append("hitIndex");
		writer.sb.Append(':');
		writer.sb.Append(hitIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("toItem");
		writer.sb.Append(':');
		
		if(toItem!=null)
		{
			toItem.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DIntData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		hitIndex=0;
		toItem=null;
	}
	
	protected override void execute()
	{
		hme.gashapon.refreshGashapon(functionID, hitIndex, toItem);
	}
	
	public const int dataID=15442;
}
