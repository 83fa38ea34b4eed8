/*
 * Decodes a month-sign reset reply of two ints, yearMonth and then rewardStartIndex, and passes
 * them in that order to hme.monthSign.onResetMonthSign. toWriteDataString prints both fields in
 * read order, and toRelease zeroes both before pooling.
 */
using ShineEngine;

/// <summary>
/// 重置月签(6013)
/// </summary>
public class ResetMonthSignResponse:HGameResponse
{
	public const int dataID=15421;//写死 m
	
	/// <summary>
	/// 奖励开始的下标。0是宝箱，中间那几个奖励，最后一个还是宝箱
	/// </summary>
	public int rewardStartIndex;
	
	/// <summary>
	/// 年月
	/// </summary>
	public int yearMonth;
	
	public ResetMonthSignResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ResetMonthSignResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// yearMonth is read before rewardStartIndex, the reverse of their declaration order. The
		// read order is what has to match the sender, so the field declarations do not show the
		// stream layout.
		yearMonth=stream.readInt();
		
		rewardStartIndex=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("yearMonth");
		writer.sb.Append(':');
		writer.sb.Append(yearMonth);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardStartIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardStartIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		yearMonth=0;
		rewardStartIndex=0;
	}
	
	protected override void execute()
	{
		hme.monthSign.onResetMonthSign(this.yearMonth,this.rewardStartIndex);
	}
}
