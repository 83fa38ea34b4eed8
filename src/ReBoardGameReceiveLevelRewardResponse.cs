/*
 * Board-game reply to claiming a level reward. It decodes a function id and an index and calls
 * doReceiveLevelReward with them in that order when executed, and toRelease zeroes both so the
 * pooled object does not carry the previous reward.
 */
using ShineEngine;

public class ReBoardGameReceiveLevelRewardResponse:HGameResponse
{
	public new const int dataID=15567;
	
	public int index;

	public int functionID;
	
	public ReBoardGameReceiveLevelRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReBoardGameReceiveLevelRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();

		// functionID comes first on the wire even though index is declared first in the class.
		functionID = stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void execute()
	{
		hme.boardGame.doReceiveLevelReward(functionID,index);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);

		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionID = 0;
		index=0;
	}
}
