/*
 * Decodes a message that carries only a function id and, on execution, passes it to
 * RefreshBattlePassProSpecialBoxInfo on the battlePassPro handler. Reading, dumping and release
 * handle that single int, and release resets it to zero.
 */
using ShineEngine;

/// <summary>
/// 刷新战令Pro宝箱信息
/// </summary>
public class RefreshBattlePassProSpecialBoxInfoResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15692;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	
	public RefreshBattlePassProSpecialBoxInfoResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RefreshBattlePassProSpecialBoxInfoResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		// The function id is the only field between the object markers; adding fields requires the
		// sender and this read to change together in the same order.
		functionId=stream.readInt();
		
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
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassPro.RefreshBattlePassProSpecialBoxInfo(functionId);
	}
}
