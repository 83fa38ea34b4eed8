/*
 * Holds a set of subscription fields and serializes, copies, compares, dumps and resets them. The
 * fields are bool flags, long dates and times, the counts cltNum and refreshType, the string
 * originId and goodId. The stream order differs from the declaration order: purchaseDate comes
 * right after expiresDate, and cltTime comes after originId. All four stream methods share that
 * order. Because every field is a value type or a string, the shallow and deep copies do the same
 * thing.
 */
using ShineEngine;

public class SubscribeResultData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6154;

	/// <summary>
	/// 是否过了试用期
	/// </summary>
	public bool isTrialPeriod;
	/// <summary>
	/// 是否退款
	/// </summary>
	public bool isRefund;
	/// <summary>
	/// 产品是否换了档期或者换一个不同的产品
	/// </summary>
	public bool isTransfer;
	/// <summary>
	/// 可领取时间(服务器取过期) 
	/// </summary>
	public long expiresDate;
	/// <summary>
	/// 可领取数量
	/// </summary>
	public int cltNum;
	/// <summary>
	/// 可领取时间
	/// </summary>
	public long cltTime;
	/// <summary>
	/// 自动续订订阅的状态(由App store提供)
	/// </summary>
	public bool autoRenewStatus;
	/// <summary>
	/// 原始订阅id
	/// </summary>
	public string originId;
	/// <summary>
	/// 刷新手段:1:链上;2:android参数
	/// </summary>
	public int refreshType;
	/// <summary>
	/// 是否付费订单 true 付费 false 补偿
	/// </summary>
	public bool isPay;
	/// <summary>
	/// 是否测试账号
	/// </summary>
	public bool isTester;
	/// <summary>
	/// 商品ID
	/// </summary>
	public int goodId;
	/// <summary>
	/// 订购时长，服务器赠送参数
	/// </summary>
	public long purchaseDate;

	/** 构造函数 */
	public SubscribeResultData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubscribeResultData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int len=stream.startReadObj();

		isTrialPeriod=stream.readBoolean();
		isRefund=stream.readBoolean();
		isTransfer=stream.readBoolean();
		expiresDate=stream.readLong();
		// purchaseDate is read fifth, after expiresDate, even though it is declared last. The
		// writers put it in the same place, so moving it in only one method would make every later
		// field read from the wrong bytes.
		purchaseDate=stream.readLong();
		cltNum=stream.readInt();
		autoRenewStatus=stream.readBoolean();
		// originId is the only reference field; readUTF fills it, and cltTime follows it on the
		// stream.
		originId=stream.readUTF();
		cltTime=stream.readLong();
		refreshType=stream.readInt();
		isPay=stream.readBoolean();
		isTester=stream.readBoolean();
		goodId=stream.readInt();

		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		// The write order mirrors toReadBytesFull field for field. A new field has to be added at
		// the same position in all four stream methods.
		stream.writeBoolean(isTrialPeriod);
		stream.writeBoolean(isRefund);
		stream.writeBoolean(isTransfer);
		stream.writeLong(expiresDate);
		stream.writeLong(purchaseDate);
		stream.writeInt(cltNum);
		stream.writeBoolean(autoRenewStatus);
		stream.writeUTF(originId);
		stream.writeLong(cltTime);
		stream.writeInt(refreshType);
		stream.writeBoolean(isPay);
		stream.writeBoolean(isTester);
		stream.writeInt(goodId);

		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Reads the same sequence as the full reader without the object frame around it.
		isTrialPeriod=stream.readBoolean();
		isRefund=stream.readBoolean();
		isTransfer=stream.readBoolean();
		expiresDate=stream.readLong();
		purchaseDate=stream.readLong();
		cltNum=stream.readInt();
		autoRenewStatus=stream.readBoolean();
		originId=stream.readUTF();
		cltTime=stream.readLong();
		refreshType=stream.readInt();
		isPay=stream.readBoolean();
		isTester=stream.readBoolean();
		goodId=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isTrialPeriod);
		stream.writeBoolean(isRefund);
		stream.writeBoolean(isTransfer);
		stream.writeLong(expiresDate);
		stream.writeLong(purchaseDate);
		stream.writeInt(cltNum);
		stream.writeBoolean(autoRenewStatus);
		stream.writeUTF(originId);
		stream.writeLong(cltTime);
		stream.writeInt(refreshType);
		stream.writeBoolean(isPay);
		stream.writeBoolean(isTester);
		stream.writeInt(goodId);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SubscribeResultData))
			return;
		
		SubscribeResultData mdata=(SubscribeResultData)data;

		isTrialPeriod=mdata.isTrialPeriod;
		isRefund=mdata.isRefund;
		isTransfer=mdata.isTransfer;
		expiresDate=mdata.expiresDate;
		purchaseDate=mdata.purchaseDate;
		cltNum=mdata.cltNum;
		autoRenewStatus=mdata.autoRenewStatus;
		// Copying originId copies only the string reference, which serves as a full copy because
		// C# strings are immutable. That is why toCopy matches this method line for line.
		originId=mdata.originId;
		cltTime=mdata.cltTime;
		refreshType=mdata.refreshType;
		isPay=mdata.isPay;
		isTester=mdata.isTester;
		goodId=mdata.goodId;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is SubscribeResultData))
			return;
		
		SubscribeResultData mdata=(SubscribeResultData)data;

		isTrialPeriod=mdata.isTrialPeriod;
		isRefund=mdata.isRefund;
		isTransfer=mdata.isTransfer;
		expiresDate=mdata.expiresDate;
		purchaseDate=mdata.purchaseDate;
		cltNum=mdata.cltNum;
		autoRenewStatus=mdata.autoRenewStatus;
		originId=mdata.originId;
		cltTime=mdata.cltTime;
		refreshType=mdata.refreshType;
		isPay=mdata.isPay;
		isTester=mdata.isTester;
		goodId=mdata.goodId;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a SubscribeResultData. Fields are
		// compared in stream order and the first difference returns false; originId is compared by
		// string contents.
		SubscribeResultData mData=(SubscribeResultData)data;

		if(isTrialPeriod!=mData.isTrialPeriod)
			return false;

		if(isRefund!=mData.isRefund)
			return false;

		if(isTransfer!=mData.isTransfer)
			return false;

		if(expiresDate!=mData.expiresDate)
			return false;

		if(purchaseDate!=mData.purchaseDate)
			return false;

		if(cltNum!=mData.cltNum)
			return false;

		if(autoRenewStatus!=mData.autoRenewStatus)
			return false;

		if(originId!=mData.originId)
			return false;

		if(cltTime!=mData.cltTime)
			return false;

		if(refreshType!=mData.refreshType)
			return false;

		if(isPay!=mData.isPay)
			return false;

		if(isTester!=mData.isTester)
			return false;

		if(goodId!=mData.goodId)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes one "name:value" line per field in stream order. bool fields appear as True or
		// False because StringBuilder.Append(bool) uses bool.ToString.
		writer.writeTabs();writer.sb.Append("isTrialPeriod");writer.sb.Append(':');writer.sb.Append(isTrialPeriod);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isRefund");writer.sb.Append(':');writer.sb.Append(isRefund);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isTransfer");writer.sb.Append(':');writer.sb.Append(isTransfer);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("expiresDate");writer.sb.Append(':');writer.sb.Append(expiresDate);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("purchaseDate");writer.sb.Append(':');writer.sb.Append(purchaseDate);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("cltNum");writer.sb.Append(':');writer.sb.Append(cltNum);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("autoRenewStatus");writer.sb.Append(':');writer.sb.Append(autoRenewStatus);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("originId");writer.sb.Append(':');writer.sb.Append(originId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("cltTime");writer.sb.Append(':');writer.sb.Append(cltTime);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("refreshType");writer.sb.Append(':');writer.sb.Append(refreshType);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isPay");writer.sb.Append(':');writer.sb.Append(isPay);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isTester");writer.sb.Append(':');writer.sb.Append(isTester);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("goodId");writer.sb.Append(':');writer.sb.Append(goodId);writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		isTrialPeriod=false;
		isRefund=false;
		isTransfer=false;
		expiresDate=0L;
		purchaseDate=0L;
		cltNum=0;
		autoRenewStatus=false;
		// originId resets to an empty string rather than null, and every other field goes back to
		// false or 0.
		originId="";
		cltTime=0L;
		refreshType=0;
		isPay=false;
		isTester=false;
		goodId=0;
	}
}
