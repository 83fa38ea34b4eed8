/*
 * Stores two counters and a set of int IDs, and implements the BaseData overrides that serialize,
 * copy, compare, print and reset them. The fields travel in a fixed order, index, passNum, then
 * the set as a length and its members, and each reader must match the writer of the same form; the
 * full form adds object markers around them. The set is rebuilt in place when one already exists,
 * and equality treats it as unordered.
 */
using ShineEngine;

public class ActivityLimitTimePassLevelPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13165;
	/// <summary>
	/// 索引
	/// </summary>
	public int index;
	/// <summary>
	/// 通过次数
	/// </summary>
	public int passNum;
	/// <summary>
	/// 已领取关卡奖励ID
	/// </summary>
	public IntSet receiveIDs;
	
	public ActivityLimitTimePassLevelPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ActivityLimitTimePassLevelPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		index=stream.readInt();
		
		passNum=stream.readInt();
		
		// The member count is read after both ints; an existing set is cleared and grown, and a
		// missing one is created before the members are added.
		int receiveIDs_len=stream.readLen();
		if(receiveIDs!=null)
		{
			receiveIDs.clear();
			receiveIDs.ensureCapacity(receiveIDs_len);
		}
		else
		{
			receiveIDs=new IntSet();
		}
		
		IntSet receiveIDs_inv=receiveIDs;
		
		// Each readInt here is one member; the loop runs receiveIDs_len times whatever the
		// counter's direction.
		for(int receiveIDs_i=receiveIDs_len-1;receiveIDs_i>=0;--receiveIDs_i)
		{
			int receiveIDs_v;
			receiveIDs_v=stream.readInt();
			
			receiveIDs_inv.add(receiveIDs_v);
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		stream.writeInt(index);
		
		stream.writeInt(passNum);
		
		if(receiveIDs!=null)
		{
			stream.writeLen(receiveIDs.size());
			
			if(!receiveIDs.isEmpty())
			{
				// Slots holding getFreeValue are unused and skipped, so only stored IDs are
				// written; a set {4, 9} writes 2 and then both IDs in slot order.
				int receiveIDs_eV=receiveIDs.getFreeValue();
				int[] receiveIDs_ks=receiveIDs.getKeys();
				for(int receiveIDs_i=receiveIDs_ks.Length-1;receiveIDs_i>=0;--receiveIDs_i)
				{
					if(receiveIDs_ks[receiveIDs_i]!=receiveIDs_eV)
					{
						int receiveIDs_k=receiveIDs_ks[receiveIDs_i];
						stream.writeInt(receiveIDs_k);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveIDs");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// Reads the same three fields as the full form, minus the object markers, and must stay in
	/// step with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		index=stream.readInt();
		
		passNum=stream.readInt();
		
		int receiveIDs_len=stream.readLen();
		if(receiveIDs!=null)
		{
			receiveIDs.clear();
			receiveIDs.ensureCapacity(receiveIDs_len);
		}
		else
		{
			receiveIDs=new IntSet();
		}
		
		IntSet receiveIDs_inv=receiveIDs;
		
		for(int receiveIDs_i=receiveIDs_len-1;receiveIDs_i>=0;--receiveIDs_i)
		{
			int receiveIDs_v;
			receiveIDs_v=stream.readInt();
			
			receiveIDs_inv.add(receiveIDs_v);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(index);
		
		stream.writeInt(passNum);
		
		if(receiveIDs!=null)
		{
			stream.writeLen(receiveIDs.size());
			
			if(!receiveIDs.isEmpty())
			{
				int receiveIDs_eV=receiveIDs.getFreeValue();
				int[] receiveIDs_ks=receiveIDs.getKeys();
				for(int receiveIDs_i=receiveIDs_ks.Length-1;receiveIDs_i>=0;--receiveIDs_i)
				{
					if(receiveIDs_ks[receiveIDs_i]!=receiveIDs_eV)
					{
						int receiveIDs_k=receiveIDs_ks[receiveIDs_i];
						stream.writeInt(receiveIDs_k);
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
		if(!(data is ActivityLimitTimePassLevelPartData))
			return;
		
		ActivityLimitTimePassLevelPartData mData=(ActivityLimitTimePassLevelPartData)data;
		
		this.index=mData.index;
		
		this.passNum=mData.passNum;
		
		// The set itself is shared, while index and passNum are copied by value.
		this.receiveIDs=mData.receiveIDs;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityLimitTimePassLevelPartData))
			return;
		
		ActivityLimitTimePassLevelPartData mData=(ActivityLimitTimePassLevelPartData)data;
		
		this.index=mData.index;
		
		this.passNum=mData.passNum;
		
		// Copies the members one by one into this object's own set, so later changes to either set
		// do not affect the other; a null source set makes this one null too.
		if(mData.receiveIDs!=null)
		{
			if(this.receiveIDs!=null)
			{
				this.receiveIDs.clear();
				this.receiveIDs.ensureCapacity(mData.receiveIDs.size());
			}
			else
			{
				this.receiveIDs=new IntSet();
			}
			
			IntSet receiveIDsT=this.receiveIDs;
			
			if(!mData.receiveIDs.isEmpty())
			{
				int receiveIDs_eV=mData.receiveIDs.getFreeValue();
				int[] receiveIDs_ks=mData.receiveIDs.getKeys();
				for(int receiveIDs_i=receiveIDs_ks.Length-1;receiveIDs_i>=0;--receiveIDs_i)
				{
					if(receiveIDs_ks[receiveIDs_i]!=receiveIDs_eV)
					{
						int receiveIDs_k;
						receiveIDs_k=receiveIDs_ks[receiveIDs_i];
						receiveIDsT.add(receiveIDs_k);
					}
				}
			}
		}
		else
		{
			this.receiveIDs=null;
			nullObjError("receiveIDs");
		}
	}
	
	/// <summary>
	/// The ints are compared first and return false at the first mismatch. For the set, equal sizes
	/// plus every member here being contained in mData's set decide the result, so {4, 9} equals
	/// {9, 4}.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ActivityLimitTimePassLevelPartData mData=(ActivityLimitTimePassLevelPartData)data;
		
		if(index!=mData.index)
			return false;
		
		if(passNum!=mData.passNum)
			return false;
		
		if(mData.receiveIDs!=null)
		{
			if(this.receiveIDs==null)
				return false;
			
			if(this.receiveIDs.size()!=mData.receiveIDs.size())
			{
				return false;
			}
			
			IntSet receiveIDsT=mData.receiveIDs;
			
			if(!this.receiveIDs.isEmpty())
			{
				int receiveIDs_eV=this.receiveIDs.getFreeValue();
				int[] receiveIDs_ks=this.receiveIDs.getKeys();
				for(int receiveIDs_i=receiveIDs_ks.Length-1;receiveIDs_i>=0;--receiveIDs_i)
				{
					if(receiveIDs_ks[receiveIDs_i]!=receiveIDs_eV)
					{
						int receiveIDs_k=receiveIDs_ks[receiveIDs_i];
						if(!receiveIDsT.contains(receiveIDs_k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(this.receiveIDs!=null)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("passNum");
		writer.sb.Append(':');
		writer.sb.Append(passNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("receiveIDs");
		writer.sb.Append(':');
		// Prints Set<int>(n) followed by a braced block with one tabbed ID per line, or =null when
		// the set is absent.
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
				int receiveIDs_eV=receiveIDs.getFreeValue();
				int[] receiveIDs_ks=receiveIDs.getKeys();
				for(int receiveIDs_i=receiveIDs_ks.Length-1;receiveIDs_i>=0;--receiveIDs_i)
				{
					if(receiveIDs_ks[receiveIDs_i]!=receiveIDs_eV)
					{
						int receiveIDs_k=receiveIDs_ks[receiveIDs_i];
						writer.writeTabs();
						writer.sb.Append(receiveIDs_k);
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
		// Only the set needs creating; index and passNum already start at 0 as int fields.
		this.receiveIDs=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Both counters return to 0 and the set reference is dropped, leaving a pooled instance
		// like a freshly constructed one.
		this.index=0;
		
		this.passNum=0;
		
		this.receiveIDs=null;
	}
}
