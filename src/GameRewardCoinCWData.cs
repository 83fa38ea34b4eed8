/*
 * Carries a coin amount and its source reason as client offline work data. Every serialize, copy,
 * equality, print, default and release method first delegates to ClientOfflineWorkData and then
 * handles coin followed by fromReason. The base fields therefore always come first, and readers
 * and writers must keep that order.
 */
using ShineEngine;


/// <summary>
/// 领取金币(CW数据)
/// </summary>
public class GameRewardCoinCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 金币
	/// </summary>
	public int coin;
	
	/// <summary>
	/// 货币来源
	/// </summary>
	public string fromReason;
	/// <summary>
	/// Type identifier assigned to _dataID in the constructor.
	/// </summary>
	public const int dataID=6148;
	
	public GameRewardCoinCWData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(只用于输出数据库结构)
	/// </summary>
	public override string getDataClassName()
	{
		return "GameRewardCoinCWData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The base's fields are read before this nested object, matching the order of
		// toWriteBytesFull.
		int star=stream.startReadObj();
		
		coin=stream.readInt();
		
		fromReason=stream.readUTF();
		
		stream.endReadObj(star);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// This type's fields are written as a separate bracketed object after the base data, using
		// the position returned by startWriteObj.
		int pos=stream.startWriteObj();
		
		stream.writeInt(coin);
		
		stream.writeUTF(fromReason);
		
		stream.endWriteObj(pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)(服务器间通信)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no object bracketing, and its order (coin, then fromReason) must
		// match toWriteBytesSimple.
		base.toReadBytesSimple(stream);
		
		coin=stream.readInt();
		
		fromReason=stream.readUTF();
	}
	
	/// <summary>
	/// 写入字节流(简版)(服务器间通信)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(coin);
		
		stream.writeUTF(fromReason);
	}
	
	/// <summary>
	/// 复制(潜拷贝)(深拷贝某些东西)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is GameRewardCoinCWData))
			return;
		
		GameRewardCoinCWData mData=(GameRewardCoinCWData)data;
		
		coin=mData.coin;
		
		// Strings are immutable in C#, so sharing the reference serves as a deep copy; toCopy does
		// the same.
		fromReason=mData.fromReason;
		
	}

	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is GameRewardCoinCWData))
			return;
		
		GameRewardCoinCWData mData=(GameRewardCoinCWData)data;
		
		coin=mData.coin;
		
		fromReason=mData.fromReason;

	}
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast is unchecked, so another type throws InvalidCastException once
		// base.toDataEquals has passed.
		GameRewardCoinCWData mData=(GameRewardCoinCWData)data;
		
		if(this.coin != mData.coin)
			return false;
		
		// The string != operator compares contents rather than references and treats two nulls as
		// equal.
		if(this.fromReason != mData.fromReason)
		return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("coin");
		writer.sb.Append(':');
		writer.sb.Append(coin);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("fromReason");
		writer.sb.Append(':');
		writer.sb.Append(fromReason);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 构造默认属性(因为protected，所以要自己提供一个可public调用的)
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

	}

	/// <summary>
	/// 注销(回池前)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		coin=0;
		
		// coin returns to 0 and fromReason to an empty string before the instance goes back to the
		// pool.
		fromReason="";
	}
}
