/*
 * Holds a current level and a current node level as two ints and serializes, copies, compares,
 * dumps and resets them. On the stream, currLevel comes before currNodeLevel, the reverse of the
 * field declarations. Every reader, writer, copier and dumper in the file keeps that order.
 */
using ShineEngine;

/// <summary>
/// 子玩法数据
/// </summary>
public class SubGameData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6422;

	/// <summary>
	/// 当前节点等级
	/// </summary>
	public int currNodeLevel;
	/// <summary>
	/// 当前关卡等级
	/// </summary>
	public int currLevel;

	/** 构造函数 */
	public SubGameData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int len=stream.startReadObj();

		// currLevel is read first to match toWriteBytesFull; swapping these two lines would put
		// each stored value into the other field. For example, bytes written with currLevel 5 and
		// currNodeLevel 2 would read back as 2 and 5.
		currLevel=stream.readInt();
		currNodeLevel=stream.readInt();

		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeInt(currLevel);
		stream.writeInt(currNodeLevel);

		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		currLevel=stream.readInt();
		currNodeLevel=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(currLevel);
		stream.writeInt(currNodeLevel);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SubGameData))
			return;
		
		SubGameData mdata=(SubGameData)data;

		// The shallow and deep copies are identical here because both fields are ints.
		currLevel=mdata.currLevel;
		currNodeLevel=mdata.currNodeLevel;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is SubGameData))
			return;
		
		SubGameData mdata=(SubGameData)data;

		currLevel=mdata.currLevel;
		currNodeLevel=mdata.currNodeLevel;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a SubGameData.
		SubGameData mData=(SubGameData)data;

		if(currLevel!=mData.currLevel)
			return false;

		if(currNodeLevel!=mData.currNodeLevel)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("currLevel");writer.sb.Append(':');writer.sb.Append(currLevel);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("currNodeLevel");writer.sb.Append(':');writer.sb.Append(currNodeLevel);writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		// Both levels reset to 0 when the instance goes back to the pool; initDefault has nothing
		// to set.
		currLevel=0;
		currNodeLevel=0;
	}
}
