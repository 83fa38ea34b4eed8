/*
 * Extends TaskData with one extra int, args1, and chains every BaseData hook to the TaskData
 * version before it handles that field. In both binary formats the base fields come first and
 * args1 follows them, so readers and writers must keep that order.
 */
using ShineEngine;

/// <summary>
/// 任务数据(游戏层)
/// </summary>
public class GTaskData:TaskData
{
	/// <summary>
	/// 附加结果(关卡任务回放的次要计数)
	/// </summary>
	public int args1;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2070;

	public GTaskData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "GTaskData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// In the full format args1 gets its own startReadObj bracket after the base's data. This
		// matches the separate startWriteObj bracket in toWriteBytesFull.
		int _off=stream.startReadObj();

		args1=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(args1);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// In the simple format args1 follows the base fields directly, with no bracket.
		args1=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(args1);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// The base copy runs even when data is not a GTaskData; only args1 is skipped then.
		base.toShadowCopy(data);

		if(!(data is GTaskData))
			return;

		GTaskData mData=(GTaskData)data;

		args1=mData.args1;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is GTaskData))
			return;

		GTaskData mData=(GTaskData)data;

		args1=mData.args1;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The base comparison runs first. The cast that follows assumes data is a GTaskData.
		if(!base.toDataEquals(data))
			return false;

		GTaskData mData=(GTaskData)data;

		if(args1!=mData.args1)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("args1");
		writer.sb.Append(':');
		writer.sb.Append(args1);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// args1 is reset to 0 after the base fields are released.
		args1=0;
	}
}
