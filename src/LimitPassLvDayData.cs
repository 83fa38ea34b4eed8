/*
 * Holds an ordered list of ids, a count of used passes and a set of received ids. The binary
 * methods write idList, then passNum, then receiveIDs; the full form also brackets them with start
 * and end object calls. The list keeps its order through serialization, copying and equality. The
 * set is written and compared without regard to order, and its free value is skipped. Shallow copy
 * shares both collections, deep copy rebuilds them, and toRelease drops them, so initDefault or a
 * read must supply new ones.
 */
using ShineEngine;

/// <summary>
/// 限时通关关卡
/// </summary>
public class LimitPassLvDayData:BaseData
{
	/** 领取ids */
	public IntList idList;
	/** 消耗的次数 */
	public int passNum;
	/** 领取id记录 */
	public IntSet receiveIDs;
	
	public const int dataID=6284;
	
	public LimitPassLvDayData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "LimitPassLvDayData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int position = stream.startReadObj();
		// The list is cleared or created, then refilled. The counter counts down but is not used
		// as an index, so values are added in the order read: a stream of 3, 9, 4 gives 3, 9, 4.
		int idListLen=stream.readLen();
		if(idList!=null)
		{
			idList.clear();
			idList.ensureCapacity(idListLen);
		}
		else
		{
			idList=new IntList();
		}
		IntList idListT=this.idList;
		for(int idListI=idListLen - 1;idListI >= 0;--idListI)
		{
			int v_1 = stream.readInt();
			idListT.add(v_1);
		}
		// passNum sits between the two collections in the stream, so it can only be read after
		// every idList value is consumed.
		this.passNum=stream.readInt();
		int receiveIDsLen=stream.readLen();
		if(receiveIDs!=null)
		{
			receiveIDs.clear();
			receiveIDs.ensureCapacity(receiveIDsLen);
		}
		else
		{
			receiveIDs=new IntSet();
		}
		IntSet receiveIDsT=this.receiveIDs;
		// Set entries may arrive in any order, and adding them rebuilds the same set.
		for(int receiveIDsI=receiveIDsLen - 1;receiveIDsI >= 0;--receiveIDsI)
		{
			int k_1 = stream.readInt();
			receiveIDsT.add(k_1);
		}
		stream.endReadObj(position);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int position = stream.startWriteObj();
		if(idList!=null)
		{
			// Writes the count, then values from index 0 upward, so the reader's in-order adds
			// restore the same sequence. The loop is bounded by length() rather than the Length of
			// the getValues array.
			stream.writeLen(idList.size());
			if(!idList.isEmpty())
			{
				int[] idListValues=idList.getValues();
				for(int idListI=0,idListLen=idList.length();idListI < idListLen;++idListI)
				{
					int v_1=idListValues[idListI];
					stream.writeInt(v_1);
				}
			}
		}
		else
		{
			nullObjError("idList");
		}
		stream.writeInt(this.passNum);
		if(receiveIDs!=null)
		{
			stream.writeLen(receiveIDs.size());
			if(!receiveIDs.isEmpty())
			{
				// Key slots equal to the free value are skipped, so only stored keys follow the
				// count.
				int receiveIDsFreeVal=receiveIDs.getFreeValue();
				int[] receiveIDsKeys=receiveIDs.getKeys();
				for(int receiveIDsI=receiveIDsKeys.Length - 1;receiveIDsI >= 0;--receiveIDsI)
				{
					int k_1=receiveIDsKeys[receiveIDsI];
					if(k_1!=receiveIDsFreeVal)
					{
						stream.writeInt(k_1);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveIDs");
		}
		
		stream.endWriteObj(position);
	}
	
	/// <summary>
	/// Same order as toReadBytesFull without the object bracketing, so it pairs only with
	/// toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int idListLen=stream.readLen();
		if(idList!=null)
		{
			idList.clear();
			idList.ensureCapacity(idListLen);
		}
		else
		{
			idList=new IntList();
		}
		IntList idListT=this.idList;
		for(int idListI=idListLen - 1;idListI >= 0;--idListI)
		{
			int v_1 = stream.readInt();
			idListT.add(v_1);
		}
		this.passNum=stream.readInt();
		int receiveIDsLen=stream.readLen();
		if(receiveIDs!=null)
		{
			receiveIDs.clear();
			receiveIDs.ensureCapacity(receiveIDsLen);
		}
		else
		{
			receiveIDs=new IntSet();
		}
		IntSet receiveIDsT=this.receiveIDs;
		for(int receiveIDsI=receiveIDsLen - 1;receiveIDsI >= 0;--receiveIDsI)
		{
			int k_1 = stream.readInt();
			receiveIDsT.add(k_1);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(idList!=null)
		{
			stream.writeLen(idList.size());
			if(!idList.isEmpty())
			{
				int[] idListValues=idList.getValues();
				for(int idListI=0,idListLen=idList.length();idListI < idListLen;++idListI)
				{
					int v_1=idListValues[idListI];
					stream.writeInt(v_1);
				}
			}
		}
		else
		{
			nullObjError("idList");
		}
		stream.writeInt(this.passNum);
		if(receiveIDs!=null)
		{
			stream.writeLen(receiveIDs.size());
			if(!receiveIDs.isEmpty())
			{
				int receiveIDsFreeVal=receiveIDs.getFreeValue();
				int[] receiveIDsKeys=receiveIDs.getKeys();
				for(int receiveIDsI=receiveIDsKeys.Length - 1;receiveIDsI >= 0;--receiveIDsI)
				{
					int k_1=receiveIDsKeys[receiveIDsI];
					if(k_1!=receiveIDsFreeVal)
					{
						stream.writeInt(k_1);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveIDs");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is LimitPassLvDayData))
			return;
		
		LimitPassLvDayData mData=(LimitPassLvDayData)data;
		
		// Both collection references are shared with the source, not copied, so changes through
		// either object show in both.
		this.idList=mData.idList;
		this.passNum=mData.passNum;
		this.receiveIDs=mData.receiveIDs;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is LimitPassLvDayData))
			return;
		
		LimitPassLvDayData mData=(LimitPassLvDayData)data;
		
		// Deep copy: the list is cleared and refilled in index order, so order is kept. A null
		// source list makes this list null and calls nullObjError, after which the copy goes on to
		// passNum and receiveIDs.
		if(mData.idList!=null)
		{
			if(idList!=null)
			{
				idList.clear();
				idList.ensureCapacity(mData.idList.size());
			}
			else
			{
				idList=new IntList();
			}
			IntList toIdList=idList;
			if(!mData.idList.isEmpty())
			{
				int[] idListValues=mData.idList.getValues();
				for(int idListI=0,idListLen=mData.idList.length();idListI < idListLen;++idListI)
				{
					int v_1=idListValues[idListI];
					int v2=((int)v_1);
					toIdList.add(v2);
				}
			}
		}
		else
		{
			idList=null;
			nullObjError("idList");
		}
		this.passNum=mData.passNum;
		if(mData.receiveIDs!=null)
		{
			if(receiveIDs!=null)
			{
				receiveIDs.clear();
				receiveIDs.ensureCapacity(mData.receiveIDs.size());
			}
			else
			{
				receiveIDs=new IntSet();
			}
			IntSet toReceiveIDs=receiveIDs;
			if(!mData.receiveIDs.isEmpty())
			{
				int receiveIDsFreeVal=mData.receiveIDs.getFreeValue();
				int[] receiveIDsKeys=mData.receiveIDs.getKeys();
				for(int receiveIDsI=receiveIDsKeys.Length - 1;receiveIDsI >= 0;--receiveIDsI)
				{
					int k_1=receiveIDsKeys[receiveIDsI];
					if(k_1!=receiveIDsFreeVal)
					{
						int k2=((int)k_1);
						toReceiveIDs.add(k2);
					}
				}
			}
		}
		else
		{
			receiveIDs=null;
			nullObjError("receiveIDs");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be a LimitPassLvDayData.
		LimitPassLvDayData mData=(LimitPassLvDayData)data;
		
		// List equality is by position: the lists must have the same size and the same value at
		// each index, so [1,2] and [2,1] differ. Null on both sides counts as equal.
		if(mData.idList!=null)
		{
			if(idList==null)
				return false;
			if(idList.size()!=mData.idList.size())
			{
				return false;
			}
			IntList thisIdList=idList;
			IntList otherIdList=mData.idList;
			for(int idListLen=thisIdList.size(),idListI=0;idListI < idListLen;++idListI)
			{
				int v_1=thisIdList.get(idListI);
				int otherV_1=otherIdList.get(idListI);
				if(v_1!=otherV_1)
				{
					return false;
				}
			}
		}
		else if(idList!=null)
		{
			return false;
		}
		if(this.passNum!=mData.passNum)
			return false;
		// Set equality ignores order: equal sizes plus every key of this set found in the other,
		// so {5,8} equals {8,5}.
		if(mData.receiveIDs!=null)
		{
			if(receiveIDs==null)
				return false;
			if(receiveIDs.size()!=mData.receiveIDs.size())
			{
				return false;
			}
			IntSet otherReceiveIDs=mData.receiveIDs;
			if(!receiveIDs.isEmpty())
			{
				int receiveIDsFreeVal=receiveIDs.getFreeValue();
				int[] receiveIDsKeys=receiveIDs.getKeys();
				for(int receiveIDsI=receiveIDsKeys.Length - 1;receiveIDsI >= 0;--receiveIDsI)
				{
					int k_1=receiveIDsKeys[receiveIDsI];
					if(k_1!=receiveIDsFreeVal && !otherReceiveIDs.contains(k_1))
					{
						return false;
					}
				}
			}
		}
		else if(receiveIDs!=null)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// List entries print as "index:value" lines, such as "0:12", while set entries print the key
	/// alone. A null collection prints "=null" after its type name.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("idList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(idList!=null)
		{
			IntList thisIdList=idList;
			int idListLen=thisIdList.size();
			writer.sb.Append('(');
			writer.sb.Append(idListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int idListI=0;idListI < idListLen;++idListI)
			{
				int v_1=thisIdList.get(idListI);
				writer.writeTabs();
				writer.sb.Append(idListI);
				writer.sb.Append(':');
				writer.sb.Append(v_1);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("passNum");
		writer.sb.Append(':');
		writer.sb.Append(passNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("receiveIDs");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(receiveIDs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receiveIDs.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!receiveIDs.isEmpty())
			{
				int val_receiveIDsFreeVal=receiveIDs.getFreeValue();
				int[] receiveIDsKeys=receiveIDs.getKeys();
				for(int receiveIDsI=receiveIDsKeys.Length - 1;receiveIDsI >= 0;--receiveIDsI)
				{
					int k_1=receiveIDsKeys[receiveIDsI];
					if(k_1!=val_receiveIDsFreeVal)
					{
						writer.writeTabs();
						writer.sb.Append(k_1);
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
	
	/// <summary>
	/// Gives a new object empty collections; the read methods also create them when they are null.
	/// </summary>
	public override void initDefault()
	{
		idList=new IntList();
		receiveIDs=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Collections are dropped, not cleared, so any object that shared them through
		// toShadowCopy keeps their contents.
		this.idList=null;
		this.passNum=0;
		this.receiveIDs=null;
	}
}
