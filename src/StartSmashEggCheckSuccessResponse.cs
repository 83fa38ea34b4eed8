/*
 * Decodes a smash-egg notice that carries a function id and an index as two ints. They are stored
 * in public fields and printed by the dump in read order.
 */
using ShineEngine;

/// <summary>
/// 砸金蛋发来正确答案
/// </summary>
public class StartSmashEggCheckSuccessResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15487;
	/**活动功能id**/
	public int functionID;
	/**下标**/
	public int index;
	public StartSmashEggCheckSuccessResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "StartSmashEggCheckSuccessResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The base class reads its part first, and this class's ints follow between startReadObj
		// and endReadObj, functionID before index.
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_off1);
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
	
	protected override void execute() {

	}
}
