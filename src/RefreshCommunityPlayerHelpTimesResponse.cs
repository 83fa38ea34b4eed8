/*
 * Decodes how many times the player can still help and passes that count to
 * CommunityControl.UpdateHelpTimes.
 */
using ShineEngine;

/// <summary>
/// 响应(收到刷新可帮助次数)
/// </summary>
public class RefreshCommunityPlayerHelpTimesResponse:HGameResponse
{
	public const int dataID=15588;

	/** 可助攻次数 */
	public int helpTimes;

	public RefreshCommunityPlayerHelpTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunityPlayerHelpTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// A single int passed on as read, with no range check here, so 0 or a negative count
		// reaches UpdateHelpTimes unchanged.
		helpTimes=stream.readInt();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("helpTimes");
		writer.sb.Append(':');
		writer.sb.Append(helpTimes);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		helpTimes=0;
	}

	protected override void execute()
	{
		Singleton<CommunityControl>.Instance.UpdateHelpTimes(helpTimes);
	}
}
