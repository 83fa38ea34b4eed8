/*
 * Decodes the community's new level and experience and passes both to
 * CommunityControl.CommunityLevelChange.
 */
using ShineEngine;

/// <summary>
/// 响应(收到刷新社团等级)
/// </summary>
public class RefreshCommunityLevelResponse:HGameResponse
{
	public const int dataID=15596;

	/** 等级 */
	public int level;
	/** 经验 */
	public int exp;

	public RefreshCommunityLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunityLevelResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// Level comes before experience in the stream. Both are plain ints, and the same order is
		// kept in the debug text and in the arguments to CommunityLevelChange.
		level=stream.readInt();
		
		exp=stream.readInt();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("exp");
		writer.sb.Append(':');
		writer.sb.Append(exp);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both values are reset to 0 so a pooled instance starts clean.
		level=0;
		exp=0;
	}

	protected override void execute()
	{
		Singleton<CommunityControl>.Instance.CommunityLevelChange(level,exp);
	}
}
