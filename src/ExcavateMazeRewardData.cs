/*
 * Holds one reward entry as five plain value fields and implements the BaseData hooks for them:
 * stream reading and writing in full and simple form, shallow and deep copy, equality, text output
 * and pool reset. Every stream method handles the fields in one fixed order (id, type, rewardType,
 * isOpen, index), which differs from the declaration order, so reading and writing stay matched
 * only while all four methods keep that same sequence. Every field is a value type, so the shallow
 * and deep copy end in the same state.
 */
using ShineEngine;

public class ExcavateMazeRewardData:ShineEngine.BaseData
{
	/** id */
	public int id;

	/** 类型(1.砖块 2.道具) */
	public int rewardType;

	/** 道具类型(dropType:1道 2.钥匙 3.天赋) */
	public int type;

	/** 序号 */
	public int index;

	/** 是否开启 */
	public bool isOpen;
	
	/// <summary>
	/// Type identifier for this class; the constructor stores it into the inherited _dataID.
	/// </summary>
	public const int dataID=6417;

	public ExcavateMazeRewardData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName(){return "ExcavateMazeRewardData";}

	/** 读取字节流(完整) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form wraps the fields between startReadObj and endReadObj and hands back the
		// offset that startReadObj returned; the simple methods read the same fields with no
		// wrapper, so data is read with the form it was written in.
		int _off_=stream.startReadObj();

		id=stream.readInt();
		type=stream.readInt();
		rewardType=stream.readInt();
		isOpen=stream.readBoolean();
		index=stream.readInt();

		stream.endReadObj(_off_);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();

		// Written in exactly the order toReadBytesFull reads them, with type before rewardType and
		// isOpen before index.
		stream.writeInt(id);
		stream.writeInt(type);
		stream.writeInt(rewardType);
		stream.writeBoolean(isOpen);
		stream.writeInt(index);

		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		type=stream.readInt();
		rewardType=stream.readInt();
		isOpen=stream.readBoolean();
		index=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeInt(type);
		stream.writeInt(rewardType);
		stream.writeBoolean(isOpen);
		stream.writeInt(index);
	}

	/** 复制(潜拷贝)(参数不可为空) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this object unchanged rather than throwing.
		if(!(data is ExcavateMazeRewardData))
			return;
		
		ExcavateMazeRewardData mData=(ExcavateMazeRewardData)data;
		
		id=mData.id;
		type=mData.type;
		rewardType=mData.rewardType;
		isOpen=mData.isOpen;
		index=mData.index;
	}

	/** 复制(深拷贝)(参数不可为空) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is ExcavateMazeRewardData))
			return;
		
		ExcavateMazeRewardData mData=(ExcavateMazeRewardData)data;
		
		id=mData.id;
		type=mData.type;
		rewardType=mData.rewardType;
		isOpen=mData.isOpen;
		index=mData.index;
	}

	/** 该类型数据与自身类型数据做比较，返回是否相等(参数不可为空，类型需要一致) */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so the caller must pass this same type; fields are compared one
		// at a time and the first difference returns false.
		ExcavateMazeRewardData mData=(ExcavateMazeRewardData)data;
		
		if(this.id!=mData.id)
		{
			return false;
		}
		
		if(this.type!=mData.type)
		{
			return false;
		}
		
		if(this.rewardType!=mData.rewardType)
		{
			return false;
		}
		
		if(this.isOpen!=mData.isOpen)
		{
			return false;
		}
		
		if(this.index!=mData.index)
		{
			return false;
		}
		
		return true;
	}

	/** 转文本输出 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardType");
		writer.sb.Append(':');
		writer.sb.Append(rewardType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/** 构造函数默认值 */
	public override void initDefault()
	{

	}
	
	/** 池化回收 */
	protected override void toRelease(DataPool pool)
	{
		// Every field goes back to its type default so a pooled instance carries no values into
		// its next use.
		id=0;
		type=0;
		rewardType=0;
		isOpen=false;
		index=0;
	}
}
