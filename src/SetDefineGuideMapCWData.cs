/*
 * Holds a key/value pair for setting a custom guide map entry, passed as client offline work data.
 * It reads and writes itself in two layouts. The full layout wraps key and value in an object
 * block after the base fields, while the simple layout writes them raw after the base simple data.
 * toShadowCopy and toCopy take both fields from another instance of the same type, toDataEquals
 * compares them after the base check, and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
/// 设置自定义导航对应的(GMCW)
/// </summary>
public class SetDefineGuideMapCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6151;

	/** 键 */
	public int key;
	/** 值 */
	public int value;

	public SetDefineGuideMapCWData()
	{
		_dataID=6151;
	}

	public override string getDataClassName()
	{
		return "SetDefineGuideMapCWData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The read must mirror toWriteBytesFull exactly: open the block, read key, then value,
		// then close it, or later fields would be misread.
		int _off1=stream.startReadObj();

		key=stream.readInt();

		value=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		stream.writeInt(key);

		stream.writeInt(value);

		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// The simple form has no object block, so key and value follow the base simple data directly;
	/// for example, key=3 and value=8 come back as 3 and then 8.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		key=stream.readInt();

		value=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(key);

		stream.writeInt(value);
	}

	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// When data is not this type, only the base part is copied and key and value keep their
		// current values.
		if(!(data is SetDefineGuideMapCWData))
			return;

		SetDefineGuideMapCWData mData=(SetDefineGuideMapCWData)data;

		key=mData.key;
		value=mData.value;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SetDefineGuideMapCWData))
			return;

		SetDefineGuideMapCWData mData=(SetDefineGuideMapCWData)data;

		key=mData.key;
		value=mData.value;
	}

	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// The direct cast requires data to be this type once the base check passes.
		SetDefineGuideMapCWData mData=(SetDefineGuideMapCWData)data;

		if(key!=mData.key)
			return false;

		if(value!=mData.value)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("key");
		writer.sb.Append(':');
		writer.sb.Append(key);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		base.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Both are zeroed, so a reused instance starts from key 0 and value 0.
		key=0;
		value=0;
	}
}
