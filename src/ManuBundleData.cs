/*
 * Holds seven scalar fields of one bundle record and implements the BaseData hooks for them:
 * binary read and write in full and simple forms, copying, equality, a text dump and reset. Every
 * hook walks the fields in the same order, id first and goodID last. Each read must match its
 * write in that order, or values land in the wrong fields.
 */
using ShineEngine;

/// <summary>
/// 新手礼包
/// </summary>
public class ManuBundleData:BaseData
{
	public int goodID;

	public long startTime;

	public float discAndroid;

	public float discIos;

	public int countDown;

	public int rewardID;

	public int id;


	/// <summary>
	/// Copied into the inherited _dataID by the constructor.
	/// </summary>
	public const int dataID=6135;

	public ManuBundleData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ManuBundleData";
	}

	/// <summary>
	/// Reads inside a startReadObj/endReadObj pair and hands the offset from the first call back to
	/// the second, so it pairs only with toWriteBytesFull.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1_=stream.startReadObj();

		id=stream.readInt();
		
		rewardID=stream.readInt();
		
		countDown=stream.readInt();
		
		discIos=stream.readFloat();
		
		discAndroid=stream.readFloat();
		
		startTime=stream.readLong();
		
		goodID=stream.readInt();
		
		stream.endReadObj(_off1_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();

		stream.writeInt(id);
		
		stream.writeInt(rewardID);
		
		stream.writeInt(countDown);
		
		stream.writeFloat(discIos);
		
		stream.writeFloat(discAndroid);
		
		stream.writeLong(startTime);
		
		stream.writeInt(goodID);
		
		stream.endWriteObj(_off1_);
	}

	/// <summary>
	/// Has no object bracket, so it pairs only with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		rewardID=stream.readInt();
		
		countDown=stream.readInt();
		
		discIos=stream.readFloat();
		
		discAndroid=stream.readFloat();
		
		startTime=stream.readLong();
		
		goodID=stream.readInt();
		
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(rewardID);
		
		stream.writeInt(countDown);
		
		stream.writeFloat(discIos);
		
		stream.writeFloat(discAndroid);
		
		stream.writeLong(startTime);
		
		stream.writeInt(goodID);
		
	}

	/// <summary>
	/// All fields are value types, so this and toCopy give the same result. A source of another
	/// type leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ManuBundleData))
			return;

		ManuBundleData mData=(ManuBundleData)data;

		id=mData.id;

		rewardID=mData.rewardID;

		countDown=mData.countDown;

		discIos=mData.discIos;

		discAndroid=mData.discAndroid;

		startTime=mData.startTime;

		goodID=mData.goodID;

	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is ManuBundleData))
			return;

		ManuBundleData mData=(ManuBundleData)data;

		id=mData.id;

		rewardID=mData.rewardID;

		countDown=mData.countDown;

		discIos=mData.discIos;

		discAndroid=mData.discAndroid;

		startTime=mData.startTime;

		goodID=mData.goodID;

	}

	/// <summary>
	/// Casts without a type check, so data must be a ManuBundleData. Both discounts are compared
	/// with exact float equality, so 0.5 matches 0.5 but not a value that differs only in a low
	/// bit.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ManuBundleData mData=(ManuBundleData)data;

		if(id!=mData.id)
			return false;

		if(rewardID!=mData.rewardID)
			return false;

		if(countDown!=mData.countDown)
			return false;

		if(discIos!=mData.discIos)
			return false;

		if(discAndroid!=mData.discAndroid)
			return false;

		if(startTime!=mData.startTime)
			return false;

		if(goodID!=mData.goodID)
			return false;

		return true;
	}

	/// <summary>
	/// Writes one "name:value" line per field, each indented by writeTabs and closed by writeEnter;
	/// id 3 gives "id:3".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardID");
		writer.sb.Append(':');
		writer.sb.Append(rewardID);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("countDown");
		writer.sb.Append(':');
		writer.sb.Append(countDown);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("discIos");
		writer.sb.Append(':');
		writer.sb.Append(discIos);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("discAndroid");
		writer.sb.Append(':');
		writer.sb.Append(discAndroid);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("goodID");
		writer.sb.Append(':');
		writer.sb.Append(goodID);
		
		writer.writeEnter();
		
	}

	public override void initDefault()
	{
		
	}

	/// <summary>
	/// Sets every field back to zero; initDefault adds nothing of its own here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=default(int);

		rewardID=default(int);

		countDown=default(int);

		discIos=default(float);

		discAndroid=default(float);

		startTime=default(long);

		goodID=default(int);

	}
}
