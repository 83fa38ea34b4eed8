/*
 * Receives the result of unlocking a room as two integers, decoded as funcId then roomId, and
 * calls the new-town module's OnUnlockRoom with them when the message executes. toRelease resets
 * both to zero for pooled reuse.
 */
using ShineEngine;

/// <summary>
/// 升级结果
/// </summary>
public class NewTownUnlockRoomResultResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	public int roomId;
	public new const int dataID=15688;
	
	public NewTownUnlockRoomResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NewTownUnlockRoomResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// Both values are ints read back to back, so swapping the reads would pass the room id as
		// the function id.
		funcId=stream.readInt();
		roomId=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("roomId");
		writer.sb.Append(':');
		writer.sb.Append(roomId);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		roomId=0;
	}

	protected override void execute()
	{
		hme.newTown.OnUnlockRoom(funcId,roomId);
	}
}
