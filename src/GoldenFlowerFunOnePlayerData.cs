/*
 * Carries two flags, a coin total and a list of card ints for one participant, and implements the
 * BaseData hooks that move them into and out of a byte stream, copy, compare, print and reset
 * them. Every read and write pair uses the same order: isPlayer, totalCoin, isOut, then a length
 * followed by the card ints. The full forms wrap that body in startReadObj/startWriteObj markers
 * and the simple forms do not, so bytes written by one form can be read back only by the matching
 * form. toRelease leaves pokerList null, and initDefault or any read gives it a list again.
 */
using ShineEngine;

/** 玩家数据 */
public class GoldenFlowerFunOnePlayerData:BaseData
{
	/** 数据ID */
	public const int dataID=6276;

	/** 是否玩家 */
	public bool isPlayer;
	/** 总奖池 */
	public int totalCoin;
	/** isOut */
	public bool isOut;
	/** 扑克列表 */
	public IntList pokerList;

	public GoldenFlowerFunOnePlayerData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "GoldenFlowerFunOnePlayerData";
	}

	/** 读取字节流(完整) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// __lenPos is the marker startReadObj returns; it is handed back to endReadObj after the
		// last field to close this object's extent.
		int __lenPos=stream.startReadObj();
		
		isPlayer=stream.readBoolean();
		totalCoin=stream.readInt();
		isOut=stream.readBoolean();
		
		// An existing list is cleared and reused rather than replaced, so any holder of the old
		// reference sees the new contents; a null list, as left by toRelease, is created fresh.
		int pokerListLen=stream.readLen();
		
		if(pokerList!=null)
		{
			pokerList.clear();
			pokerList.ensureCapacity(pokerListLen);
		}
		else
		{
			pokerList=new IntList();
		}
		
		IntList pokerListO=this.pokerList;
		
		// The counter only counts down the read length; elements are still appended in stream
		// order, so for a length of 3 with ints a, b, c they end up at indexes 0, 1, 2.
		for(int pokerListI=pokerListLen-1;pokerListI>=0;--pokerListI)
		{
			int pokerListT;
			pokerListT=stream.readInt();
			
			pokerListO.add(pokerListT);
		}
		
		stream.endReadObj(__lenPos);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int __lenPos=stream.startWriteObj();
		
		stream.writeBoolean(isPlayer);
		
		stream.writeInt(totalCoin);
		
		stream.writeBoolean(isOut);
		
		// A null pokerList writes no length and no values and is reported through nullObjError.
		if(pokerList!=null)
		{
			int pokerListLen=pokerList.size();
			
			stream.writeLen(pokerListLen);
			
			// For an empty list only the length 0 is written, which the reader turns back into an
			// empty list.
			if(!pokerList.isEmpty())
			{
				int[] pokerListValues=pokerList.getValues();
				int pokerListV;
				
				for(int pokerListI=0,pokerListLen2=pokerList.length();pokerListI<pokerListLen2;++pokerListI)
				{
					pokerListV=pokerListValues[pokerListI];
					
					stream.writeInt(pokerListV);
				}
			}
		}
		else
		{
			nullObjError("pokerList");
		}
		
		stream.endWriteObj(__lenPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full read but without the startReadObj/endReadObj wrapper, so it
		// pairs only with toWriteBytesSimple.
		isPlayer=stream.readBoolean();
		
		totalCoin=stream.readInt();
		
		isOut=stream.readBoolean();
		
		int pokerListLen=stream.readLen();
		
		if(pokerList!=null)
		{
			pokerList.clear();
			pokerList.ensureCapacity(pokerListLen);
		}
		else
		{
			pokerList=new IntList();
		}
		
		IntList pokerListO=this.pokerList;
		
		for(int pokerListI=pokerListLen-1;pokerListI>=0;--pokerListI)
		{
			int pokerListT;
			pokerListT=stream.readInt();
			
			pokerListO.add(pokerListT);
		}
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isPlayer);
		
		stream.writeInt(totalCoin);
		
		stream.writeBoolean(isOut);
		
		if(pokerList!=null)
		{
			int pokerListLen=pokerList.size();
			
			stream.writeLen(pokerListLen);
			
			if(!pokerList.isEmpty())
			{
				int[] pokerListValues=pokerList.getValues();
				int pokerListV;
				
				for(int pokerListI=0,pokerListLen2=pokerList.length();pokerListI<pokerListLen2;++pokerListI)
				{
					pokerListV=pokerListValues[pokerListI];
					
					stream.writeInt(pokerListV);
				}
			}
		}
		else
		{
			nullObjError("pokerList");
		}
	}

	/** 复制(潜拷贝)(浅拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is ignored and leaves this object unchanged.
		if(!(data is GoldenFlowerFunOnePlayerData))
			return;
		
		GoldenFlowerFunOnePlayerData mData=(GoldenFlowerFunOnePlayerData)data;
		
		isPlayer=mData.isPlayer;
		
		totalCoin=mData.totalCoin;
		
		isOut=mData.isOut;
		
		// Only the reference is copied, so both objects share one list and a change made through
		// either is seen by the other.
		pokerList=mData.pokerList;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is GoldenFlowerFunOnePlayerData))
			return;
		
		GoldenFlowerFunOnePlayerData mData=(GoldenFlowerFunOnePlayerData)data;
		
		isPlayer=mData.isPlayer;
		
		totalCoin=mData.totalCoin;
		
		isOut=mData.isOut;
		
		// Unlike toShadowCopy, the elements are copied into this object's own list, reusing it
		// when present, so later edits to the source list do not reach this object.
		if(mData.pokerList!=null)
		{
			if(pokerList!=null)
			{
				pokerList.clear();
				pokerList.ensureCapacity(mData.pokerList.size());
			}
			else
			{
				pokerList=new IntList();
			}
			
			IntList pokerListO=this.pokerList;
			
			if(!mData.pokerList.isEmpty())
			{
				int[] pokerListValues=mData.pokerList.getValues();
				int pokerListV;
				
				for(int pokerListI=0,pokerListLen=mData.pokerList.length();pokerListI<pokerListLen;++pokerListI)
				{
					pokerListV=pokerListValues[pokerListI];
					
					pokerListO.add(pokerListV);
				}
			}
		}
		else
		{
			// A null source list leaves this list null too, and the case is reported through
			// nullObjError.
			pokerList=null;
			nullObjError("pokerList");
		}
	}

	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so the argument must already be a GoldenFlowerFunOnePlayerData;
		// any other type throws InvalidCastException here.
		GoldenFlowerFunOnePlayerData mData=(GoldenFlowerFunOnePlayerData)data;
		
		if(isPlayer!=mData.isPlayer)
			return false;
		
		if(totalCoin!=mData.totalCoin)
			return false;
		
		if(isOut!=mData.isOut)
			return false;
		
		// Two null lists count as equal, a null and a non-null list do not, and two lists
		// otherwise match when their sizes and each element at the same index match.
		if(mData.pokerList!=null)
		{
			if(this.pokerList==null)
				return false;
			
			if(this.pokerList.size()!=mData.pokerList.size())
				return false;
			
			IntList pokerList=this.pokerList;
			IntList pokerListT=mData.pokerList;
			
			int pokerListLen=pokerList.size();
			int a;
			int b;
			
			for(int i=0;i<pokerListLen;++i)
			{
				a=pokerList.get(i);
				b=pokerListT.get(i);
				
				if(a!=b)
					return false;
			}
		}
		else if(pokerList!=null)
		{
			return false;
		}
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("isPlayer");writer.sb.Append(':');writer.sb.Append(isPlayer);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("totalCoin");writer.sb.Append(':');writer.sb.Append(totalCoin);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isOut");writer.sb.Append(':');writer.sb.Append(isOut);writer.writeEnter();
		// Prints the list as its type name, the count in parentheses and one index:value line per
		// element inside braces, e.g. List<int>(2) followed by 0:12 and 1:30; a null list prints
		// =null.
		writer.writeTabs();writer.sb.Append("pokerList");writer.sb.Append(':');writer.sb.Append("List<int>");
		
		if(pokerList!=null)
		{
			IntList pokerList=this.pokerList;
			int pokerListLen=pokerList.size();
			
			writer.sb.Append('(');writer.sb.Append(pokerListLen);writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			int pokerListV;
			for(int pokerListI=0;pokerListI<pokerListLen;++pokerListI)
			{
				pokerListV=pokerList.get(pokerListI);
				
				writer.writeTabs();writer.sb.Append(pokerListI);writer.sb.Append(':');writer.sb.Append(pokerListV);writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}

	/// <summary>
	/// Resets every field for return to the pool; pokerList becomes null, so a released object
	/// needs initDefault, a read or toCopy before its list is used.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		isPlayer=false;
		totalCoin=0;
		isOut=false;
		pokerList=null;
	}
	
	/// <summary>
	/// Only pokerList needs an initial value; the other fields already default to false and 0.
	/// </summary>
	public override void initDefault()
	{
		pokerList=new IntList();
	}
}
