/*
 * Holds one board cell: its position, type codes, an optional item reward and some integer
 * parameters, and carries it through the engine's BaseData lifecycle. Both byte formats write x,
 * y, funcType, modelType, value, a presence flag with the reward, then rewardId and modelValue, so
 * every reader and writer must keep that order in step. Copying, equality, text output and pool
 * release each walk the same eight fields. The reward is the only member held by reference.
 */
using ShineEngine;

/// <summary>
/// 百万富翁的格子数据
/// </summary>
public class MillionaireCubeData:BaseData
{
	public const int dataID=6118;
	
	/// <summary>
	/// 位置x
	/// </summary>
	public int x;
	/// <summary>
	/// 位置y
	/// </summary>
	public int y;
	/// <summary>
	/// 功能类型
	/// </summary>
	public int funcType;
	/// <summary>
	/// 模型类型
	/// </summary>
	public int modelType;
	/// <summary>
	/// 物品奖励
	/// </summary>
	public ItemData reward;
	/// <summary>
	/// 代金卷/金币奖励
	/// </summary>
	public int rewardId;
	/// <summary>
	/// 模型类型参数
	/// </summary>
	public int modelValue;
	
	/// <summary>
	/// Undocumented integer. In every stream it sits between modelType and the reward flag, not
	/// where it is declared.
	/// </summary>
	public int value;
	
	/// <summary>
	/// Stamps each instance with dataID through the inherited _dataID field.
	/// </summary>
	public MillionaireCubeData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "MillionaireCubeData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here goes back to endReadObj once all fields are read. The full form
		// brackets its fields this way while the simple form reads them bare, so bytes must be
		// read by the same form that wrote them.
		int _off1=stream.startReadObj();

		x=stream.readInt();

		y=stream.readInt();

		funcType=stream.readInt();

		modelType=stream.readInt();

		value=stream.readInt();

		// A boolean comes before the reward. False leaves reward null and no object bytes follow;
		// true means a full object is read next.
		if(stream.readBoolean())
		{
			BaseData re_data2=stream.readDataFullNotNull();
			if(re_data2!=null)
			{
				// An ItemData instance is used as it is. Any other BaseData gets a new ItemData
				// shallow-copied from it, and throwTypeReadError is called first when the read
				// type is not assignable from ItemData.
				if(re_data2 is ItemData)
				{
					this.reward=(ItemData)re_data2;
				}
				else
				{
					this.reward=new ItemData();
					if(!re_data2.GetType().IsAssignableFrom(typeof(ItemData)))
					{
						stream.throwTypeReadError(typeof(ItemData),re_data2.GetType());
					}

					this.reward.shadowCopy(re_data2);
				}
			}
			else
			{
				this.reward=null;
			}
		}
		else
		{
			this.reward=null;
		}

		rewardId=stream.readInt();

		modelValue=stream.readInt();

		stream.endReadObj(_off1);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Mirrors toReadBytesFull field for field, so any change to the order or to the fields
		// here needs the same change there.
		int _off1=stream.startWriteObj();

		stream.writeInt(x);

		stream.writeInt(y);

		stream.writeInt(funcType);

		stream.writeInt(modelType);

		stream.writeInt(value);

		// A null reward becomes a single false flag, which the readers turn back into null.
		if(reward!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(reward);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeInt(rewardId);

		stream.writeInt(modelValue);

		stream.endWriteObj(_off1);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		x=stream.readInt();

		y=stream.readInt();

		funcType=stream.readInt();

		modelType=stream.readInt();

		value=stream.readInt();

		if(stream.readBoolean())
		{
			// The simple form casts the object it reads straight to ItemData.
			this.reward=(ItemData)stream.readDataSimpleNotNull();
		}
		else
		{
			this.reward=null;
		}

		rewardId=stream.readInt();

		modelValue=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(x);

		stream.writeInt(y);

		stream.writeInt(funcType);

		stream.writeInt(modelType);

		stream.writeInt(value);

		if(reward!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(reward);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeInt(rewardId);

		stream.writeInt(modelValue);
	}

	/** 复制数据(引用复制) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is ignored and leaves this object unchanged.
		if(!(data is MillionaireCubeData))
			return;

		MillionaireCubeData mData=(MillionaireCubeData)data;

		this.x=mData.x;

		this.y=mData.y;

		this.funcType=mData.funcType;

		this.modelType=mData.modelType;

		this.value=mData.value;

		// Only the reference is copied, so both objects share one ItemData and a change to it
		// shows through both.
		this.reward=mData.reward;

		this.rewardId=mData.rewardId;

		this.modelValue=mData.modelValue;
	}

	/** 复制数据(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is MillionaireCubeData))
			return;

		MillionaireCubeData mData=(MillionaireCubeData)data;

		this.x=mData.x;

		this.y=mData.y;

		this.funcType=mData.funcType;

		this.modelType=mData.modelType;

		this.value=mData.value;

		if(mData.reward!=null)
		{
			// The deep copy clones the reward, so the two objects no longer share it; all other
			// fields are plain values.
			this.reward=(ItemData)mData.reward.clone();
		}
		else
		{
			this.reward=null;
		}

		this.rewardId=mData.rewardId;

		this.modelValue=mData.modelValue;
	}

	/** 数据是否相同 */
	protected override bool toDataEquals(BaseData data)
	{
		MillionaireCubeData mData=(MillionaireCubeData)data;

		if(x!=mData.x)
			return false;

		if(y!=mData.y)
			return false;

		if(funcType!=mData.funcType)
			return false;

		if(modelType!=mData.modelType)
			return false;

		if(value!=mData.value)
			return false;

		// Two null rewards count as equal, and a null on only one side gives false. Otherwise
		// ItemData.dataEquals decides.
		if(mData.reward!=null)
		{
			if(this.reward==null)
				return false;
			if(!this.reward.dataEquals(mData.reward))
				return false;
		}
		else if(this.reward!=null)
		{
			return false;
		}

		if(rewardId!=mData.rewardId)
			return false;

		if(modelValue!=mData.modelValue)
			return false;

		return true;
	}

	/** 写入字符串形式 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes one indented "name:value" line, e.g. x=3 gives "x:3". The reward is
		// nested through its own writeDataString or printed as "ItemData=null".
		writer.writeTabs();
		writer.sb.Append("x");
		writer.sb.Append(':');
		writer.sb.Append(x);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("y");
		writer.sb.Append(':');
		writer.sb.Append(y);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("funcType");
		writer.sb.Append(':');
		writer.sb.Append(funcType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("modelType");
		writer.sb.Append(':');
		writer.sb.Append(modelType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("reward");
		writer.sb.Append(':');
		if(reward!=null)
		{
			reward.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ItemData=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("modelValue");
		writer.sb.Append(':');
		writer.sb.Append(modelValue);
		writer.writeEnter();
	}

	/// <summary>
	/// Creates nothing, because reward may be null; a new cell starts with every integer at zero
	/// and no reward.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// Resets every field to its default so the object can be reused from the pool. The reward is
	/// only dropped by setting it to null.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		x=0;

		y=0;

		funcType=0;

		modelType=0;

		value=0;

		reward=null;

		rewardId=0;

		modelValue=0;
	}
}
