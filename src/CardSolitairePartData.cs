/*
 * Stores a flat record of long, int and float fields plus one set of ints, and moves it to and
 * from the engine's byte streams, and also copies, compares and prints it. The byte layout does
 * not follow the declaration order. nextOpenTime comes first, followed by accCoin, dayEnterNum,
 * accPoints, enterRate, clientEnterRate, totalPoints, the pointRewardRecord set, enterRate2,
 * clientEnterRate2 and dayFreeEnterNum. Each read method must follow its write method's order
 * exactly, or every later field is read from the wrong bytes. pointRewardRecord is the only
 * reference field, so it is the only one that the copy, compare and release methods treat
 * specially.
 */
using ShineEngine;

/// <summary>
/// 集卡玩法部分数据
/// </summary>
public class CardSolitairePartData:BaseData
{
	/// <summary>
	/// 数据编号
	/// </summary>
	public const int dataID=13171;

	/// <summary>
	/// 累计获得的金币
	/// </summary>
	public long accCoin;
	/// <summary>
	/// 今日进入游戏次数
	/// </summary>
	public int dayEnterNum;
	/// <summary>
	/// 累计获得的分数
	/// </summary>
	public int accPoints;
	/// <summary>
	/// 提示率
	/// </summary>
	public int enterRate;
	/// <summary>
	/// 客户端提示率
	/// </summary>
	public int clientEnterRate;
	/// <summary>
	/// 当前累计点数
	/// </summary>
	public long totalPoints;
	/// <summary>
	/// 点数领取记录
	/// </summary>
	public IntSet pointRewardRecord;
	/// <summary>
	/// 提示率
	/// </summary>
	public float enterRate2;
	/// <summary>
	/// 客户端提示率
	/// </summary>
	public float clientEnterRate2;
	/// <summary>
	/// 今日免费进入次数
	/// </summary>
	public int dayFreeEnterNum;
	/// <summary>
	/// 下一次开启时间
	/// </summary>
	public long nextOpenTime;
	
