/*
 * Adds two ints, id and funcId, to the record defined by ClientOfflineWorkData, and extends each
 * of the base's serialization, copy, compare, print and reset hooks by calling the base version
 * first and then handling these two fields. In every stream form id is written and read before
 * funcId, the reverse of their declaration order, and the two sides must keep that order to stay
 * compatible.
 */
using ShineEngine;

/** 发奖 */
public class GolfRewardCWData:ClientOfflineWorkData
{
	/** 数据ID */
	public const int dataID=6114;

	/** 功能ID */
	public int funcId;
	/** ID */
	public int id;

	public GolfRewardCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "GolfRewardCWData";
	}

	/** 读取字节流(完整) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base fields come first in the stream, and this class's two ints follow inside their
		// own startReadObj/endReadObj bracket.
		base.toReadBytesFull(stream);
		
		int __lenPos=stream.startReadObj();
		
		id=stream.readInt();
		
		funcId=stream.readInt();
		
		stream.endReadObj(__lenPos);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int __lenPos=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(funcId);
		
		stream.endWriteObj(__lenPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no bracket: the two ints follow the base's simple fields directly.
		base.toReadBytesSimple(stream);
		
		id=stream.readInt();
		
		funcId=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(id);
		
		stream.writeInt(funcId);
	}

	/** 复制(潜拷贝)(浅拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		// The base part is copied even when data is not a GolfRewardCWData; in that case the two
		// ints stay unchanged.
		base.toShadowCopy(data);
		
		if(!(data is GolfRewardCWData))
			return;
		
		GolfRewardCWData mData=(GolfRewardCWData)data;
		
		id=mData.id;
		
		funcId=mData.funcId;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is GolfRewardCWData))
			return;
		
		GolfRewardCWData mData=(GolfRewardCWData)data;
		
		id=mData.id;
		
		funcId=mData.funcId;
	}

	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// Base fields must match before id and funcId are compared; the cast below assumes data is
		// a GolfRewardCWData.
		if(!base.toDataEquals(data))
			return false;
		
		GolfRewardCWData mData=(GolfRewardCWData)data;
		
		if(id!=mData.id)
			return false;
		
		if(funcId!=mData.funcId)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("id");writer.sb.Append(':');writer.sb.Append(id);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		id=0;
		funcId=0;
	}
	
	/// <summary>
	/// No reference fields are declared here, so default initialisation is left to the base.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
	}
}
