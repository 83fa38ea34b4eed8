/*
 * Holds the main guide step value set through client offline work data. It reads and writes itself
 * in a full layout, where value sits inside an object block after the base fields, and in a simple
 * layout, where value follows the base simple data directly. Copying takes value only from another
 * instance of this type, equality compares value after the base check, and release resets value to
 * 0.
 */
using ShineEngine;

/// <summary>
/// 设置主线新手步骤(GMCW)
/// </summary>
public class SetMainGuideStepCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6147;

	/** 值 */
	public int value;

	public SetMainGuideStepCWData()
	{
		_dataID=6147;
	}

	public override string getDataClassName()
	{
		return "SetMainGuideStepCWData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Reading opens and closes this layer's block around value, mirroring toWriteBytesFull; if
		// one side dropped the pair, the two would disagree about where value lies.
		int _off1=stream.startReadObj();

		value=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		stream.writeInt(value);

		stream.endWriteObj(_off1);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// In the simple layout, value is read directly after the base simple data, with no block.
		value=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(value);
	}

	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// For data of another type, only the base fields are copied and value stays unchanged.
		if(!(data is SetMainGuideStepCWData))
			return;

		SetMainGuideStepCWData mData=(SetMainGuideStepCWData)data;

		value=mData.value;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SetMainGuideStepCWData))
			return;

		SetMainGuideStepCWData mData=(SetMainGuideStepCWData)data;

		value=mData.value;
	}

	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// The cast assumes data is this type once base.toDataEquals has returned true.
		SetMainGuideStepCWData mData=(SetMainGuideStepCWData)data;

		if(value!=mData.value)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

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

		// Resetting to 0 keeps a released instance from carrying an old step.
		value=0;
	}
}
