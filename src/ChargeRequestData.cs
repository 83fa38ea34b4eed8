/*
 * Carries a charge request as a BaseData with data ID 6110. It moves the request between fields,
 * binary streams, copies, equality checks and a readable dump. The binary readers and writers each
 * walk one fixed field sequence, which differs from declaration order: deviceModel travels right
 * after compensate, and receiptSegment after receiptIndex. Any field that is added or moved must
 * therefore change every reader and writer together. The simple and full forms carry identical
 * payloads; the full form only brackets them with startWriteObj/endWriteObj or
 * startReadObj/endReadObj. The one collection, receiptSegment, is sent as a presence flag, a
 * length and that many strings.
 */
using ShineEngine;

/// <summary>
/// 游戏服BaseData
/// </summary>
public class ChargeRequestData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6110;

	/** 购买项ID */
	public int goodId;

	/** 玩家Id */
	public long userId;

	/** 客户端的唯一性ID */
	public int unqueTypeId;

	/** 物品类型 */
	public int goodType;

	/** apple支付凭证 */
	public string receipt;

	/** 订单号 */
	public string orderId;

	/** 备注 */
	public string remark;

	/** 游戏版本号 */
	public string version;

	/** 产品包 */
	public string productId;

	/** 玩家设备ID */
	public string deviceId;

	/** 是否是补偿单 */
	public bool compensate;

	/** 是否是编辑器操作数据，用于沙盒测试账号 */
	public bool isEditor;

	/** 是否是测试者 */
	public bool isTester;

	/** 每段的大小 */
	public int segNum;

	/** 分段的凭证 */
	public string[] receiptSegment;

	/** 第几段 */
	public int receiptIndex;

	/** 玩家Id */
	public long playerID;

	public string flavor;

	/** 来源广告ID */
	public int adLayerType;

	/** 玩家设备 */
	public string deviceModel;
	/// <summary>
	/// Stores the type's data ID in the inherited _dataID field. Nothing else is set, so reference
	/// fields start null until they are read, copied or released.
	/// </summary>
	public ChargeRequestData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名(实际类名)
	/// </summary>
	public override string getDataClassName()
	{
		return "ChargeRequestData";
	}
	
	/// <summary>
	/// Reads fields in exactly the order toWriteBytesSimple writes them. A mismatch in type or
	/// position shifts every later field.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		goodId=stream.readInt();
		
		userId=stream.readLong();
		
		unqueTypeId=stream.readInt();
		
		goodType=stream.readInt();
		
		receipt=stream.readUTF();
		
		orderId=stream.readUTF();
		
		remark=stream.readUTF();
		
		version=stream.readUTF();
		
		productId=stream.readUTF();
		
		deviceId=stream.readUTF();
		
		compensate=stream.readBoolean();
		
		// deviceModel is read here, after compensate, not at its declared position at the end of
		// the class.
		deviceModel=stream.readUTF();
		
		isEditor=stream.readBoolean();
		
		isTester=stream.readBoolean();
		
		segNum=stream.readInt();
		
		receiptIndex=stream.readInt();
		
		// A false flag means the writer had a null array, so the field becomes null. A true flag
		// is followed by a length and that many strings.
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			// The existing array is reused when its length already equals len and is replaced
			// otherwise. Example: with a stored array of 3 and an incoming length of 3, the same
			// array object stays and its three slots are overwritten. An array shared with another
			// instance through toShadowCopy is therefore changed in both.
			if(receiptSegment==null || receiptSegment.Length!=len)
			{
				receiptSegment=new string[len];
			}
			
			string[] receiptSegmentT=receiptSegment;
			
			for(int i=0;i<len;i++)
			{
				string receiptSegmentT1;
				receiptSegmentT1=stream.readUTF();
				
				receiptSegmentT[i]=receiptSegmentT1;
			}
		}
		else
		{
			receiptSegment=null;
		}
		
		playerID=stream.readLong();
		
		flavor=stream.readUTF();
		
		adLayerType=stream.readInt();
		
	}
	
	/// <summary>
	/// Mirror of toReadBytesSimple; the write order here defines the layout both readers depend on.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(goodId);
		
		stream.writeLong(userId);
		
		stream.writeInt(unqueTypeId);
		
		stream.writeInt(goodType);
		
		stream.writeUTF(receipt);
		
		stream.writeUTF(orderId);
		
		stream.writeUTF(remark);
		
		stream.writeUTF(version);
		
		stream.writeUTF(productId);
		
		stream.writeUTF(deviceId);
		
		stream.writeBoolean(compensate);
		
		stream.writeUTF(deviceModel);
		
		stream.writeBoolean(isEditor);
		
		stream.writeBoolean(isTester);
		
		stream.writeInt(segNum);
		
		stream.writeInt(receiptIndex);
		
		// Example: an array of 2 segments writes true, length 2, then two strings. An empty array
		// writes true and length 0, which reads back as an empty array rather than null. Null
		// writes only false.
		if(receiptSegment!=null)
		{
			stream.writeBoolean(true);
			string[] receiptSegmentT=receiptSegment;
			
			stream.writeLen(receiptSegmentT.Length);
			
			//长度
			for(int receiptSegmentTI=0,receiptSegmentTLen=receiptSegmentT.Length;receiptSegmentTI<receiptSegmentTLen;++receiptSegmentTI)
			{
				string v=receiptSegmentT[receiptSegmentTI];
				
				stream.writeUTF(v);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeLong(playerID);
		
		stream.writeUTF(flavor);
		
		stream.writeInt(adLayerType);
		
	}
	
	/// <summary>
	/// Assigns every field from data, including the receiptSegment reference itself, so both
	/// instances end up holding the same array. Data of any other type leaves this instance
	/// untouched.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ChargeRequestData))
			return;
		
		ChargeRequestData dataT=(ChargeRequestData)data;
		
		goodId=dataT.goodId;
		userId=dataT.userId;
		unqueTypeId=dataT.unqueTypeId;
		goodType=dataT.goodType;
		receipt=dataT.receipt;
		orderId=dataT.orderId;
		remark=dataT.remark;
		version=dataT.version;
		productId=dataT.productId;
		deviceId=dataT.deviceId;
		compensate=dataT.compensate;
		deviceModel=dataT.deviceModel;
		isEditor=dataT.isEditor;
		isTester=dataT.isTester;
		segNum=dataT.segNum;
		receiptIndex=dataT.receiptIndex;
		receiptSegment=dataT.receiptSegment;
		playerID=dataT.playerID;
		flavor=dataT.flavor;
		adLayerType=dataT.adLayerType;
		
	}
	
	/// <summary>
	/// Copies the same fields as toShadowCopy, except that receiptSegment gets its own array,
	/// reused if its length matches, with the strings copied one by one. Sharing the strings
	/// themselves is enough because strings are immutable.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ChargeRequestData))
			return;
		
		ChargeRequestData dataT=(ChargeRequestData)data;
		
		goodId=dataT.goodId;
		userId=dataT.userId;
		unqueTypeId=dataT.unqueTypeId;
		goodType=dataT.goodType;
		receipt=dataT.receipt;
		orderId=dataT.orderId;
		remark=dataT.remark;
		version=dataT.version;
		productId=dataT.productId;
		deviceId=dataT.deviceId;
		compensate=dataT.compensate;
		deviceModel=dataT.deviceModel;
		isEditor=dataT.isEditor;
		isTester=dataT.isTester;
		segNum=dataT.segNum;
		receiptIndex=dataT.receiptIndex;
		if(dataT.receiptSegment!=null)
		{
			string[] receiptSegmentTArr=dataT.receiptSegment;
			int receiptSegmentTArrL=receiptSegmentTArr.Length;
			if(receiptSegment==null || receiptSegment.Length!=receiptSegmentTArrL)
			{
				receiptSegment=new string[receiptSegmentTArrL];
			}
			
			string[] receiptSegmentT=receiptSegment;
			
			for(int receiptSegmentTArrI=0;receiptSegmentTArrI<receiptSegmentTArrL;++receiptSegmentTArrI)
			{
				string receiptSegmentT2;
				receiptSegmentT2=receiptSegmentTArr[receiptSegmentTArrI];
				
				receiptSegmentT[receiptSegmentTArrI]=receiptSegmentT2;
			}
		}
		else
		{
			receiptSegment=null;
		}
		
		playerID=dataT.playerID;
		flavor=dataT.flavor;
		adLayerType=dataT.adLayerType;
		
	}
	
	/// <summary>
	/// Compares field by field and returns false at the first difference. No type check comes
	/// before the cast, so data must be a ChargeRequestData. String comparisons use value equality,
	/// but null and the empty string count as different.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ChargeRequestData dataT=(ChargeRequestData)data;
		
		if(goodId!=dataT.goodId)
			return false;
		
		if(userId!=dataT.userId)
			return false;
		
		if(unqueTypeId!=dataT.unqueTypeId)
			return false;
		
		if(goodType!=dataT.goodType)
			return false;
		
		if(receipt!=dataT.receipt)
			return false;
		
		if(orderId!=dataT.orderId)
			return false;
		
		if(remark!=dataT.remark)
			return false;
		
		if(version!=dataT.version)
			return false;
		
		if(productId!=dataT.productId)
			return false;
		
		if(deviceId!=dataT.deviceId)
			return false;
		
		if(compensate!=dataT.compensate)
			return false;
		
		if(deviceModel!=dataT.deviceModel)
			return false;
		
		if(isEditor!=dataT.isEditor)
			return false;
		
		if(isTester!=dataT.isTester)
			return false;
		
		if(segNum!=dataT.segNum)
			return false;
		
		if(receiptIndex!=dataT.receiptIndex)
			return false;
		
		// The arrays are equal when both are null, or when they have the same length and equal
		// strings at each index. One null and one non-null array, even an empty one, are unequal.
		if(dataT.receiptSegment!=null)
		{
			if(receiptSegment==null)
				return false;
			
			if(receiptSegment.Length!=dataT.receiptSegment.Length)
				return false;
			
			string[] receiptSegmentT=receiptSegment;
			string[] receiptSegmentTArr=dataT.receiptSegment;
			
			for(int receiptSegmentTI=0,receiptSegmentTLen=receiptSegmentT.Length;receiptSegmentTI<receiptSegmentTLen;++receiptSegmentTI)
			{
				string v=receiptSegmentT[receiptSegmentTI];
				string v1=receiptSegmentTArr[receiptSegmentTI];
				
				if(v!=v1)
					return false;
			}
		}
		else if(receiptSegment!=null)
		{
			return false;
		}
		
		if(playerID!=dataT.playerID)
			return false;
		
		if(flavor!=dataT.flavor)
			return false;
		
		if(adLayerType!=dataT.adLayerType)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("goodId");
		writer.sb.Append(':');
		writer.sb.Append(goodId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("userId");
		writer.sb.Append(':');
		writer.sb.Append(userId);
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
		writer.sb.Append("receipt");
		writer.sb.Append(':');
		writer.sb.Append(receipt);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("orderId");
		writer.sb.Append(':');
		writer.sb.Append(orderId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("remark");
		writer.sb.Append(':');
		writer.sb.Append(remark);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("version");
		writer.sb.Append(':');
		writer.sb.Append(version);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("productId");
		writer.sb.Append(':');
		writer.sb.Append(productId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("deviceId");
		writer.sb.Append(':');
		writer.sb.Append(deviceId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("compensate");
		writer.sb.Append(':');
		writer.sb.Append(compensate);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("deviceModel");
		writer.sb.Append(':');
		writer.sb.Append(deviceModel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isEditor");
		writer.sb.Append(':');
		writer.sb.Append(isEditor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isTester");
		writer.sb.Append(':');
		writer.sb.Append(isTester);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("segNum");
		writer.sb.Append(':');
		writer.sb.Append(segNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("receiptIndex");
		writer.sb.Append(':');
		writer.sb.Append(receiptIndex);
		writer.writeEnter();
		
		// Example for two segments: a line receiptSegment:Array<string>(2), then a brace block
		// with one line per element such as 0:first and 1:second, then a closing brace. A null
		// array prints receiptSegment:Array<string>=null on a single line.
		writer.writeTabs();
		writer.sb.Append("receiptSegment");
		writer.sb.Append(':');
		writer.sb.Append("Array<string>");
		
		if(receiptSegment!=null)
		{
			string[] receiptSegmentT=receiptSegment;
			int receiptSegmentTCount=receiptSegmentT.Length;
			writer.sb.Append('(');
			writer.sb.Append(receiptSegmentTCount);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int receiptSegmentTI=0;receiptSegmentTI<receiptSegmentTCount;receiptSegmentTI++)
			{
				string receiptSegmentT1=receiptSegmentT[receiptSegmentTI];
				
				writer.writeTabs();
				writer.sb.Append(receiptSegmentTI);
				writer.sb.Append(':');
				writer.sb.Append(receiptSegmentT1);
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		// Ends the receiptSegment entry in both branches.
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("flavor");
		writer.sb.Append(':');
		writer.sb.Append(flavor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("adLayerType");
		writer.sb.Append(':');
		writer.sb.Append(adLayerType);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// Has no body; fields keep the language defaults or whatever toRelease last set.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Reads the same field sequence as toReadBytesSimple, between startReadObj and endReadObj,
	/// using the position the first returns. Keep the two bodies in step.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int __tempPos=stream.startReadObj();
		goodId=stream.readInt();
		
		userId=stream.readLong();
		
		unqueTypeId=stream.readInt();
		
		goodType=stream.readInt();
		
		receipt=stream.readUTF();
		
		orderId=stream.readUTF();
		
		remark=stream.readUTF();
		
		version=stream.readUTF();
		
		productId=stream.readUTF();
		
		deviceId=stream.readUTF();
		
		compensate=stream.readBoolean();
		
		deviceModel=stream.readUTF();
		
		isEditor=stream.readBoolean();
		
		isTester=stream.readBoolean();
		
		segNum=stream.readInt();
		
		receiptIndex=stream.readInt();
		
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			if(receiptSegment==null || receiptSegment.Length!=len)
			{
				receiptSegment=new string[len];
			}
			
			string[] receiptSegmentT=receiptSegment;
			
			for(int i=0;i<len;i++)
			{
				string receiptSegmentT1;
				receiptSegmentT1=stream.readUTF();
				
				receiptSegmentT[i]=receiptSegmentT1;
			}
		}
		else
		{
			receiptSegment=null;
		}
		
		playerID=stream.readLong();
		
		flavor=stream.readUTF();
		
		adLayerType=stream.readInt();
		
		stream.endReadObj(__tempPos);
	}
	
	/// <summary>
	/// Writes the same payload as toWriteBytesSimple between startWriteObj and endWriteObj, passing
	/// the returned position back to close the object.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int __tempPos=stream.startWriteObj();
		stream.writeInt(goodId);
		
		stream.writeLong(userId);
		
		stream.writeInt(unqueTypeId);
		
		stream.writeInt(goodType);
		
		stream.writeUTF(receipt);
		
		stream.writeUTF(orderId);
		
		stream.writeUTF(remark);
		
		stream.writeUTF(version);
		
		stream.writeUTF(productId);
		
		stream.writeUTF(deviceId);
		
		stream.writeBoolean(compensate);
		
		stream.writeUTF(deviceModel);
		
		stream.writeBoolean(isEditor);
		
		stream.writeBoolean(isTester);
		
		stream.writeInt(segNum);
		
		stream.writeInt(receiptIndex);
		
		if(receiptSegment!=null)
		{
			stream.writeBoolean(true);
			string[] receiptSegmentT=receiptSegment;
			
			stream.writeLen(receiptSegmentT.Length);
			
			//长度
			for(int receiptSegmentTI=0,receiptSegmentTLen=receiptSegmentT.Length;receiptSegmentTI<receiptSegmentTLen;++receiptSegmentTI)
			{
				string v=receiptSegmentT[receiptSegmentTI];
				
				stream.writeUTF(v);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeLong(playerID);
		
		stream.writeUTF(flavor);
		
		stream.writeInt(adLayerType);
		
		stream.endWriteObj(__tempPos);
	}
	
	/// <summary>
	/// Resets fields for reuse: numbers and flags go to their type defaults, strings to the empty
	/// string rather than null, and receiptSegment to null. A released instance therefore writes
	/// empty strings and a false array flag.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		goodId=default(int);
		userId=default(long);
		unqueTypeId=default(int);
		goodType=default(int);
		receipt="";
		orderId="";
		remark="";
		version="";
		productId="";
		deviceId="";
		compensate=default(bool);
		deviceModel="";
		isEditor=default(bool);
		isTester=default(bool);
		segNum=default(int);
		receiptIndex=default(int);
		receiptSegment=null;
		playerID=default(long);
		flavor="";
		adLayerType=default(int);
		;
	}
}
