/*
 * Handles the currency buff refresh result: it reads a currency type and a buff number as two
 * ints, and execute passes them to hme.hrole.addCurrencyBuff.
 */
using ShineEngine;

/// <summary>
/// 刷新资源buff结果(back)
/// </summary>
public class RefCurrencyBuffResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15374;

	/** 货币类型 */
	public int currencyType;
	/** 编号 */
	public int buffNm;

	public RefCurrencyBuffResponse()
	{
		_dataID=15374;
	}

	

	public override string getDataClassName()
	{
		return "RefCurrencyBuffResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// currencyType is read before buffNm. Both are ints, so the read order must match the
		// sender exactly.
		currencyType=stream.readInt();

		buffNm=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("currencyType");
		writer.sb.Append(':');
		writer.sb.Append(currencyType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("buffNm");
		writer.sb.Append(':');
		writer.sb.Append(buffNm);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.hrole.addCurrencyBuff(currencyType,buffNm);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroing keeps a released instance from carrying the last buff values into its next read.
		currencyType=0;
		buffNm=0;
	}
}
