/*
 * Receives the outcome of a reward claim as three integers and forwards funcId, rewardType and
 * roomId, in that order, to the new-town module's OnGotReward. toRelease zeroes all three so a
 * reused instance starts from zero.
 */
using ShineEngine;

/// <summary>
/// 领取结果
/// </summary>
public class NewTownGotRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 领取类型
	/// </summary>
	public int rewardType;
	public int roomId;
	public new const int dataID=15687;
	
	public NewTownGotRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NewTownGotRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// The wire order is funcId, rewardType, roomId, and reordering these reads would put
		// values in the wrong fields.
		funcId=stream.readInt();
		rewardType=stream.readInt();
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
		writer.sb.Append("rewardType");
		writer.sb.Append(':');
		writer.sb.Append(rewardType);
		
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
		rewardType=0;
		roomId=0;
	}

	protected override void execute()
	{
		hme.newTown.OnGotReward(funcId,rewardType,roomId);
	}
}
