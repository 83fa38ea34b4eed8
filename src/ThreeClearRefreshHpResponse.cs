/*
 * Decodes a stamina refresh for threeClear: function id, stamina amount and last recovery time.
 * execute hands all three to hme.threeClear.OnEnergyRefreshResponse.
 */
using ShineEngine;

/// <summary>
/// 体力刷新结果
/// </summary>
public class ThreeClearRefreshHpResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15639;
	/**功能id**/
	public int funcId;
	/**体力值**/
	public int num;
	/**最后恢复时间**/
	public long lastRecoverEnergyTime;

	public ThreeClearRefreshHpResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearRefreshHpResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		funcId=stream.readInt();
		
		num=stream.readInt();
		
		// The recovery time is the only long field. It is read with readLong after the two ints,
		// in the position where the sender writes it.
		lastRecoverEnergyTime=stream.readLong();
		
		stream.endReadObj(_off1);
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
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lastRecoverEnergyTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRecoverEnergyTime);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		num=0;
		// The long field is reset with 0L and the two ints go to 0.
		lastRecoverEnergyTime=0L;
	}
	
	protected override void execute() {
		hme.threeClear.OnEnergyRefreshResponse(funcId, num, lastRecoverEnergyTime);
	}
	
}
