/*
 * Request that sends one activation code string to the game server. create sets the code. The full
 * writer wraps it in an object frame and the simple writer writes it bare; both send null as an
 * empty string. release resets the code to empty, so a pooled instance holds no old code.
 */
using ShineEngine;

/// <summary>
/// 使用激活码(服务器以信息码201..206回复结果,成功时按途径ADDITEM_WAY_ACTIVATION_CODE发奖; 数据ID代码里看不到,
/// 取框架请求之后未用的1108)
/// </summary>
public class UseActivationCodeRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1108;
	
	/** 激活码 */
	public string code;
	
	public UseActivationCodeRequest()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "UseActivationCodeRequest";
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeUTF(code ?? "");
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeUTF(code ?? "");
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("code");
		writer.sb.Append(':');
		// A null code appends nothing here, so the debug text shows an empty value.
		writer.sb.Append(code);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		code="";
	}
	
	/// <summary>
	/// 构造: 使用激活码code
	/// </summary>
	public static UseActivationCodeRequest create(string code)
	{
		UseActivationCodeRequest re=new UseActivationCodeRequest();
		re.code=code;
		return re;
	}
}
