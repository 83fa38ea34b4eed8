/*
 * Pairs an achievement id with an int progress count. Both fields move through the engine's byte
 * streams, copies, equality checks and text output. Both read forms take id and then num, matching
 * the writes, and the full form is wrapped in the stream's object markers. Since both fields are
 * ints, the shallow and deep copies are the same.
 */
using ShineEngine;

/// <summary>
/// 成就存储数据(进度记录)
/// </summary>
public class AchievementSaveData:BaseData
{
	/// <summary>
	/// 成就ID
	/// </summary>
	public int id;

	/// <summary>
	/// 进度
	/// </summary>
	public int num;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2054;

	public AchievementSaveData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AchievementSaveData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		// The read order must match toWriteBytesFull: id and then num.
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
		// The simple form has no markers, so its order must match toWriteBytesSimple.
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
		if(!(data is AchievementSaveData))
			return;

		AchievementSaveData mData=(AchievementSaveData)data;

		id=mData.id;
		num=mData.num;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AchievementSaveData))
			return;

		AchievementSaveData mData=(AchievementSaveData)data;

		id=mData.id;
		num=mData.num;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so callers must pass an AchievementSaveData.
		AchievementSaveData mData=(AchievementSaveData)data;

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
		// Both fields go back to zero so a pooled instance starts clean.
		id=0;
		num=0;
	}
}
