/*
 * Decodes which item operation's posting cooldown was refreshed and passes that type to
 * hme.community.SetReqTime.
 */
using ShineEngine;

/// <summary>
/// 响应(收到刷新社团物品发布CD)
/// </summary>
public class RefreshCommunitySendItemCDResponse:HGameResponse
{
	/// <summary>
	/// Identifies this message type; the constructor copies it into _dataID.
	/// </summary>
	public const int dataID=15582;

	/** 操作类型(0--物品求助 1--物品赠送) */
	public int type;

	public RefreshCommunitySendItemCDResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunitySendItemCDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// Read as a plain int and not checked against the two listed values, so any other number
		// reaches SetReqTime as is.
		type=stream.readInt();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// The release value 0 is the same number that denotes item help.
		type=0;
	}

	protected override void execute()
	{
		hme.community.SetReqTime(type);
	}
}
