/*
 * Holds one daily task's id and whether it has been collected, and moves these two fields through
 * the BaseData hooks: binary read and write in full and simple forms, shallow and deep copy,
 * equality, text dump and pool reset. Every read and write handles id before hasGet, so the
 * readers depend on the writers keeping that order.
 */
using ShineEngine;

/// <summary>
/// 日更任务完成数据(6195)
/// </summary>
public class DiaryDailyTaskCompleteData:BaseData
{
	/// <summary>
	/// Type number for this data; the constructor stores the same value in _dataID, so the two must
	/// change together.
	/// </summary>
	public const int dataID=6195;

	///<summary>任务id</summary>
	public int id;
	///<summary>任务是否领取</summary>
	public bool hasGet;

	public DiaryDailyTaskCompleteData()
	{
		_dataID=6195;
	}

	public override string getDataClassName()
	{
		return "DiaryDailyTaskCompleteData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form wraps the two fields between startReadObj and endReadObj, pairing with
		// startWriteObj and endWriteObj in toWriteBytesFull; the simple form reads the same fields
		// without that wrapper.
		int startPos=stream.startReadObj();
		id=stream.readInt();
		hasGet=stream.readBoolean();
		stream.endReadObj(startPos);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int startPos=stream.startWriteObj();
		stream.writeInt(id);
		stream.writeBoolean(hasGet);
		stream.endWriteObj(startPos);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		hasGet=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeBoolean(hasGet);
	}

	/// <summary>
	/// 复制数据(潜拷贝)(非强制协议使用)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Both copies only assign the two value fields, so shallow and deep copy behave alike; a
		// source of another type is ignored and leaves this object unchanged.
		if(!(data is DiaryDailyTaskCompleteData))
			return;
		
		DiaryDailyTaskCompleteData mData=(DiaryDailyTaskCompleteData)data;
		
		id=mData.id;
		
		hasGet=mData.hasGet;
		
	}

	/// <summary>
	/// 复制数据(深拷贝)(非强制协议使用)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DiaryDailyTaskCompleteData))
			return;
		
		DiaryDailyTaskCompleteData mData=(DiaryDailyTaskCompleteData)data;
		
		id=mData.id;
		
		hasGet=mData.hasGet;
		
	}

	/// <summary>
	/// 判断数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Compares id and then hasGet, returning false at the first field that differs.
		DiaryDailyTaskCompleteData mData=(DiaryDailyTaskCompleteData)data;
		
		if(id!=mData.id)
			return false;
		
		if(hasGet!=mData.hasGet)
			return false;
		
		return true;
	}

	/// <summary>
	/// 构造data字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("hasGet");
		writer.sb.Append(':');
		writer.sb.Append(hasGet);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回归到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets to the zero values a new instance has, so a pooled object looks the same as a
		// freshly built one.
		id=0;
		
		hasGet=false;
		
	}
}
