/*
 * Extends ClientOfflineWorkData with four fields: a function id, a fire count, a critical flag and
 * a boss id. Every override calls its base version first, so base data comes before these fields
 * in a stream, and the full format opens this class's own object bracket only after the base part.
 * The wire order is funcId, fireNum, critical, bossId, which differs from the declaration order
 * and must stay the same in all four read and write methods.
 */
using ShineEngine;

public class BeatBossCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID = 6309;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 是否爆击
	/// </summary>
	public bool critical;

	/// <summary>
	/// 开炮次数
	/// </summary>
	public int fireNum;

	/// <summary>
	/// 挑战bossId
	/// </summary>
	public int bossId;
	public BeatBossCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BeatBossCWData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The bracket starts only after base.toReadBytesFull returns, mirroring toWriteBytesFull.
		int _startPos=stream.startReadObj();

		
		funcId=stream.readInt();
		
		
		// fireNum is read before critical, following the write order rather than the order the
		// fields are declared in.
		fireNum=stream.readInt();
		
		
		critical=stream.readBoolean();
		
		
		bossId=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _startPos=stream.startWriteObj();

		
		stream.writeInt(funcId);
		
		
		stream.writeInt(fireNum);
		
		
		stream.writeBoolean(critical);
		
		
		stream.writeInt(bossId);
		
		stream.endWriteObj(_startPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		
		funcId=stream.readInt();
		
		
		fireNum=stream.readInt();
		
		
		critical=stream.readBoolean();
		
		
		bossId=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(funcId);
		
		
		stream.writeInt(fireNum);
		
		
		stream.writeBoolean(critical);
		
		
		stream.writeInt(bossId);
	}

	/** 复制(潜拷贝)(会被修改的部分new新的) */
	protected override void toShadowCopy(BaseData data)
	{
		// Base fields are copied even when data is not a BeatBossCWData; the type check guards
		// only this class's four fields.
		base.toShadowCopy(data);
		
		if(!(data is BeatBossCWData))
			return;
		
		BeatBossCWData mData=(BeatBossCWData)data;
		
		funcId=mData.funcId;
		
		fireNum=mData.fireNum;
		
		critical=mData.critical;
		
		bossId=mData.bossId;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is BeatBossCWData))
			return;
		
		BeatBossCWData mData=(BeatBossCWData)data;
		
		funcId=mData.funcId;
		
		fireNum=mData.fireNum;
		
		critical=mData.critical;
		
		bossId=mData.bossId;
	}

	/** 是否数据相等(参考用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Any difference in base data returns false at once; only then are the four fields
		// compared.
		if(!base.toDataEquals(data))
			return false;
		
		BeatBossCWData mData=(BeatBossCWData)data;
		
		if(funcId!=mData.funcId)
			return false;
		
		if(fireNum!=mData.fireNum)
			return false;
		
		if(critical!=mData.critical)
			return false;
		
		if(bossId!=mData.bossId)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("fireNum");
		writer.sb.Append(':');
		writer.sb.Append(fireNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("critical");
		writer.sb.Append(':');
		writer.sb.Append(critical);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("bossId");
		writer.sb.Append(':');
		writer.sb.Append(bossId);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		base.initDefault();

	}

	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		// The base reset runs first, then the four fields return to their defaults.
		base.toRelease(pool);

		funcId=0;
		fireNum=0;
		critical=false;
		bossId=0;
	}
}
