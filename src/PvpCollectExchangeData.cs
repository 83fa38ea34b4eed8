/*
 * Holds three ints (camp type, chef level and current score) and implements the BaseData hooks for
 * them: stream read and write, copy, equality, text output and release. Every method handles the
 * fields in the single order campType, chefLevel, curScore, and each read must keep the order its
 * matching write uses. With no reference fields, shallow and deep copy do the same thing.
 */
using ShineEngine;

/// <summary>
/// 集换式结果展示(自动复制ProtoGen工具的代码)
/// </summary>
public class PvpCollectExchangeData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6292;
	
	/// <summary>
	/// 阵营
	/// </summary>
	public int campType;
	/// <summary>
	/// 厨师等级
	/// </summary>
	public int chefLevel;
	/// <summary>
	/// 当前积分
	/// </summary>
	public int curScore;
	
	public PvpCollectExchangeData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{ return "PvpCollectExchangeData"; }

	///(读出ByteStream) 完整版
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full read brackets the three ints with startReadObj and endReadObj, passing the
		// returned offset back; toReadBytesSimple reads them bare.
		int _off_=stream.startReadObj();
		campType=stream.readInt();
		chefLevel=stream.readInt();
		curScore=stream.readInt();
		stream.endReadObj(_off_);
	}
	
	///(写到ByteStream) 完整版
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(campType);
		stream.writeInt(chefLevel);
		stream.writeInt(curScore);
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		campType=stream.readInt();
		chefLevel=stream.readInt();
		curScore=stream.readInt();
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(campType);
		stream.writeInt(chefLevel);
		stream.writeInt(curScore);
	}
	
	///<summary>
	///复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves all three fields untouched.
		if(!(data is PvpCollectExchangeData))
			return;
		
		PvpCollectExchangeData dataT=(PvpCollectExchangeData)data;
		
		campType=dataT.campType;
		chefLevel=dataT.chefLevel;
		curScore=dataT.curScore;
	}
	
	///<summary>
	///复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpCollectExchangeData))
			return;
		
		PvpCollectExchangeData dataT=(PvpCollectExchangeData)data;
		
		campType=dataT.campType;
		chefLevel=dataT.chefLevel;
		curScore=dataT.curScore;
	}
	
	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check before the cast, so callers pass a PvpCollectExchangeData.
		PvpCollectExchangeData mdata=(PvpCollectExchangeData)data;
		
		if(campType!=mdata.campType)
			return false;
		if(chefLevel!=mdata.chefLevel)
			return false;
		if(curScore!=mdata.curScore)
			return false;
		return true;
	}
	
	///<summary>
	///转换成字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field is written as name:value on its own tabbed line, for example curScore:120.
		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("chefLevel");
		writer.sb.Append(':');
		writer.sb.Append(chefLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();
	}
	
	///(重置默认值)
	public override void initDefault()
	{
	}
	
	///<summary>
	///清空回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Release sets every field to 0, the same value a new instance starts with.
		campType=0;
		chefLevel=0;
		curScore=0;
	}
}
