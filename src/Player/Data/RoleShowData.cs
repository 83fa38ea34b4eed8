using ShineEngine;

/// <summary>
/// 角色外显数据
/// The type number is shared with its hotfix subclass, whose maker registers under it, so creating by dataID gives the subclass.
/// </summary>
public class RoleShowData:BaseData
{
	/// <summary>
	/// 角色ID
	/// </summary>
	public long playerID;

	/// <summary>
	/// 名字
	/// </summary>
	public string name;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6131;

	public RoleShowData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RoleShowData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		playerID=stream.readLong();
		name=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeLong(playerID);
		stream.writeUTF(name);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		playerID=stream.readLong();
		name=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(playerID);
		stream.writeUTF(name);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is RoleShowData))
			return;

		RoleShowData mData=(RoleShowData)data;

		playerID=mData.playerID;
		name=mData.name;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is RoleShowData))
			return;

		RoleShowData mData=(RoleShowData)data;

		playerID=mData.playerID;
		name=mData.name;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		RoleShowData mData=(RoleShowData)data;

		if(playerID!=mData.playerID)
			return false;
		if(name!=mData.name)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		name="";
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		playerID=0L;
		name=null;
	}

	/// <summary>
	/// 变更属性数据
	/// </summary>
	public virtual void onChange(RoleShowChangeData data)
	{

	}
}
