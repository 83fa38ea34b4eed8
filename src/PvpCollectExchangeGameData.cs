/*
 * Holds a score and a head count for a left and a right camp, and implements the BaseData hooks
 * for stream read and write, copy, equality, text output and pool release. The wire order is
 * leftCampScore, rightCampScore, leftCampNumber, rightCampNumber, which differs from the order the
 * fields are declared in. Every method follows the wire order, and the reads must keep matching
 * the writes. All fields are ints, so shallow and deep copy behave the same.
 */
using ShineEngine;

/// <summary>
/// 集换式对战-游戏对局数据(自动复制ProtoGen工具的代码)
/// </summary>
public class PvpCollectExchangeGameData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6297;
	
	/// <summary>
	/// 左阵营分数
	/// </summary>
	public int leftCampScore;
	/// <summary>
	/// 右阵营人数
	/// </summary>
	public int rightCampNumber;
	/// <summary>
	/// 左阵营人数
	/// </summary>
	public int leftCampNumber;
	/// <summary>
	/// 右阵营分数
	/// </summary>
	public int rightCampScore;
	
	public PvpCollectExchangeGameData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{ return "PvpCollectExchangeGameData"; }

	///(读出ByteStream) 完整版
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads the four ints between startReadObj and endReadObj, keyed by the returned offset,
		// in the same order toWriteBytesFull writes them.
		int _off_=stream.startReadObj();
		leftCampScore=stream.readInt();
		rightCampScore=stream.readInt();
		leftCampNumber=stream.readInt();
		rightCampNumber=stream.readInt();
		stream.endReadObj(_off_);
	}
	
	///(写到ByteStream) 完整版
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Any change to this order must also be made in toReadBytesFull, or the fields will be
		// read into the wrong slots.
		int _off_=stream.startWriteObj();
		stream.writeInt(leftCampScore);
		stream.writeInt(rightCampScore);
		stream.writeInt(leftCampNumber);
		stream.writeInt(rightCampNumber);
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form reads the same four ints with no object bracket and mirrors
		// toWriteBytesSimple.
		leftCampScore=stream.readInt();
		rightCampScore=stream.readInt();
		leftCampNumber=stream.readInt();
		rightCampNumber=stream.readInt();
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(leftCampScore);
		stream.writeInt(rightCampScore);
		stream.writeInt(leftCampNumber);
		stream.writeInt(rightCampNumber);
	}
	
	///<summary>
	///复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored, and this object keeps its values.
		if(!(data is PvpCollectExchangeGameData))
			return;
		
		PvpCollectExchangeGameData dataT=(PvpCollectExchangeGameData)data;
		
		leftCampScore=dataT.leftCampScore;
		rightCampScore=dataT.rightCampScore;
		leftCampNumber=dataT.leftCampNumber;
		rightCampNumber=dataT.rightCampNumber;
	}
	
	///<summary>
	///复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpCollectExchangeGameData))
			return;
		
		PvpCollectExchangeGameData dataT=(PvpCollectExchangeGameData)data;
		
		leftCampScore=dataT.leftCampScore;
		rightCampScore=dataT.rightCampScore;
		leftCampNumber=dataT.leftCampNumber;
		rightCampNumber=dataT.rightCampNumber;
	}
	
	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so callers must pass a PvpCollectExchangeGameData.
		PvpCollectExchangeGameData mdata=(PvpCollectExchangeGameData)data;
		
		if(leftCampScore!=mdata.leftCampScore)
			return false;
		if(rightCampScore!=mdata.rightCampScore)
			return false;
		if(leftCampNumber!=mdata.leftCampNumber)
			return false;
		if(rightCampNumber!=mdata.rightCampNumber)
			return false;
		return true;
	}
	
	///<summary>
	///转换成字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// The dump follows the wire order as well, giving one tabbed name:value line per field,
		// such as leftCampScore:30.
		writer.writeTabs();
		writer.sb.Append("leftCampScore");
		writer.sb.Append(':');
		writer.sb.Append(leftCampScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rightCampScore");
		writer.sb.Append(':');
		writer.sb.Append(rightCampScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("leftCampNumber");
		writer.sb.Append(':');
		writer.sb.Append(leftCampNumber);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rightCampNumber");
		writer.sb.Append(':');
		writer.sb.Append(rightCampNumber);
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
		// Release sets all four counters back to 0.
		leftCampScore=0;
		rightCampScore=0;
		leftCampNumber=0;
		rightCampNumber=0;
	}
}
