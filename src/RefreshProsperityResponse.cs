/*
 * Decodes one prosperity integer and on execute passes it to the building handler's
 * OnAddProsperityCurrency, tagged with CurrencyType.Prosperity. The value is also printed as a
 * debug line and zeroed on release.
 */
using ShineEngine;

/// <summary>
/// 响应刷新繁荣度(desc:中立市)
/// </summary>
public class RefreshProsperityResponse:HGameResponse
{
	public const int dataID=15473;

	/// <summary>
	/// 繁荣度X
	/// </summary>
	public int prosperity;

	public RefreshProsperityResponse()
	{
		_dataID=15473;
	}

	public override string getDataClassName()
	{
		return "RefreshProsperityResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		prosperity=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("prosperity");
		writer.sb.Append(':');
		writer.sb.Append(prosperity);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.prosperity=0;
	}

	protected override void execute()
	{
		// The currency type is fixed here rather than read from the message.
		hme.building.OnAddProsperityCurrency(CurrencyType.Prosperity,prosperity);
	}
}
