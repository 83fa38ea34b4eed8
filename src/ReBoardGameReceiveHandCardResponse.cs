/*
 * Board-game reply to receiving hand cards, decoded from three values and forwarded to
 * doReceiveHandCard as card count, end time and function id. The long end time sits between the
 * two ints on the wire, so the read sequence, not the order the fields are declared in, fixes the
 * layout.
 */
using ShineEngine;

public class ReBoardGameReceiveHandCardResponse:HGameResponse
{
	public new const int dataID=15563;
	
	public int handCardNum;

	public int functionID;

	public long receiveHandCardEndTime;
	
	public ReBoardGameReceiveHandCardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReBoardGameReceiveHandCardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _startPos = stream.startReadObj();

		handCardNum = stream.readInt();

		// The end time is a long, so it uses readLong; reading it with readInt would shift the
		// function id that follows.
		receiveHandCardEndTime = stream.readLong();

		functionID = stream.readInt();

		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("handCardNum");
		writer.sb.Append(':');
		writer.sb.Append(handCardNum);

		writer.writeEnter();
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

		handCardNum=0;
		receiveHandCardEndTime=0L;
		functionID=0;
	}
	
	protected override void execute()
	{
		hme.boardGame.doReceiveHandCard(handCardNum,receiveHandCardEndTime,functionID);
	}
}
