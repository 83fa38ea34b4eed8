/*
 * Decodes one integer for the new AbnTest setting and passes it to hme.hrole.refreshNewAbnTestType
 * on execute.
 */
using ShineEngine;

/// <summary>
/// 刷新新版AbnTest返回
/// </summary>
public class RefreshNewAbnTestTypeResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15694;

	/** 新版固定的ABNTest值 */
	public int newAbnTest;

	public RefreshNewAbnTestTypeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshNewAbnTestTypeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Base fields are read first, then this class's single int inside the
		// startReadObj/endReadObj bracket, using the offset returned by the start call.
		int _off0_=stream.startReadObj();

		newAbnTest=stream.readInt();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("newAbnTest");
		writer.sb.Append(':');
		writer.sb.Append(newAbnTest);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		newAbnTest=0;
	}

	protected override void execute()
	{
		hme.hrole.refreshNewAbnTestType(newAbnTest);
	}
}
