/*
 * Delivers the next grid after a failed draw. A function id and an index are read in that order,
 * dumped as name:value lines, zeroed on release, and forwarded unchanged to
 * hme.gashapon.refreshGashaponNextGroup.
 */
using ShineEngine;

/** 失败返回的下一轮方格 */
public class RefreshGashaponNextGroupResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 角标 */
	public int index;
	
	public RefreshGashaponNextGroupResponse()
	{
		_dataID=RefreshGashaponNextGroupResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGashaponNextGroupResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// index is the second int. Both fields are plain ints, so swapping the reads would not
		// fail but would pass the values swapped.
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
		hme.gashapon.refreshGashaponNextGroup(functionID, index);
	}
	
	public const int dataID=15444;
}
