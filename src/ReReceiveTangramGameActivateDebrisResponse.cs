/*
 * Decodes the reply to activating one tangram puzzle piece: function id, riddle id and debris
 * index as three ints. execute passes them, in the same order, to
 * hme.tangramGame.doTangramGameActivateDebris.
 */
using ShineEngine;

/// <summary>
/// 激活拼图碎片
/// </summary>
public class ReReceiveTangramGameActivateDebrisResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15540;
	/**活动功能id**/
	public int functionId;
	/**谜题id**/
	public int riddleId;
	/**碎块索引**/
	public int debrisId;

	public ReReceiveTangramGameActivateDebrisResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveTangramGameActivateDebrisResponse";
	}
	
	/// <summary>
	/// The base class's data is read first, then this class's three ints between startReadObj and
	/// endReadObj. The order functionId, riddleId, debrisId must match what the sender writes.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionId=stream.readInt();
		
		riddleId=stream.readInt();
		
		debrisId=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// The dump writes one tab-indented name:value line per field in read order, for example
		// functionId:3.
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("riddleId");
		writer.sb.Append(':');
		writer.sb.Append(riddleId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("debrisId");
		writer.sb.Append(':');
		writer.sb.Append(debrisId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		riddleId=0;
		debrisId=0;
	}
	
	protected override void execute() {
		hme.tangramGame.doTangramGameActivateDebris(functionId, riddleId, debrisId);
	}

	
}
