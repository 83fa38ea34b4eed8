/*
 * Board-game reply to a luck spin. The message carries only a function id, which execute hands to
 * the board game module's doLuckSpin, and toRelease zeroes it for reuse.
 */
using ShineEngine;

public class ReBoardGameLuckSpinResponse:HGameResponse
{
	public new const int dataID=15562;
	
	public int functionID;
	
	public ReBoardGameLuckSpinResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReBoardGameLuckSpinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _startPos = stream.startReadObj();

		// The single int in the payload is the function id, and nothing else is read, so the
		// object block ends right after it.
		functionID = stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void execute()
	{
		hme.boardGame.doLuckSpin(functionID);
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

		functionID=0;
	}
}
