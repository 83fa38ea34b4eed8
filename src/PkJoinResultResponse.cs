/*
 * Decodes the PK join result, four ints and a long read in the order funcId, rounds, level,
 * robotId, endTime, and forwards them in that same order to hme.pk.JoinBack on execute.
 */
using ShineEngine;

public class PkJoinResultResponse : HGameResponse
{
	public int funcId;
	public int rounds;
	public int level;
	public long endTime;
	public int robotId;

	public const int dataID = 15715;

	public PkJoinResultResponse()
	{
		_dataID = PkJoinResultResponse.dataID;
	}

	public override string getDataClassName()
	{
		return "PkJoinResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The read order is the wire order and differs from the field declaration order: endTime
		// is declared before robotId but read last. Reordering these reads would shift every later
		// value.
		funcId=stream.readInt();
		rounds=stream.readInt();
		level=stream.readInt();
		robotId=stream.readInt();
		endTime=stream.readLong();
		stream.endReadObj(len);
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
		writer.sb.Append("rounds");
		writer.sb.Append(':');
		writer.sb.Append(rounds);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("robotId");
		writer.sb.Append(':');
		writer.sb.Append(robotId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Resets every field to zero so a pooled instance carries nothing into its next read.
		funcId=0;
		rounds=0;
		level=0;
		robotId=0;
		endTime=0L;
	}

	protected override void execute()
	{
		hme.pk.JoinBack(funcId,rounds,level,robotId,endTime);
	}
}
