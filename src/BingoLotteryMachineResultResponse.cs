/*
 * Decodes a server message carrying a function id and a drawn number, and on execution passes both
 * to the lottery-machine-result callback of the bingo handler reached through hme. The base class
 * drives the order of calls: toReadBytesFull fills the fields, toWriteDataString renders them as
 * text, execute dispatches, and toRelease zeroes the fields so the instance can be reused.
 */
using ShineEngine;

public class BingoLotteryMachineResultResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15647;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 号码
	/// </summary>
	public int number;
	
	public BingoLotteryMachineResultResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BingoLotteryMachineResultResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Fields must be read in the sender's order, funcId then number, between startReadObj and
		// the endReadObj call that receives its result.
		int _énum=stream.startReadObj();
		
		funcId=stream.readInt();
		
		number=stream.readInt();
		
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
		writer.sb.Append("number");
		writer.sb.Append(':');
		writer.sb.Append(number);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.number=0;
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.bingo.OnBingoLotteryMachineResult(funcId,number);
	}
}
