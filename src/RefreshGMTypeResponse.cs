/*
 * Decodes a single integer GM type and passes it to hme.hsystem.refreshGMType on execute; the text
 * dump and the release each handle just that one field.
 */
using ShineEngine;

/// <summary>
/// 刷新GMType返回
/// </summary>
public class RefreshGMTypeResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15399;

	/** GM Type值 */
	public int gmType;

	public RefreshGMTypeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshGMTypeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned by startReadObj goes back to endReadObj, bracketing this class's
		// field after the base class has read its own.
		int _off0_=stream.startReadObj();

		gmType=stream.readInt();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("gmType");
		writer.sb.Append(':');
		writer.sb.Append(gmType);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.hsystem.refreshGMType(gmType);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		gmType=0;
	}
}
