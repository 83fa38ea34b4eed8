/*
 * Decodes a star count refresh for the new battle pass, a function id and a 64-bit total, and on
 * execution forwards both to OnStarNumResponse on the battlePassNewSeason handler. The base class
 * calls read, dump, execute and release in turn, and release zeroes both fields so a pooled
 * instance does not carry a stale count.
 */
using ShineEngine;

/// <summary>
/// 刷新战令NEW星星数量
/// </summary>
public class RefreshBattlePassNewStarNumResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15677;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 星星数量
	/// </summary>
	public long totalStarNum;
	
	public RefreshBattlePassNewStarNumResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RefreshBattlePassNewStarNumResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		// The total is read with readLong as a 64-bit value, so the sender must write a long here;
		// an int would shift any later data.
		totalStarNum=stream.readLong();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalStarNum");
		writer.sb.Append(':');
		writer.sb.Append(totalStarNum);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.totalStarNum=0L;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassNewSeason.OnStarNumResponse(functionId,totalStarNum);
	}
}
