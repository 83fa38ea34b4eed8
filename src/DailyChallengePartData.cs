/*
 * Wraps one DailyChallengeData and lets BaseData serialize, copy, compare, print and pool it. The
 * full format brackets the nested object with startReadObj/endReadObj positions, while the simple
 * format writes it alone. Writing needs a non-null value, which initDefault provides by creating
 * and initializing one.
 */
using ShineEngine;

public class DailyChallengePartData:BaseData
{
	/** 数据类型ID */
	public const int dataID=13135;
	
	/** 每日挑战 */
	public DailyChallengeData dailyChallengeDO;
	
	public DailyChallengePartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName(){return "DailyChallengePartData";}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		// Reads the nested object; a value of the exact type is kept, any other passes the
		// assignability check and is shallow-copied into a new DailyChallengeData.
		BaseData dailyChallengeDO2=stream.readDataFullNotNull();
		
		if(dailyChallengeDO2!=null)
		{
			if(dailyChallengeDO2 is DailyChallengeData)
			{
				dailyChallengeDO=(DailyChallengeData)dailyChallengeDO2;
			}
			else
			{
				dailyChallengeDO=new DailyChallengeData();
				
				if(!dailyChallengeDO2.GetType().IsAssignableFrom(typeof(DailyChallengeData)))
				{
					stream.throwTypeReadError(typeof(DailyChallengeData),dailyChallengeDO2.GetType());
				}
				
				dailyChallengeDO.shadowCopy(dailyChallengeDO2);
			}
		}
		else
		{
			dailyChallengeDO=null;
		}
		
		stream.endReadObj(_startPos);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		if(dailyChallengeDO!=null)
		{
			stream.writeDataFullNotNull(dailyChallengeDO); //直接写值
		}
		else
		{
			nullObjError("dailyChallengeDO");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple format casts the read object straight to DailyChallengeData without a type
		// check.
		dailyChallengeDO=(DailyChallengeData)stream.readDataSimpleNotNull();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(dailyChallengeDO!=null)
		{
			stream.writeDataSimpleNotNull(dailyChallengeDO); //直接写值
		}
		else
		{
			nullObjError("dailyChallengeDO");
		}
	}
	
	/** 复制(潜拷贝)(为了快) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DailyChallengePartData))
			return;
			
		DailyChallengePartData mData=(DailyChallengePartData)data;
		
		// Shares the nested object, so changes through either holder show in both.
		dailyChallengeDO=mData.dailyChallengeDO;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is DailyChallengePartData))
			return;
			
		DailyChallengePartData mData=(DailyChallengePartData)data;
		
		if(mData.dailyChallengeDO!=null)
		{
			// The deep copy clones the nested object so the two holders stay independent.
			dailyChallengeDO=(DailyChallengeData)mData.dailyChallengeDO.clone();
		}
		else
		{
			dailyChallengeDO=null;
			// A null source leaves this field null and reports nullObjError.
			nullObjError("dailyChallengeDO");
		}
		
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		
		DailyChallengePartData mData=(DailyChallengePartData)data;
		
		// Equal only when both sides are null or both are non-null with dataEquals true.
		if(mData.dailyChallengeDO!=null)
		{
			if(this.dailyChallengeDO==null)
				return false;
			if(!(this.dailyChallengeDO.dataEquals(mData.dailyChallengeDO)))
				return false;
		}
		else
		{
			if(this.dailyChallengeDO!=null)
				return false;
		}
		
		return true;
	}
	
	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("dailyChallengeDO");
		writer.sb.Append(':');
		if(dailyChallengeDO!=null)
		{
			dailyChallengeDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DailyChallengeData=null");
		}
		
		writer.writeEnter();
		
	}
	
	/** 构造初始化 */
	public override void initDefault()
	{
		// initDefault is called on the new nested object too, so its own fields start at their
		// defaults before any write.
		dailyChallengeDO=new DailyChallengeData();
		dailyChallengeDO.initDefault();
		
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// Drops the reference before the object returns to the pool.
		dailyChallengeDO=null;
	}
}