	/// <summary>
	/// Puts the class's data number into the inherited _dataID field.
	/// </summary>
	public CardSolitairePartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CardSolitairePartData";
	}
	
	/// <summary>
	/// Reads the full format: the fields in layout order inside a startReadObj and endReadObj
	/// frame.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		nextOpenTime=stream.readLong();
		
		accCoin=stream.readLong();
		
		dayEnterNum=stream.readInt();
		
		accPoints=stream.readInt();
		
		enterRate=stream.readInt();
		
		clientEnterRate=stream.readInt();
		
		totalPoints=stream.readLong();
		
		// The set arrives as a length followed by that many ints, and a length of 0 gives an empty
		// set.
		int pointRewardRecordLen=stream.readLen();
		
		// An existing set is cleared and grown for reuse. When the set is null, a new IntSet is
		// created without a capacity hint.
		if(pointRewardRecord!=null) { pointRewardRecord.clear(); pointRewardRecord.ensureCapacity(pointRewardRecordLen); } else pointRewardRecord=new IntSet();
		IntSet pointRewardRecordT=pointRewardRecord;
		
		for(int pointRewardRecordI=pointRewardRecordLen-1;pointRewardRecordI>=0;--pointRewardRecordI)
		{
			int pointRewardRecordV;
			pointRewardRecordV=stream.readInt();
			
			pointRewardRecordT.add(pointRewardRecordV);
		}
		
		// The two float rates come after the set, so any change to how the set is encoded moves
		// the position they are read from.
		enterRate2=stream.readFloat();
		
		clientEnterRate2=stream.readFloat();
		
		dayFreeEnterNum=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// Mirrors toReadBytesFull, so a field added here has to be read there at the same position.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		stream.writeLong(nextOpenTime);
		
		stream.writeLong(accCoin);
		
		stream.writeInt(dayEnterNum);
		
		stream.writeInt(accPoints);
		
		stream.writeInt(enterRate);
		
		stream.writeInt(clientEnterRate);
		
		stream.writeLong(totalPoints);
		
		if(pointRewardRecord!=null)
		{
			// The count written has to equal the number of ints that follow, and the loop keeps
			// that true by skipping free-value slots.
			stream.writeLen(pointRewardRecord.size());
			
			if(!pointRewardRecord.isEmpty())
			{
				int pointRewardRecord_free=pointRewardRecord.getFreeValue();
				int[] pointRewardRecordKeys=pointRewardRecord.getKeys();
				
				for(int pointRewardRecordI=pointRewardRecordKeys.Length-1;pointRewardRecordI>=0;--pointRewardRecordI)
				{
					if(pointRewardRecordKeys[pointRewardRecordI]!=pointRewardRecord_free)
					{
						stream.writeInt(pointRewardRecordKeys[pointRewardRecordI]);
					}
				}
			}
		}
		else
		{
			// A null set writes no length and is passed to nullObjError, but initDefault creates
			// the set, so a fresh default object does not reach this branch.
			nullObjError("pointRewardRecord");
		}
		
		stream.writeFloat(enterRate2);
		
		stream.writeFloat(clientEnterRate2);
		
		stream.writeInt(dayFreeEnterNum);
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// Reads the simple format, which uses the same field order as the full format but has no
	/// object frame.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		nextOpenTime=stream.readLong();
		
		accCoin=stream.readLong();
		
		dayEnterNum=stream.readInt();
		
		accPoints=stream.readInt();
		
		enterRate=stream.readInt();
		
		clientEnterRate=stream.readInt();
		
		totalPoints=stream.readLong();
		
		int pointRewardRecordLen=stream.readLen();
		
		if(pointRewardRecord!=null) { pointRewardRecord.clear(); pointRewardRecord.ensureCapacity(pointRewardRecordLen); } else pointRewardRecord=new IntSet();
		IntSet pointRewardRecordT=pointRewardRecord;
		
		for(int pointRewardRecordI=pointRewardRecordLen-1;pointRewardRecordI>=0;--pointRewardRecordI)
		{
			int pointRewardRecordV;
			pointRewardRecordV=stream.readInt();
			
			pointRewardRecordT.add(pointRewardRecordV);
		}
		
		enterRate2=stream.readFloat();
		
		clientEnterRate2=stream.readFloat();
		
		dayFreeEnterNum=stream.readInt();
	}
	
	/// <summary>
	/// Writes the simple format and has to keep the same order as toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(nextOpenTime);
		
		stream.writeLong(accCoin);
		
		stream.writeInt(dayEnterNum);
		
		stream.writeInt(accPoints);
		
		stream.writeInt(enterRate);
		
		stream.writeInt(clientEnterRate);
		
		stream.writeLong(totalPoints);
		
		if(pointRewardRecord!=null)
		{
			stream.writeLen(pointRewardRecord.size());
			
			if(!pointRewardRecord.isEmpty())
			{
				int pointRewardRecord_free=pointRewardRecord.getFreeValue();
				int[] pointRewardRecordKeys=pointRewardRecord.getKeys();
				
				for(int pointRewardRecordI=pointRewardRecordKeys.Length-1;pointRewardRecordI>=0;--pointRewardRecordI)
				{
					if(pointRewardRecordKeys[pointRewardRecordI]!=pointRewardRecord_free)
					{
						stream.writeInt(pointRewardRecordKeys[pointRewardRecordI]);
					}
				}
			}
		}
		else
		{
			nullObjError("pointRewardRecord");
		}
		
		stream.writeFloat(enterRate2);
		
		stream.writeFloat(clientEnterRate2);
		
		stream.writeInt(dayFreeEnterNum);
	}
	
	/// <summary>
	/// Copies the values and the set reference, so afterwards both objects share one
	/// pointRewardRecord and an id added through either one shows in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CardSolitairePartData))
			return;
		
		CardSolitairePartData mData=(CardSolitairePartData)data;
		
		nextOpenTime=mData.nextOpenTime;
		
		accCoin=mData.accCoin;
		
		dayEnterNum=mData.dayEnterNum;
		
		accPoints=mData.accPoints;
		
		enterRate=mData.enterRate;
		
		clientEnterRate=mData.clientEnterRate;
		
		totalPoints=mData.totalPoints;
		
		pointRewardRecord=mData.pointRewardRecord;
		
		enterRate2=mData.enterRate2;
		
		clientEnterRate2=mData.clientEnterRate2;
		
		dayFreeEnterNum=mData.dayFreeEnterNum;
		
	}
	
	/// <summary>
	/// Makes a deep copy: the scalar fields are assigned and the set is refilled member by member,
	/// so no set is shared with the source.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is CardSolitairePartData))
			return;
		
		CardSolitairePartData mData=(CardSolitairePartData)data;
		
		nextOpenTime=mData.nextOpenTime;
		
		accCoin=mData.accCoin;
		
		dayEnterNum=mData.dayEnterNum;
		
		accPoints=mData.accPoints;
		
		enterRate=mData.enterRate;
		
		clientEnterRate=mData.clientEnterRate;
		
		totalPoints=mData.totalPoints;
		
		if(mData.pointRewardRecord!=null)
		{
			// This object's own set is cleared and reused when present, otherwise a new one is
			// created.
			if(pointRewardRecord!=null) { pointRewardRecord.clear(); pointRewardRecord.ensureCapacity(mData.pointRewardRecord.size()); } else pointRewardRecord=new IntSet();
			IntSet pointRewardRecordT=pointRewardRecord;
			
			if(!mData.pointRewardRecord.isEmpty())
			{
				int mData_pointRewardRecord_free=mData.pointRewardRecord.getFreeValue();
				int[] pointRewardRecordKeys=mData.pointRewardRecord.getKeys();
				
				for(int pointRewardRecordI=pointRewardRecordKeys.Length-1;pointRewardRecordI>=0;--pointRewardRecordI)
				{
					if(pointRewardRecordKeys[pointRewardRecordI]!=mData_pointRewardRecord_free)
					{
						int _7=pointRewardRecordKeys[pointRewardRecordI];
						
						pointRewardRecordT.add(_7);
					}
				}
			}
		}
		else
		{
			// A null source set makes this set null too and is reported through nullObjError.
			pointRewardRecord=null;
			nullObjError("pointRewardRecord");
		}
		
		enterRate2=mData.enterRate2;
		
		clientEnterRate2=mData.clientEnterRate2;
		
		dayFreeEnterNum=mData.dayFreeEnterNum;
		
	}
	
	/// <summary>
	/// Compares in layout order and returns at the first difference. data is cast without a type
	/// check, so it has to be a CardSolitairePartData. The floats are compared with !=, so two NaN
	/// values count as different.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		CardSolitairePartData mData=(CardSolitairePartData)data;
		
		if(nextOpenTime!=mData.nextOpenTime)
			return false;
		
		if(accCoin!=mData.accCoin)
			return false;
		
		if(dayEnterNum!=mData.dayEnterNum)
			return false;
		
		if(accPoints!=mData.accPoints)
			return false;
		
		if(enterRate!=mData.enterRate)
			return false;
		
		if(clientEnterRate!=mData.clientEnterRate)
			return false;
		
		if(totalPoints!=mData.totalPoints)
			return false;
		
		if(mData.pointRewardRecord!=null)
		{
			if(pointRewardRecord==null)
				return false;
			
			// The sets are equal when their sizes match and every member here is contained in the
			// other, whatever order their slot arrays hold them in.
			if(pointRewardRecord.size()!=mData.pointRewardRecord.size())
				return false;
			
			IntSet pointRewardRecordSrc=mData.pointRewardRecord;
			
			if(!pointRewardRecord.isEmpty())
			{
				int pointRewardRecord_free=pointRewardRecord.getFreeValue();
				
				int[] pointRewardRecordKeys=pointRewardRecord.getKeys();
				int pointRewardRecordKey;
				
				for(int _1=pointRewardRecordKeys.Length-1;_1>=0;--_1)
				{
					if(pointRewardRecordKeys[_1]!=pointRewardRecord_free)
					{
						pointRewardRecordKey=pointRewardRecordKeys[_1];
						
						if(!pointRewardRecordSrc.contains(pointRewardRecordKey))
							return false;
					}
				}
			}
		}
		else if(pointRewardRecord!=null)
		{
			return false;
		}
		
		if(enterRate2!=mData.enterRate2)
			return false;
		
		if(clientEnterRate2!=mData.clientEnterRate2)
			return false;
		
		if(dayFreeEnterNum!=mData.dayFreeEnterNum)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Prints one name:value line per field in layout order, for example totalPoints:120. The set
	/// appears as Set&lt;int&gt;(n) followed by one member per line inside braces, or as =null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("nextOpenTime");
		writer.sb.Append(':');
		writer.sb.Append(nextOpenTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("accCoin");
		writer.sb.Append(':');
		writer.sb.Append(accCoin);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("dayEnterNum");
		writer.sb.Append(':');
		writer.sb.Append(dayEnterNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("accPoints");
		writer.sb.Append(':');
		writer.sb.Append(accPoints);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("enterRate");
		writer.sb.Append(':');
		writer.sb.Append(enterRate);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("clientEnterRate");
		writer.sb.Append(':');
		writer.sb.Append(clientEnterRate);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalPoints");
		writer.sb.Append(':');
		writer.sb.Append(totalPoints);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("pointRewardRecord");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(pointRewardRecord!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(pointRewardRecord.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!pointRewardRecord.isEmpty())
			{
				int pointRewardRecord_free=pointRewardRecord.getFreeValue();
				int[] pointRewardRecordKV1=pointRewardRecord.getKeys();
				int pointRewardRecordV;
				
				for(int pointRewardRecordI=pointRewardRecordKV1.Length-1;pointRewardRecordI>=0;--pointRewardRecordI)
				{
					if(pointRewardRecordKV1[pointRewardRecordI]!=pointRewardRecord_free)
					{
						pointRewardRecordV=pointRewardRecordKV1[pointRewardRecordI];
						
						writer.writeTabs();
						writer.sb.Append(pointRewardRecordV);
						writer.writeEnter();
						
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("enterRate2");
		writer.sb.Append(':');
		writer.sb.Append(enterRate2);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("clientEnterRate2");
		writer.sb.Append(':');
		writer.sb.Append(clientEnterRate2);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("dayFreeEnterNum");
		writer.sb.Append(':');
		writer.sb.Append(dayFreeEnterNum);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Only the set needs creating, because the numeric fields already start at zero.
	/// </summary>
	public override void initDefault()
	{
		pointRewardRecord=new IntSet();
	}
	
	/// <summary>
	/// Resets every field to zero and drops the set, so a pooled instance carries nothing over; the
	/// set comes back through initDefault or the next read.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		nextOpenTime=0L;
		
		accCoin=0;
		
		dayEnterNum=0;
		
		accPoints=0;
		
		enterRate=0;
		
		clientEnterRate=0;
		
		totalPoints=0L;
		
		pointRewardRecord=null;
		
		enterRate2=0.0f;
		
		clientEnterRate2=0.0f;
		
		dayFreeEnterNum=0;
		
	}
	
}
