/*
 * Holds an account's VIP id, level and the set of claimed reward ids, and implements the engine's
 * serialize, copy, compare, dump and pool-reset hooks for them. The reward set needs the most
 * care: both encodings write its count and then its keys, the deep copy rebuilds it, the shadow
 * copy shares it, and release drops it to null. Reading or initDefault creates a fresh set when
 * none exists, so a released instance can be filled again.
 */
using ShineEngine;

///
/// VIP等级数据
///
public class VipLvData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6249;
	
	/// <summary>
	/// vipId
	/// </summary>
	public int vipId;
	
	/// <summary>
	/// 当前账号等级类型
	/// </summary>
	public int currentLv;
	
	/// <summary>
	/// 领取客户端特权记录
	/// </summary>
	public IntIntMap cltRewarded;
	
	/// <summary>
	/// 领取的奖励记录
	/// </summary>
	public IntSet rewardRecord;
	
	public VipLvData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "VipLvData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _readLen=stream.startReadObj();
		
		vipId=stream.readInt();
		currentLv=stream.readInt();
		
		{
			// The count says how many ints follow; an existing set is cleared and pre-sized to
			// reuse its storage, otherwise a new one is made.
			int len=stream.readLen();
			
			if(rewardRecord!=null)
			{
				rewardRecord.clear();
				rewardRecord.ensureCapacity(len);
			}
			else
			{
				rewardRecord=new IntSet();
			}
			
			IntSet mapT=rewardRecord;
			int value;
			
			// Counts down only to read len ints; order does not matter for a set, and repeated
			// values in the stream collapse into one entry.
			for(int i=len-1;i>=0;--i)
			{
				value=stream.readInt();
				
				mapT.add(value);
			}
		}
		
		stream.endReadObj(_readLen);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(vipId);
		stream.writeInt(currentLv);
		
		if(rewardRecord!=null)
		{
			// The count is size(), the number of stored values, not the length of the key array.
			stream.writeLen(rewardRecord.size());
			
			if(!rewardRecord.isEmpty())
			{
				// Only keys different from the free value are written, and the reader expects
				// exactly size() of them after the count. Example: {3, 7} writes 2, then the two
				// values.
				int freeValue=rewardRecord.getFreeValue();
				int[] keys=rewardRecord.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int key=keys[i];
					if(key!=freeValue)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			// With no set, nullObjError is called instead of writing a count.
			nullObjError("rewardRecord");
		}
		
		stream.endWriteObj(_writeLenPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		vipId=stream.readInt();
		currentLv=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(rewardRecord!=null)
			{
				rewardRecord.clear();
				rewardRecord.ensureCapacity(len);
			}
			else
			{
				rewardRecord=new IntSet();
			}
			
			IntSet mapT=rewardRecord;
			int value;
			
			for(int i=len-1;i>=0;--i)
			{
				value=stream.readInt();
				
				mapT.add(value);
			}
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(vipId);
		stream.writeInt(currentLv);
		
		if(rewardRecord!=null)
		{
			stream.writeLen(rewardRecord.size());
			
			if(!rewardRecord.isEmpty())
			{
				int freeValue=rewardRecord.getFreeValue();
				int[] keys=rewardRecord.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int key=keys[i];
					if(key!=freeValue)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			nullObjError("rewardRecord");
		}
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is VipLvData))
			return;
		
		VipLvData dataT=(VipLvData)data;
		
		vipId=dataT.vipId;
		currentLv=dataT.currentLv;
		// Shares the same IntSet instance, so later changes through either object show in both.
		rewardRecord=dataT.rewardRecord;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is VipLvData))
			return;
		
		VipLvData dataT=(VipLvData)data;
		
		vipId=dataT.vipId;
		currentLv=dataT.currentLv;
		// Builds a separate set holding the same keys, reusing this instance's set when it has
		// one.
		if(dataT.rewardRecord!=null)
		{
			if(rewardRecord!=null)
			{
				rewardRecord.clear();
				rewardRecord.ensureCapacity(dataT.rewardRecord.size());
			}
			else
			{
				rewardRecord=new IntSet();
			}
			
			IntSet re=rewardRecord;
			
			if(!dataT.rewardRecord.isEmpty())
			{
				int freeValue=dataT.rewardRecord.getFreeValue();
				int[] keys=dataT.rewardRecord.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int key=keys[i];
					if(key!=freeValue)
					{
						re.add(key);
					}
				}
			}
		}
		else
		{
			// A null source set leaves this one null as well and is reported through nullObjError.
			rewardRecord=null;
			nullObjError("rewardRecord");
		}
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		VipLvData dataT=(VipLvData)data;
		
		if(this.vipId!=dataT.vipId)
			return false;
		
		if(this.currentLv!=dataT.currentLv)
			return false;
		
		// Sets are equal when sizes match and every key here is found in the other. Example: {1,2}
		// vs {1,3} both have size 2, but 2 is missing from the other, so false. Both null is
		// equal; one null is not.
		if(dataT.rewardRecord!=null)
		{
			if(this.rewardRecord==null)
				return false;
			
			if(this.rewardRecord.size()!=dataT.rewardRecord.size())
				return false;
			
			IntSet boT=dataT.rewardRecord;
			
			if(!rewardRecord.isEmpty())
			{
				int freeValue=rewardRecord.getFreeValue();
				int[] keys=rewardRecord.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int key=keys[i];
					if((key!=freeValue) && !boT.contains(key))
					{
						return false;
					}
				}
			}
		}
		else
		{
			if(this.rewardRecord!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("vipId");
		writer.sb.Append(':');
		writer.sb.Append(vipId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currentLv");
		writer.sb.Append(':');
		writer.sb.Append(currentLv);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardRecord");
		writer.sb.Append(':');
		// Prints "Set<int>(n)" followed by one key per line inside braces, or "Set<int>=null".
		writer.sb.Append("Set<int>");
		if(rewardRecord!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewardRecord.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!rewardRecord.isEmpty())
			{
				int freeValue=rewardRecord.getFreeValue();
				int[] keys=rewardRecord.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int key=keys[i];
					if(key!=freeValue)
					{
						writer.writeTabs();
						writer.sb.Append(key);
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
		
	}

	public override void initDefault()
	{
		// Gives a new instance an empty reward set so it can be written without reaching
		// nullObjError.
		rewardRecord=new IntSet();
	}

	protected override void toRelease(DataPool pool)
	{
		vipId=0;
		currentLv=0;
		// The set is dropped, not cleared; the next read or initDefault allocates a new one.
		rewardRecord=null;
		
	}

}
