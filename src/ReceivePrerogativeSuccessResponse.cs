/*
 * Decodes a function ID and reports it to hme.prerogative.onReceivePrerogativeSuccess; the rest
 * only reads, prints and clears that single int.
 */
using ShineEngine;

public class ReceivePrerogativeSuccessResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;

	public const int dataID = 15618;

	public ReceivePrerogativeSuccessResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReceivePrerogativeSuccessResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		functionID=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void execute()
	{
		hme.prerogative.onReceivePrerogativeSuccess(functionID);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared to 0 so a reused instance starts with no function ID.
		functionID=(int)0;
	}
}
