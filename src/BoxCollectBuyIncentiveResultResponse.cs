/*
 * Decodes the server's answer to a box-collect incentive purchase, a function id plus the
 * incentive's end time as a 64-bit value, and on execution forwards both to BuyIncentiveResult on
 * the boxCollect handler. The base class calls the read, dump, execute and release overrides, and
 * release zeroes both fields for reuse.
 */
using ShineEngine;

/// <summary>
/// 宝箱收集-购买增益效果返回
/// </summary>
public class BoxCollectBuyIncentiveResultResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15717;
	
	/// <summary>
	/// 功能Id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 增益截至时间
	/// </summary>
	public long incentiveEndTime;
	
	public BoxCollectBuyIncentiveResultResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BoxCollectBuyIncentiveResultResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		funcId=stream.readInt();
		
		// The end time is read with readLong, so the sender must write a 64-bit value here;
		// reading it as an int would misalign every later field.
		incentiveEndTime=stream.readLong();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("incentiveEndTime");
		writer.sb.Append(':');
		writer.sb.Append(incentiveEndTime);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.incentiveEndTime=0L;
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.boxCollect.BuyIncentiveResult(funcId,incentiveEndTime);
	}
}
