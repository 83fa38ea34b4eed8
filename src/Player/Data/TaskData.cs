using ShineEngine;

/// <summary>
/// 任务数据
/// </summary>
public class TaskData:BaseData
{
	/// <summary>
	/// 任务ID
	/// </summary>
	public int id;

	/// <summary>
	/// 当前进度
	/// </summary>
	public int num;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2051;

	public TaskData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "TaskData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		id=stream.readInt();
		num=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		stream.writeInt(id);
		stream.writeInt(num);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		num=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeInt(num);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is TaskData))
			return;

		TaskData mData=(TaskData)data;

		id=mData.id;
		num=mData.num;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is TaskData))
			return;

		TaskData mData=(TaskData)data;

		id=mData.id;
		num=mData.num;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		TaskData mData=(TaskData)data;

		if(id!=mData.id)
			return false;
		if(num!=mData.num)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		num=0;
	}

	/// <summary>
	/// 配置(运行时)
	/// </summary>
	public TaskConfig config;

	/// <summary>
	/// 归属功能ID(运行时)
	/// </summary>
	public int funcID=-1;

	/// <summary>
	/// 归属主ID(运行时)
	/// </summary>
	public int mainID=-1;

	/// <summary>
	/// 实例ID(运行时)
	/// </summary>
	public int instanceID=-1;

	/// <summary>
	/// 重新读取配置
	/// </summary>
	public void reloadConfig()
	{
		config=TaskConfig.get(id);
	}

	/// <summary>
	/// 是否已完成
	/// </summary>
	public bool isComplete()
	{
		return config!=null && num>=config.needNum;
	}
}
