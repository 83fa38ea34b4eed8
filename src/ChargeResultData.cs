/*
 * Carries a charge result as a BaseData with data ID 6111, with the same binary, copy, equality
 * and dump routines as the request type. Every reader and writer walks one fixed field order, from
 * isValid through orderId, so they must change together. The only nested value, subscribeInfo, is
 * a SubscribeResultData sent behind a presence flag. It is serialized through the stream's own
 * data routines, in the simple or full form to match the outer call.
 */
using ShineEngine;

/// <summary>
/// 游戏服BaseData
/// </summary>
public class ChargeResultData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6111;

	/** 是否有效 */
	public bool isValid;

	/** 玩家UID */
	public long userId;

	/** 购买项表ID */
	public int goodId;

	/** 客户端的唯一性ID */
	public int unqueTypeId;

	/** 物品类型 */
	public int goodType;

	/** 是否是补偿性订单 */
	public bool compensate;

	/** 是否向苹果发起的是测试支付 */
	public bool isTester;

	/** 是否订阅 */
	public SubscribeResultData subscribeInfo;

	/** 玩家Id */
	public long playerID;

	/** 提示标记：用于没有完全经过服务器验证支付收据的场景，提示客户端应当继续处理该订单 */
	public bool shouldRetry;

	/** 备注 */
	public string remark;

	/** 开始时间戳 */
	public long orderTime;

	/** 订单号 */
	public string orderId;
	/// <summary>
	/// Stores data ID 6111 in the inherited _dataID; all other fields keep language defaults until
	/// they are read or copied.
	/// </summary>
	public ChargeResultData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名(实际类名)
	/// </summary>
	public override string getDataClassName()
	{
		return "ChargeResultData";
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		isValid=stream.readBoolean();
		
		userId=stream.readLong();
		
		goodId=stream.readInt();
		
		unqueTypeId=stream.readInt();
		
		goodType=stream.readInt();
		
		compensate=stream.readBoolean();
		
		isTester=stream.readBoolean();
		
		// A false flag gives null. A true flag is followed by a nested object read in the simple
		// form and cast to SubscribeResultData, so the writer must have sent that type.
		if(stream.readBoolean())
		{
			subscribeInfo=(SubscribeResultData)stream.readDataSimpleNotNull();
		}
		else
		{
			subscribeInfo=null;
		}
		
		playerID=stream.readLong();
		
		shouldRetry=stream.readBoolean();
		
		remark=stream.readUTF();
		
		orderTime=stream.readLong();
		
		orderId=stream.readUTF();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isValid);
		
		stream.writeLong(userId);
		
		stream.writeInt(goodId);
		
		stream.writeInt(unqueTypeId);
		
		stream.writeInt(goodType);
		
		stream.writeBoolean(compensate);
		
		stream.writeBoolean(isTester);
		
		// The readers test this flag before reading the nested object, and writeDataSimpleNotNull
		// is only reached with a non-null value.
		if(subscribeInfo!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(subscribeInfo);
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeLong(playerID);
		
		stream.writeBoolean(shouldRetry);
		
		stream.writeUTF(remark);
		
		stream.writeLong(orderTime);
		
		stream.writeUTF(orderId);
		
	}
	
	/// <summary>
	/// Takes every field from data by assignment, so afterwards subscribeInfo is the same object in
	/// both instances. Data of another type leaves this instance unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ChargeResultData))
			return;
		
		ChargeResultData dataT=(ChargeResultData)data;
		
		isValid=dataT.isValid;
		userId=dataT.userId;
		goodId=dataT.goodId;
		unqueTypeId=dataT.unqueTypeId;
		goodType=dataT.goodType;
		compensate=dataT.compensate;
		isTester=dataT.isTester;
		subscribeInfo=dataT.subscribeInfo;
		playerID=dataT.playerID;
		shouldRetry=dataT.shouldRetry;
		remark=dataT.remark;
		orderTime=dataT.orderTime;
		orderId=dataT.orderId;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ChargeResultData))
			return;
		
		ChargeResultData dataT=(ChargeResultData)data;
		
		isValid=dataT.isValid;
		userId=dataT.userId;
		goodId=dataT.goodId;
		unqueTypeId=dataT.unqueTypeId;
		goodType=dataT.goodType;
		compensate=dataT.compensate;
		isTester=dataT.isTester;
		// Unlike toShadowCopy, this clones the nested object, so later changes to the source's
		// subscribeInfo do not show up here.
		if(dataT.subscribeInfo!=null)
		{
			subscribeInfo=(SubscribeResultData)dataT.subscribeInfo.clone();
		}
		else
		{
			subscribeInfo=null;
		}
		
		playerID=dataT.playerID;
		shouldRetry=dataT.shouldRetry;
		remark=dataT.remark;
		orderTime=dataT.orderTime;
		orderId=dataT.orderId;
		
	}
	
	/// <summary>
	/// Returns false at the first differing field. The cast is unchecked, so data must be a
	/// ChargeResultData. subscribeInfo matches when both are null, or when dataEquals on this
	/// instance's value returns true.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ChargeResultData dataT=(ChargeResultData)data;
		
		if(isValid!=dataT.isValid)
			return false;
		
		if(userId!=dataT.userId)
			return false;
		
		if(goodId!=dataT.goodId)
			return false;
		
		if(unqueTypeId!=dataT.unqueTypeId)
			return false;
		
		if(goodType!=dataT.goodType)
			return false;
		
		if(compensate!=dataT.compensate)
			return false;
		
		if(isTester!=dataT.isTester)
			return false;
		
		if(dataT.subscribeInfo!=null)
		{
			if(subscribeInfo==null)
				return false;
			
			if(!subscribeInfo.dataEquals(dataT.subscribeInfo))
				return false;
		}
		else if(subscribeInfo!=null)
		{
			return false;
		}
		
		if(playerID!=dataT.playerID)
			return false;
		
		if(shouldRetry!=dataT.shouldRetry)
			return false;
		
		if(remark!=dataT.remark)
			return false;
		
		if(orderTime!=dataT.orderTime)
			return false;
		
		if(orderId!=dataT.orderId)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("isValid");
		writer.sb.Append(':');
		writer.sb.Append(isValid);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("userId");
		writer.sb.Append(':');
		writer.sb.Append(userId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("goodId");
		writer.sb.Append(':');
		writer.sb.Append(goodId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("unqueTypeId");
		writer.sb.Append(':');
		writer.sb.Append(unqueTypeId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("goodType");
		writer.sb.Append(':');
		writer.sb.Append(goodType);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("compensate");
		writer.sb.Append(':');
		writer.sb.Append(compensate);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isTester");
		writer.sb.Append(':');
		writer.sb.Append(isTester);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("subscribeInfo");
		writer.sb.Append(':');
		// A present nested object prints its own dump via writeDataString; a missing one prints
		// SubscribeResultData=null.
		if(subscribeInfo!=null)
		{
			subscribeInfo.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("SubscribeResultData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("shouldRetry");
		writer.sb.Append(':');
		writer.sb.Append(shouldRetry);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("remark");
		writer.sb.Append(':');
		writer.sb.Append(remark);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("orderTime");
		writer.sb.Append(':');
		writer.sb.Append(orderTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("orderId");
		writer.sb.Append(':');
		writer.sb.Append(orderId);
		writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Reads the same field order as toReadBytesSimple, between startReadObj and endReadObj. The
	/// nested object, however, is read in full form and its type is checked rather than cast
	/// directly.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int __tempPos=stream.startReadObj();
		isValid=stream.readBoolean();
		
		userId=stream.readLong();
		
		goodId=stream.readInt();
		
		unqueTypeId=stream.readInt();
		
		goodType=stream.readInt();
		
		compensate=stream.readBoolean();
		
		isTester=stream.readBoolean();
		
		if(stream.readBoolean())
		{
			BaseData subscribeInfoT;
			
			// readDataFullNotNull can return null here, which leaves subscribeInfo null as if the
			// flag had been false.
			if((subscribeInfoT=stream.readDataFullNotNull())!=null)
			{
				// An instance of SubscribeResultData or a subclass is kept as is. Otherwise a new
				// SubscribeResultData is made. throwTypeReadError is called when the read type is
				// not SubscribeResultData or one of its base types, and then the read object's
				// fields are shadow-copied into the new instance.
				if(subscribeInfoT is SubscribeResultData)
				{
					subscribeInfo=(SubscribeResultData)subscribeInfoT;
				}
				else
				{
					subscribeInfo=new SubscribeResultData();
					
					if(!subscribeInfoT.GetType().IsAssignableFrom(typeof(SubscribeResultData)))
					{
						stream.throwTypeReadError(typeof(SubscribeResultData),subscribeInfoT.GetType());
					}
					
					subscribeInfo.shadowCopy(subscribeInfoT);
				}
			}
			else
			{
				subscribeInfo=null;
			}
		}
		else
		{
			subscribeInfo=null;
		}
		
		playerID=stream.readLong();
		
		shouldRetry=stream.readBoolean();
		
		remark=stream.readUTF();
		
		orderTime=stream.readLong();
		
		orderId=stream.readUTF();
		
		stream.endReadObj(__tempPos);
	}
	
	/// <summary>
	/// Writes the payload in the same order as toWriteBytesSimple, but the nested object uses
	/// writeDataFullNotNull to match the full reader.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int __tempPos=stream.startWriteObj();
		stream.writeBoolean(isValid);
		
		stream.writeLong(userId);
		
		stream.writeInt(goodId);
		
		stream.writeInt(unqueTypeId);
		
		stream.writeInt(goodType);
		
		stream.writeBoolean(compensate);
		
		stream.writeBoolean(isTester);
		
		if(subscribeInfo!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(subscribeInfo);
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeLong(playerID);
		
		stream.writeBoolean(shouldRetry);
		
		stream.writeUTF(remark);
		
		stream.writeLong(orderTime);
		
		stream.writeUTF(orderId);
		
		stream.endWriteObj(__tempPos);
	}
	
	/// <summary>
	/// Resets for reuse: flags and numbers go to type defaults, remark and orderId to the empty
	/// string, and subscribeInfo to null.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		isValid=default(bool);
		userId=default(long);
		goodId=default(int);
		unqueTypeId=default(int);
		goodType=default(int);
		compensate=default(bool);
		isTester=default(bool);
		subscribeInfo=null;
		playerID=default(long);
		shouldRetry=default(bool);
		remark="";
		orderTime=default(long);
		orderId="";
		;
	}
}
