/*
 * Adds a single signature string to the data inherited from ClientOfflineWorkData. Each hook calls
 * the base version first, so the inherited fields come before signature in the byte stream, in
 * copies, in equality and in the text dump.
 */
using ShineEngine;

/// <summary>
/// 修改个性签名
/// </summary>
public class ModifySignatureCWData:ClientOfflineWorkData
{
	/// <summary>
	/// Starts as an empty string and toRelease sets it back to one, so it is not null after
	/// construction or release.
	/// </summary>
	public string signature="";


	public const int dataID=6360;

	public ModifySignatureCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ModifySignatureCWData";
	}

	/// <summary>
	/// The string gets its own startReadObj/endReadObj pair, separate from whatever the base read
	/// has already consumed.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1_=stream.startReadObj();

		signature=stream.readUTF();
		
		stream.endReadObj(_off1_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1_=stream.startWriteObj();

		stream.writeUTF(signature);
		
		stream.endWriteObj(_off1_);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		signature=stream.readUTF();
		
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(signature);
		
	}

	/// <summary>
	/// The base copy runs before the type check, so a source of another type still has its
	/// inherited fields copied; only signature is skipped.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ModifySignatureCWData))
			return;

		ModifySignatureCWData mData=(ModifySignatureCWData)data;

		signature=mData.signature;

	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ModifySignatureCWData))
			return;

		ModifySignatureCWData mData=(ModifySignatureCWData)data;

		signature=mData.signature;

	}

	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ModifySignatureCWData mData=(ModifySignatureCWData)data;

		if(signature!=mData.signature)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("signature");
		writer.sb.Append(':');
		writer.sb.Append(signature);
		
		writer.writeEnter();
		
	}

	public override void initDefault()
	{
		base.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		signature="";

	}
}
