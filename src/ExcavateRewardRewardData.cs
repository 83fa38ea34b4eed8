/*
 * Holds one reward-pool entry as four integer fields and routes them through the base data hooks:
 * binary reads and writes, copying, equality, text output and pooled release. Every binary path
 * uses the order rewardId, type, position, index, so each reader must stay in step with its
 * matching writer. The full format wraps the fields in a start/end object marker pair, while the
 * simple format reads and writes the bare ints.
 */
using ShineEngine;

/// <summary>
/// 挖矿奖励池
/// </summary>
public class ExcavateRewardRewardData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6405;

	/// <summary>
	/// 奖励Id
	/// </summary>
	public int rewardId;
	/// <summary>
	/// 类型
	/// </summary>
	public int type;
	/// <summary>
	/// 排序
	/// </summary>
	public int index;
	/// <summary>
	/// position
	/// </summary>
	public int position;

	public ExcavateRewardRewardData()
	{
		// Stores type ID 6405 in the base field so the base class can tell this data type apart.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ExcavateRewardRewardData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed back to endReadObj, matching the
		// startWriteObj/endWriteObj pair on the write side.
		int _off1_=stream.startReadObj();

		rewardId=stream.readInt();
		
		type=stream.readInt();
		
		// position is read before index, the reverse of declaration order; changing only one side
		// would swap the two values.
		position=stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_off1_);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();

		stream.writeInt(rewardId);
		stream.writeInt(type);
		stream.writeInt(position);
		stream.writeInt(index);
		stream.endWriteObj(_off1_);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		rewardId=stream.readInt();
		
		type=stream.readInt();
		
		position=stream.readInt();
		
		index=stream.readInt();
		
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(rewardId);
		stream.writeInt(type);
		stream.writeInt(position);
		stream.writeInt(index);
	}

	/// <summary>
	/// 复制数据(浅拷,将shadow的值赋值到their上)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this object unchanged instead of failing.
		if(!(data is ExcavateRewardRewardData))
			return;

		ExcavateRewardRewardData mData=(ExcavateRewardRewardData)data;
		
		rewardId=mData.rewardId;
		type=mData.type;
		position=mData.position;
		index=mData.index;
	}

	/// <summary>
	/// 复制数据(复制their的值过来)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ExcavateRewardRewardData))
			return;

		ExcavateRewardRewardData mData=(ExcavateRewardRewardData)data;
		
			
		rewardId=mData.rewardId;
		type=mData.type;
		position=mData.position;
		index=mData.index;
	}

	/// <summary>
	/// 数据是否相同
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Compares the four fields in serialization order and returns false at the first mismatch.
		ExcavateRewardRewardData mData=(ExcavateRewardRewardData)data;
		
		if(rewardId!=mData.rewardId)
			return false;
		
		if(type!=mData.type)
			return false;
		
		if(position!=mData.position)
			return false;
		
		if(index!=mData.index)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes one indented "name:value" line, e.g. "rewardId:5".
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// 回收连接对象(自己的)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes every field so an instance reused from the pool starts with the same values as a
		// new one.
		rewardId=0;
		type=0;
		position=0;
		index=0;
	}

}
