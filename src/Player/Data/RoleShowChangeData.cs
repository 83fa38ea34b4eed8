/*
 * Carries one change to a role's display data as a type code, an integer argument and a text
 * argument, and is the argument type of RoleShowData.onChange. It derives straight from BaseData,
 * so no method calls a base step. The three fields are written and read in the order type, arg0,
 * arg1 in both the full and the simple format.
 */
using ShineEngine;

/// <summary>
/// 角色外显变更数据
/// </summary>
public class RoleShowChangeData:BaseData
{
	/// <summary>
	/// 变更类型
	/// </summary>
	public int type;

	/// <summary>
	/// 整数参数
	/// </summary>
	public int arg0;

	/// <summary>
	/// 字符串参数
	/// </summary>
	public string arg1;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2057;

	public RoleShowChangeData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RoleShowChangeData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		type=stream.readInt();
		arg0=stream.readInt();
		// readUTF restores the string written by writeUTF at the same position, so the field order
		// here must match toWriteBytesFull.
		arg1=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(type);
		stream.writeInt(arg0);
		stream.writeUTF(arg1);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		type=stream.readInt();
		arg0=stream.readInt();
		arg1=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(type);
		stream.writeInt(arg0);
		stream.writeUTF(arg1);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is RoleShowChangeData))
			return;

		RoleShowChangeData mData=(RoleShowChangeData)data;

		type=mData.type;
		arg0=mData.arg0;
		// Strings are immutable in C#, so sharing the reference here gives the same result as the
		// deep copy below.
		arg1=mData.arg1;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is RoleShowChangeData))
			return;

		RoleShowChangeData mData=(RoleShowChangeData)data;

		type=mData.type;
		arg0=mData.arg0;
		arg1=mData.arg1;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		RoleShowChangeData mData=(RoleShowChangeData)data;

		if(type!=mData.type)
			return false;
		if(arg0!=mData.arg0)
			return false;
		// The string operator compares contents, so equal texts held in different instances count
		// as equal, and two nulls also match.
		if(arg1!=mData.arg1)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("arg0");
		writer.sb.Append(':');
		writer.sb.Append(arg0);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("arg1");
		writer.sb.Append(':');
		writer.sb.Append(arg1);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Only arg1 gets a start value, the empty string rather than null; type and arg0 stay at
		// 0.
		arg1="";
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		type=0;
		arg0=0;
		arg1=null;
	}
}
