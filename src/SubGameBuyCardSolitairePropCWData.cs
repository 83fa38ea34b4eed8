/*
 * Carries one shop id on top of the fields of ClientOfflineWorkData, and every operation runs the
 * base version first and then handles shopId. In both stream formats the base fields therefore
 * come before shopId. In the full format, shopId sits in its own object frame written after
 * whatever the base produced.
 */
using ShineEngine;

public class SubGameBuyCardSolitairePropCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6424;

	/// <summary>
	/// 商店Id
	/// </summary>
	public int shopId;

	/** 构造函数 */
	public SubGameBuyCardSolitairePropCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameBuyCardSolitairePropCWData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// This frame covers only shopId. The base's bytes have already been consumed by
		// base.toReadBytesFull.
		int len=stream.startReadObj();

		shopId=stream.readInt();

		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();

		stream.writeInt(shopId);

		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		shopId=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(shopId);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		// The base copy runs before the type check, so an argument of another type still has its
		// base fields copied while shopId stays unchanged.
		base.toShadowCopy(data);

		if(!(data is SubGameBuyCardSolitairePropCWData))
			return;
		
		SubGameBuyCardSolitairePropCWData mdata=(SubGameBuyCardSolitairePropCWData)data;

		shopId=mdata.shopId;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SubGameBuyCardSolitairePropCWData))
			return;
		
		SubGameBuyCardSolitairePropCWData mdata=(SubGameBuyCardSolitairePropCWData)data;

		shopId=mdata.shopId;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// A base mismatch returns false before the cast. Past this point the argument must be a
		// SubGameBuyCardSolitairePropCWData, or the cast throws.
		if(!base.toDataEquals(data))
		{
			return false;
		}

		SubGameBuyCardSolitairePropCWData mData=(SubGameBuyCardSolitairePropCWData)data;

		if(shopId!=mData.shopId)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("shopId");writer.sb.Append(':');writer.sb.Append(shopId);writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// After base.toRelease, shopId goes back to 0 for the pooled instance.
		shopId=0;
	}
}
