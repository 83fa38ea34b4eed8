/*
 * Handles the board-game reply to buying hand cards. It decodes a card count and a function id and
 * passes them to the board game module's doBuyHandCard when executed.
 */
using ShineEngine;

public class ReBoardGameBuyHandCardResponse:HGameResponse
{
	public new const int dataID=15561;
	
	public int functionID;
	
	public int handCardNum;
	
	public ReBoardGameBuyHandCardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReBoardGameBuyHandCardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _startPos = stream.startReadObj();

		// The stream carries handCardNum before functionID, the reverse of the argument order in
		// execute, so keep each read matched to its field and not to the call's argument order.
		handCardNum = stream.readInt();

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
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);

		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		handCardNum=0;
		functionID=0;
	}
	
	protected override void execute()
	{
		hme.boardGame.doBuyHandCard(functionID,handCardNum);
	}
}
