/*
 * Request that carries one string, the wanted new role name, to the game server. create fills the
 * name, and both the full and simple writers send it, with null sent as an empty string. release
 * resets the name to empty, so a pooled instance does not carry an old name.
 */
using ShineEngine;

/// <summary>
/// 申请改名(花费改名, 结果为ChangeRoleNameByCostResponse; 数据ID代码里看不到, 取框架请求之后未用的1106)
/// </summary>
public class ApplyChangeRoleNameRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1106;
	
	/** 新名字 */
	public string name;
	
	public ApplyChangeRoleNameRequest()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ApplyChangeRoleNameRequest";
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// startWriteObj and endWriteObj frame the field with its length, so a reader can skip the
		// object by that length.
		int _pos=stream.startWriteObj();
		stream.writeUTF(name ?? "");
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeUTF(name ?? "");
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		name="";
	}
	
	/// <summary>
	/// 构造: 改成name
	/// </summary>
	public static ApplyChangeRoleNameRequest create(string name)
	{
		ApplyChangeRoleNameRequest re=new ApplyChangeRoleNameRequest();
		re.name=name;
		return re;
	}
}
