/*
 * Decodes a bottle instance ID and an already-bought flag and hands both to
 * hme.driftingBottle.RefreshDriftingBottleSystemBattle.
 */
using ShineEngine;

public class RefreshDriftingBottleSystemBattleResponse : HGameResponse
{
	/** 瓶子实例ID */
	public long instanceID;
	/** 是否已经购买 */
	public bool alreadyBuy;

	public const int dataID = 15395;

	public RefreshDriftingBottleSystemBattleResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleSystemBattleResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The long ID comes first and the bool second; reading them in the other order would
		// misalign the stream.
		instanceID=stream.readLong();

		alreadyBuy=stream.readBoolean();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("instanceID");
		writer.sb.Append(':');
		writer.sb.Append(instanceID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("alreadyBuy");
		writer.sb.Append(':');
		writer.sb.Append(alreadyBuy);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleSystemBattle(instanceID,alreadyBuy);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceID=(long)0L;
		// Both fields return to 0 and false, the values a fresh instance has.
		alreadyBuy=(bool)false;
	}
}
