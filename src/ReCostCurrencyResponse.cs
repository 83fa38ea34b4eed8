/*
 * Decodes the reply to a currency cost: the cost type and a validity flag, read in that order. Its
 * execute body is empty, so the two fields show up only in the debug text built by
 * toWriteDataString.
 */
using ShineEngine;

/// <summary>
/// 扣除货币返回(ReCostCurrencyResponse)
/// </summary>
public class ReCostCurrencyResponse : HGameResponse
{
	/** 消耗货币类型 */
	public int costType;
	/** 是否有效 */
	public bool valid;

	public const int dataID = 15349;

	public ReCostCurrencyResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReCostCurrencyResponse";
	}

	protected override void execute()
	{
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// costType precedes valid in the stream, and swapping the two reads would misalign both.
		costType=stream.readInt();

		valid=stream.readBoolean();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("costType");
		writer.sb.Append(':');
		writer.sb.Append(costType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("valid");
		writer.sb.Append(':');
		writer.sb.Append(valid);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		costType=(int)0;
		valid=(bool)false;
	}
}
