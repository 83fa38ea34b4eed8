/*
 * Decodes a DLC id and on execute asks hme.dlc.unlockDlc to unlock that DLC. The other overrides
 * print the id for debugging and zero it on release.
 */
using ShineEngine;

/// <summary>
/// 重新解锁DLC
/// </summary>
public class ReUnlockDlcResponse:HGameResponse
{
	public const int dataID=15450;

	/** dlcId */
	public int dlcId;

	public ReUnlockDlcResponse()
	{
		_dataID=15450;
	}

	public override string getDataClassName()
	{
		return "ReUnlockDlcResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		// This is the only value inside the bounds set by startReadObj and endReadObj.
		dlcId=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("dlcId"); writer.sb.Append(':'); writer.sb.Append(dlcId); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		dlcId=0;
	}

	protected override void execute()
	{
		hme.dlc.unlockDlc(dlcId);
	}
}
