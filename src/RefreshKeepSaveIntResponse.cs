/*
 * Decodes one integer key/value pair and, on execute, stores it via put in the keep-save integer
 * dictionary of the hsystem part data.
 */
using ShineEngine;

/// <summary>
/// 刷新保存的int返回
/// </summary>
public class RefreshKeepSaveIntResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15446;

	/** key */
	public int key;
	/** value */
	public int value;

	public RefreshKeepSaveIntResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshKeepSaveIntResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// The key is read before the value, so the sender must write them in this order.
		key=stream.readInt();

		value=stream.readInt();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("key");
		writer.sb.Append(':');
		writer.sb.Append(key);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		key=0;
		value=0;
	}

	protected override void execute()
	{
		// The dictionary entry under key receives value. A later release zeroes only this
		// message's copies, not the dictionary.
		hme.hsystem.getHPartData().keepSave.intDic.put(key,value);
	}
}
