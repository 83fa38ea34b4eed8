/*
 * Holds a three-field ad info record (an int id and two strings) and implements the BaseData
 * serialization, copy, equality, print and reset hooks for it. Both stream pairs carry id, value
 * and describe in that order. Only the Full pair wraps them in startReadObj/startWriteObj and the
 * matching end call, so each reader must match the writer of its own kind.
 */
using ShineEngine;

/// <summary>
/// 广告信息(auto gen by tools)
/// </summary>
public class AdInfoData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6206;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 值
	/// </summary>
	public string value;

	/// <summary>
	/// 描述
	/// </summary>
	public string describe;

	public AdInfoData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AdInfoData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The pos must reach endReadObj unchanged, and the field order must match
		// toWriteBytesFull.
		int pos=stream.startReadObj();

		id=stream.readInt();

		value=stream.readUTF();

		describe=stream.readUTF();

		stream.endReadObj(pos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeUTF(value);

		stream.writeUTF(describe);

		stream.endWriteObj(pos);
	}

	/// <summary>
	/// The same order as the Full read, without the bracket.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();

		value=stream.readUTF();

		describe=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);

		stream.writeUTF(value);

		stream.writeUTF(describe);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AdInfoData))
		return;
		
		AdInfoData mData=(AdInfoData)data;
		
		id=mData.id;
		value=mData.value;
		describe=mData.describe;
	}

	/// <summary>
	/// With no array fields, this does the same assignments as toShadowCopy, and the shared strings
	/// are immutable.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AdInfoData))
		return;

		AdInfoData mData=(AdInfoData)data;

		id=mData.id;
		value=mData.value;
		describe=mData.describe;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Passing any other BaseData type throws InvalidCastException here. The strings compare by
		// content.
		AdInfoData mData=(AdInfoData)data;

		if(id!=mData.id)
			return false;

		if(value!=mData.value)
			return false;

		if(describe!=mData.describe)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("describe");
		writer.sb.Append(':');
		writer.sb.Append(describe);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// Strings become "" rather than the null a new instance starts with.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		value="";
		describe="";
	}
}
