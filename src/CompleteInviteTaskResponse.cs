/*
 * Decodes the id of a completed invite task and on execute hands it to
 * hme.hfriend.CompleteInviteTask. The other overrides print it as a debug line and zero it on
 * release.
 */
using ShineEngine;

/// <summary>
/// 完成邀请任务
/// </summary>
public class CompleteInviteTaskResponse:HGameResponse
{
	public const int dataID=15329;

	/** 邀请任务id */
	public int inviteTaskId;

	public CompleteInviteTaskResponse()
	{
		_dataID=15329;
	}

	public override string getDataClassName()
	{
		return "CompleteInviteTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		inviteTaskId=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("inviteTaskId"); writer.sb.Append(':'); writer.sb.Append(inviteTaskId); writer.writeEnter();
	}

	protected override void execute()
	{
		hme.hfriend.CompleteInviteTask(inviteTaskId);
	}

	/// <summary>
	/// Zeroing the id here means a pooled instance reused for a later message never runs execute
	/// with the previous task id.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		inviteTaskId=0;
	}
}
