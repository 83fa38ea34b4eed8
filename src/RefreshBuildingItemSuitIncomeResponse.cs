/*
 * Decodes a build id, a tier index and a long receive time, and passes them in that order to the
 * suit-income handler's RefreshCollectFloor on execute. The same three fields are printed as debug
 * lines and reset to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 刷新件套收藏奖励领取时间(desc:橱窗|件套)
/// </summary>
public class RefreshBuildingItemSuitIncomeResponse:HGameResponse
{
	public const int dataID=15387;

	/// <summary>
	/// 制造物ID
	/// </summary>
	public int buildID;

	/// <summary>
	/// 档位Index
	/// </summary>
	public int index;

	/// <summary>
	/// 领取时间
	/// </summary>
	public long receiveTime;

	public RefreshBuildingItemSuitIncomeResponse()
	{
		_dataID=15387;
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingItemSuitIncomeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// Two readInt calls are followed by one readLong, matching the order buildID, index,
		// receiveTime used throughout the class.
		buildID=stream.readInt();
		
		index=stream.readInt();
		
		// receiveTime is a long and is passed through unchanged, with no unit conversion here.
		receiveTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildID");
		writer.sb.Append(':');
		writer.sb.Append(buildID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("receiveTime");
		writer.sb.Append(':');
		writer.sb.Append(receiveTime);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.buildingItemSuitIncome.RefreshCollectFloor(buildID,index,receiveTime);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.buildID=0;
		this.index=0;
		this.receiveTime=0;
	}
}
