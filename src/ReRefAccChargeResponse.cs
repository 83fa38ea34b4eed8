/*
 * Decodes a single float holding the accumulated charge amount and, on execute, writes it straight
 * into the store part data's accCharge, replacing the previous value.
 */
using ShineEngine;

/// <summary>
/// 刷充值数量
/// </summary>
public class ReRefAccChargeResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15367;

	/** 累计充值金额 */
	public float mount;

	public ReRefAccChargeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReRefAccChargeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		mount=stream.readFloat();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("mount");
		writer.sb.Append(':');
		writer.sb.Append(mount);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.store.getHPartData().accCharge=mount;
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset so that a reused instance does not carry the previous amount.
		mount=0f;
	}
}
