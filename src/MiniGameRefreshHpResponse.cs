/*
 * Decodes an energy-refresh reply from funcId, num and lastRecoverEnergyTime, read in that order,
 * and passes all three to hme.miniGame.OnEnergyRefreshResponse when execute runs. The constructor
 * sets the fixed dataID. toWriteDataString adds one name:value line per field after the base text.
 * toRelease sets every field back to zero before the instance returns to the pool.
 */
using ShineEngine;

/// <summary>
/// 刷新返回(38)
/// </summary>
public class MiniGameRefreshHpResponse:HGameResponse
{
	public const int dataID=15651;//写死 m
	
	/// <summary>
	/// FUNC_ID_MIN_GAME_RESULT(33，结算返回;34，燃料返回;35，内部不需要使用)
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 重置次数
	/// </summary>
	public int num;
	
	/// <summary>
	/// 上次CD时间
	/// </summary>
	public long lastRecoverEnergyTime;
	
	public MiniGameRefreshHpResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MiniGameRefreshHpResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		funcId=stream.readInt();
		
		num=stream.readInt();
		
		// This field is read with readLong to match its long type, after the two readInt calls;
		// reading it any other way would put the stream out of step with the sender.
		lastRecoverEnergyTime=stream.readLong();
		
		stream.endReadObj(_);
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
		lastRecoverEnergyTime=0L;
	}
	
	protected override void execute()
	{
		hme.miniGame.OnEnergyRefreshResponse(this.funcId,this.num,this.lastRecoverEnergyTime);
	}
}
