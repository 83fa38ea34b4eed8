/*
 * Decodes the notice to show the next group of eggs: a function id and an index, read in that
 * order. execute passes them to hme.smashEgg.refreshGashaponNextGroup.
 */
using ShineEngine;

/// <summary>
/// 刷新下一组扭蛋
/// </summary>
public class RefreshSmashEggNextGroupResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15485;
	/**活动功能id**/
	public int functionID;
	/**索引**/
	public int index;
	public RefreshSmashEggNextGroupResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshSmashEggNextGroupResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Both ints are read between startReadObj and endReadObj with the returned offset, after
		// the base class has read its own data.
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
		hme.smashEgg.refreshGashaponNextGroup(functionID, index);
	}
}
