/*
 * Decodes the shake activity's counts into two int fields, remaining uses first and maximum uses
 * second. The dump and the release cover the same two fields in that order.
 */
using ShineEngine;

/// <summary>
/// 摇一摇信息
/// </summary>
public class RefreshShakeInfoResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15406;
	/**最大次数**/
	public int maxTime;
	/**剩余次数**/
	public int restTime;
	public RefreshShakeInfoResponse()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "RefreshShakeInfoResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// restTime is read before maxTime, the reverse of the declaration order. Swapping these
		// reads would swap the two values without any error.
		restTime=stream.readInt();
		
		maxTime=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void execute() {
		
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("restTime");
		writer.sb.Append(':');
		writer.sb.Append(restTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("maxTime");
		writer.sb.Append(':');
		writer.sb.Append(maxTime);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		restTime=0;
		maxTime=0;
	}
}
