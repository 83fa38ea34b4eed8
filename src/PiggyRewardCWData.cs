/*
 * Offline piggy reward payload that adds no fields to ClientOfflineWorkData. Its full read and
 * write run the base class first, then an empty framed object.
 */
using ShineEngine;

/// <summary>
/// 离线储钱罐奖励(传送数据)
///
/// </summary>
public class PiggyRewardCWData:ClientOfflineWorkData
{
	
	public const int dataID=6253;
	
	public PiggyRewardCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PiggyRewardCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _off6254=stream.startReadObj();
		
		stream.endReadObj(_off6254);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off6255=stream.startWriteObj();
		
		stream.endWriteObj(_off6255);
	}
}
