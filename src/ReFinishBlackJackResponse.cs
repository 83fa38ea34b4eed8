/*
 * Decodes a message that carries no fields and, on execution, tells the blackJack handler the game
 * has finished; reading only opens and closes an empty object.
 */
using ShineEngine;

public class ReFinishBlackJackResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15478;
	
	public ReFinishBlackJackResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReFinishBlackJackResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.blackJack.OnFinishGame();
	}
}
