/*
 * Decodes the result of starting a blackjack round as a single win flag and, on execution, passes
 * it to OnStartGame on the blackJack handler. Release resets the flag to false so a reused
 * instance does not report a stale win.
 */
using ShineEngine;

public class ReStartJackBlackResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15477;
	
	/// <summary>
	/// 是否赢
	/// </summary>
	public bool isWin;
	
	public ReStartJackBlackResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReStartJackBlackResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		// One boolean is the entire payload inside the object markers.
		isWin=stream.readBoolean();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("isWin");
		writer.sb.Append(':');
		// StringBuilder renders the bool as True or False, so a win dumps as isWin:True.
		writer.sb.Append(isWin);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.isWin=false;
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.blackJack.OnStartGame(isWin);
	}
}
