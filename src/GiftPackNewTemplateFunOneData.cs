/*
 * Holds a set of int entries, a long startTime and a bool endCharge, and moves them between byte
 * streams, other instances and text. On the wire the order is receiveSet, then startTime, then
 * endCharge, which is not the declaration order, and each format's reader and writer must agree on
 * it. The full format brackets the fields with the start and end object calls, while the simple
 * format writes the same fields bare. Copying comes in a reference-sharing shadow form and a
 * member-by-member form.
 */
using ShineEngine;

/// <summary>
/// 模板礼包(生成代码,不要手动修改)
/// </summary>
public class GiftPackNewTemplateFunOneData:BaseData
{
	/// <summary>
	/// dataID:6290
	/// </summary>
	public const int dataID=6290;
	
	/// <summary>
	/// point.已领取的档位
	/// </summary>
	public IntSet receiveSet;
	
	public bool endCharge;
	
	public long startTime;
	
	
	public GiftPackNewTemplateFunOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "GiftPackNewTemplateFunOneData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _subLen=stream.startReadObj();
		
		// Reads the member count first, then that many ints. A non-null set is cleared and kept as
		// the same instance, while a null field gets a new set.
		int _len=stream.readLen();
		if(receiveSet!=null)
		{
			receiveSet.clear();
			receiveSet.ensureCapacity(_len);
		}
		else
		{
			receiveSet=new IntSet();
		}
		
		IntSet v=receiveSet;
		int v1;
		
		for(int i=_len-1;i>=0;--i)
		{
			v1=stream.readInt();
			v.add(v1);
		}
		
		// startTime is read before endCharge to match toWriteBytesFull. Swapping these two reads
		// would misread both the long and the bool.
		startTime=stream.readLong();
		endCharge=stream.readBoolean();
		stream.endReadObj(_subLen);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		
		if(receiveSet!=null)
		{
			stream.writeLen(receiveSet.size());
			
			if(!receiveSet.isEmpty())
			{
				// Walks the raw key table from the end and skips slots equal to the free value, so
				// only real members are written. With members {1,4} the stream holds a count of 2
				// followed by two ints.
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveSet");
		}
		
		stream.writeLong(startTime);
		stream.writeBoolean(endCharge);
		stream.endWriteObj(_subLen);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len=stream.readLen();
		if(receiveSet!=null)
		{
			receiveSet.clear();
			receiveSet.ensureCapacity(_len);
		}
		else
		{
			receiveSet=new IntSet();
		}
		
		IntSet v=receiveSet;
		int v1;
		
		for(int i=_len-1;i>=0;--i)
		{
			v1=stream.readInt();
			v.add(v1);
		}
		
		startTime=stream.readLong();
		endCharge=stream.readBoolean();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as the full write but without the object bracket, matching
		// toReadBytesSimple, which reads no bracket either.
		if(receiveSet!=null)
		{
			stream.writeLen(receiveSet.size());
			
			if(!receiveSet.isEmpty())
			{
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveSet");
		}
		
		stream.writeLong(startTime);
		stream.writeBoolean(endCharge);
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GiftPackNewTemplateFunOneData))
			return;
		
		GiftPackNewTemplateFunOneData mData=(GiftPackNewTemplateFunOneData)data;
		
		// Both objects then share one IntSet, so a later add on either side shows in the other.
		receiveSet=mData.receiveSet;
		
		startTime=mData.startTime;
		
		endCharge=mData.endCharge;
		
	}
	
	/** 复制(因为是final的不能被继承,所以不会有问题) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GiftPackNewTemplateFunOneData))
			return;
		
		GiftPackNewTemplateFunOneData mData=(GiftPackNewTemplateFunOneData)data;
		
		// Rebuilds this object's set from the source's members, so the two sets are independent
		// afterwards. A null source leaves this field null and is reported through nullObjError.
		if(mData.receiveSet!=null)
		{
			if(receiveSet!=null)
			{
				receiveSet.clear();
				receiveSet.ensureCapacity(mData.receiveSet.size());
			}
			else
			{
				receiveSet=new IntSet();
			}
			
			IntSet v=receiveSet;
			int v1;
			
			if(!mData.receiveSet.isEmpty())
			{
				int freeVal=mData.receiveSet.getFreeValue();
				int[] table=mData.receiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal)
					{
						v1=table[i];
						
						v.add(v1);
					}
				}
			}
		}
		else
		{
			receiveSet=null;
			nullObjError("receiveSet");
		}
		
		startTime=mData.startTime;
		
		endCharge=mData.endCharge;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a check, so it has to be a GiftPackNewTemplateFunOneData.
		GiftPackNewTemplateFunOneData mData=(GiftPackNewTemplateFunOneData)data;
		
		if(mData.receiveSet!=null)
		{
			if(receiveSet==null)
				return false;
			
			// A size mismatch returns early. With equal sizes, finding each of this set's members
			// in the other set is enough to show that the sets match.
			if(receiveSet.size()!=mData.receiveSet.size())
			{
				return false;
			}
			
			IntSet v=mData.receiveSet;
			
			if(!receiveSet.isEmpty())
			{
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i] !=freeVal && !v.contains(table[i]))
					{
						return false;
					}
				}
			}
		}
		else if(receiveSet!=null)
		{
			return false;
		}
		if(startTime!=mData.startTime)
			return false;
		if(endCharge!=mData.endCharge)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("receiveSet");
		writer.sb.Append(':');
		// Prints the set as Set<int>(n) followed by a braced list of members, one per line in
		// key-table order, or as Set<int>=null when the field is null.
		writer.sb.Append("Set<int>");
		
		if(receiveSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receiveSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!receiveSet.isEmpty())
			{
				int[] values=receiveSet.getKeys();
				int freeVal=receiveSet.getFreeValue();
				
				for(int i=values.Length-1;i>=0;--i)
				{
					int v=values[i];
					if(v!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("endCharge");
		writer.sb.Append(':');
		writer.sb.Append(endCharge);
		writer.writeEnter();
	}
	
	//way
	
	public override void initDefault()
	{
		// Only the set needs creating, because startTime and endCharge already start at 0 and
		// false as C# field defaults.
		receiveSet=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets the fields for reuse. The set goes to null, so initDefault or a stream read must
		// run before this object is written again.
		receiveSet=null;
		startTime=0L;
		endCharge=false;
	}
}
