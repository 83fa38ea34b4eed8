/*
 * Decodes a single id for an unlocked DLC building item, prints it as debug text and zeroes it on
 * release. Execute calls no handler, so the id is only stored in the field.
 */
using ShineEngine;

/// <summary>
/// 解锁DLC建筑物组_家具item返回:auto buildByTool
/// </summary>
public class UnlockDlcBuildingItemResponse:HGameResponse
{
	/// <summary>
	/// This value must stay equal to the _dataID that the constructor sets.
	/// </summary>
	public const int dataID=15430;

	/** id */
	public int id;

	public UnlockDlcBuildingItemResponse()
	{
		_dataID=15430;
	}

	public override string getDataClassName()
	{
		return "UnlockDlcBuildingItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		id=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		id=0;
	}

	protected override void execute()
	{
	}
}
