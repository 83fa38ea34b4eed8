/*
 * Holds one resident's id and mood state as two ints and implements the BaseData serialization,
 * copy, comparison and printing hooks for them; both byte formats put id before currState.
 */
using ShineEngine;

/// <summary>
/// v2_310_命运的馈赠_角色(tid:6408)
/// </summary>
public class PersonalAdventureResidentData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6408;

	/// <summary>
	/// 角色心情状态
	/// </summary>
	public int currState;

	/// <summary>
	/// 角色id
	/// </summary>
	public int id;

	public PersonalAdventureResidentData()
	{
		// Sets the type ID from the constant when the instance is built.
		_dataID=PersonalAdventureResidentData.dataID;
	}

	/// <summary>
	/// 获取数据类名(自动生成)
	/// </summary>
	public override string getDataClassName()
	{
		return "PersonalAdventureResidentData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		// id is read first even though currState is declared first; the writers use the same
		// order.
		id=stream.readInt();
		
		currState=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(currState);
		
		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same two ints in the same order, without the object bracket of the full format.
		id=stream.readInt();
		
		currState=stream.readInt();
		
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(currState);
		
	}

	/// <summary>
	/// 复制到(静态)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PersonalAdventureResidentData))
			return;
		
		PersonalAdventureResidentData mData=(PersonalAdventureResidentData)data;
		
		id=mData.id;
		
		currState=mData.currState;
		
	}

	/// <summary>
	/// 复制到
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PersonalAdventureResidentData))
			return;
		
		PersonalAdventureResidentData mData=(PersonalAdventureResidentData)data;
		
		// With only int fields, this deep copy does the same as toShadowCopy.
		id=mData.id;
		
		currState=mData.currState;
		
	}

	/// <summary>
	/// 是否数据一致(典型相等判定,用于推送数据判定)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Unconditional cast: passing any other type throws InvalidCastException.
		PersonalAdventureResidentData mData=(PersonalAdventureResidentData)data;
		
		if(id!=mData.id)
			return false;
		
		if(currState!=mData.currState)
			return false;
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//id
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		//换行
		writer.writeEnter();
		//currState
		writer.writeTabs();
		writer.sb.Append("currState");
		writer.sb.Append(':');
		writer.sb.Append(currState);
		//换行
		writer.writeEnter();
	}

	/// <summary>
	/// Nothing to allocate, since both fields are ints.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回收自身
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroing returns the record to its freshly constructed state.
		id=0;
		currState=0;
	}
}
