/*
 * Board-game reply to shortening the hand-card cooldown. It reads a new receive end time and a
 * function id, then execute passes them to doReduceHandCardCD with the function id first, and
 * toRelease resets both fields to zero.
 */
using ShineEngine;

public class ReBoardGameReduceHandCardCDResponse:HGameResponse
{
	public new const int dataID=15564;

	public int functionID;

	public long receiveHandCardEndTime;
	
	public ReBoardGameReduceHandCardCDResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReBoardGameReduceHandCardCDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _startPos = stream.startReadObj();

		// The long end time comes before the function id in the stream, the opposite of the
		// argument order in execute.
		receiveHandCardEndTime = stream.readLong();

		functionID = stream.readInt();

		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("receiveHandCardEndTime");
		writer.sb.Append(':');
		writer.sb.Append(receiveHandCardEndTime);

		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);

		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		receiveHandCardEndTime=0L;
		functionID=0;
	}

	protected override void execute()
	{
		hme.boardGame.doReduceHandCardCD(functionID,receiveHandCardEndTime);
	}
}
