/*
 * Sends one floor value. create sets it on the instance BytesControl returns for dataID.
 * toWriteBytesFull wraps it in an object block after the base data, toWriteDataString prints it as
 * a "floor:value" line, and toRelease resets it to zero.
 */
using ShineEngine;

public class ReceiveBuildingItemSuitIncomeRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15866;
	
	public int floor;
	
	public ReceiveBuildingItemSuitIncomeRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBuildingItemSuitIncomeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// One int inside the block. For example, create(4) writes 4.
		int _off1=stream.startWriteObj();
		stream.writeInt(floor);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Prints "floor:4" for create(4) on a tab-indented line.
		writer.writeTabs();
		writer.sb.Append("floor");
		writer.sb.Append(':');
		writer.sb.Append(floor);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed so a released instance holds no earlier floor.
		floor=0;
	}
	
	/** 创建 */
	public static ReceiveBuildingItemSuitIncomeRequest create(int floor)
	{
		ReceiveBuildingItemSuitIncomeRequest re=(ReceiveBuildingItemSuitIncomeRequest)BytesControl.createRequest(dataID);
		re.floor=floor;
		return re;
	}
}
