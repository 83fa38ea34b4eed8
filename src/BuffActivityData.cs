/*
 * Carries one int count for the buff resource recall activity and writes it as a single int in
 * both the framed and unframed byte forms. Copy, shadow copy and equality all reduce to that one
 * value, since there is no reference field to share or rebuild.
 */
using ShineEngine;

/// <summary>
/// baff资源召回活动
/// </summary>
public class BuffActivityData:BaseData
{
	/// <summary>
	/// 领取数量
	/// </summary>
	public int gotNum;

	/// <summary>
	/// Type number the constructor hands to the base class through _dataID.
	/// </summary>
	public const int dataID=6459;
	
	public BuffActivityData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BuffActivityData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _num=stream.startReadObj();

		gotNum=stream.readInt();

		stream.endReadObj(_num);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();

		stream.writeInt(gotNum);

		stream.endWriteObj(_num);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		gotNum=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(gotNum);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BuffActivityData)) return;

		BuffActivityData td=(BuffActivityData)data;

		gotNum=td.gotNum;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is BuffActivityData)) return;

		BuffActivityData td=(BuffActivityData)data;

		gotNum=td.gotNum;
	}

	protected override bool toDataEquals(BaseData data)
	{
		BuffActivityData t=(BuffActivityData)data;

		if(gotNum!=t.gotNum)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("gotNum");
		writer.sb.Append(':');
		writer.sb.Append(gotNum);
		writer.writeEnter();
	}

	/// <summary>
	/// Empty because the only field is an int, which already starts at zero.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// Sets the count back to zero so a released instance carries no old value.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		gotNum=0;
	}
}
