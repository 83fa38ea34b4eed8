/*
 * Holds a player's team treasure activity state as two int sets of received reward indexes, and
 * moves that state through the engine's data framework. The full and simple read/write pairs
 * handle the base fields first. They then handle receiveSet and then singleReceiveSet, each as a
 * length followed by its members. Only the full pair wraps these fields in an object block, so
 * each reader must match its own writer's form and order. Copy builds new sets, while shadow copy
 * shares the source's sets. Equality compares sizes and then membership. initDefault gives both
 * fields new sets, and release drops both references.
 */
using ShineEngine;

/// <summary>
/// 玩家的社团团队宝藏活动数据(数据ID代码里看不到, 取未用的5633)
/// </summary>
public class CommunityActivityPlayerTeamTreasureData:CommunityActivityPlayerBaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5633;
	
	/// <summary>
	/// 已领取的积分奖励序号
	/// </summary>
	public IntSet receiveSet;
	
	/// <summary>
	/// 已领取的个人奖励序号
	/// </summary>
	public IntSet singleReceiveSet;
	
	public CommunityActivityPlayerTeamTreasureData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityActivityPlayerTeamTreasureData";
	}
	
	/// <summary>
	/// Reads the base fields, then this class's fields inside an object block that matches
	/// startWriteObj/endWriteObj in toWriteBytesFull.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off=stream.startReadObj();
		
		{
			int _len=stream.readLen();
			// An existing set is cleared and sized for _len members rather than replaced, so the
			// object keeps the same set instances across reads. When the field is null, a new set
			// is made.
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
			
			// Counts down _len reads; with a length of 0 no int is read and the set stays empty.
			for(int i=_len-1;i>=0;--i)
			{
				v.add(stream.readInt());
			}
		}
		
		{
			int _len=stream.readLen();
			if(singleReceiveSet!=null)
			{
				singleReceiveSet.clear();
				singleReceiveSet.ensureCapacity(_len);
			}
			else
			{
				singleReceiveSet=new IntSet();
			}
			
			IntSet v=singleReceiveSet;
			
			for(int i=_len-1;i>=0;--i)
			{
				v.add(stream.readInt());
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Opens the object block that toReadBytesFull closes with endReadObj after reading both
		// sets.
		int _off=stream.startWriteObj();
		
		if(receiveSet!=null)
		{
			stream.writeLen(receiveSet.size());
			
			if(!receiveSet.isEmpty())
			{
				// getKeys returns the set's backing table, where empty slots hold the free value.
				// Skipping those slots leaves only the members, so the ints that follow match the
				// size() written as the length.
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				
				// Example: a set {3, 7} writes length 2, then 3 and 7 in whatever order the table
				// holds them. Order carries no meaning for a set.
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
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
		
		if(singleReceiveSet!=null)
		{
			stream.writeLen(singleReceiveSet.size());
			
			if(!singleReceiveSet.isEmpty())
			{
				int freeVal=singleReceiveSet.getFreeValue();
				int[] table=singleReceiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("singleReceiveSet");
		}
		
		stream.endWriteObj(_off);
	}
	
	/// <summary>
	/// Same field order as the full form but without the object block. It must be paired with
	/// toWriteBytesSimple, not with the full writer.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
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
			
			for(int i=_len-1;i>=0;--i)
			{
				v.add(stream.readInt());
			}
		}
		
		{
			int _len=stream.readLen();
			if(singleReceiveSet!=null)
			{
				singleReceiveSet.clear();
				singleReceiveSet.ensureCapacity(_len);
			}
			else
			{
				singleReceiveSet=new IntSet();
			}
			
			IntSet v=singleReceiveSet;
			
			for(int i=_len-1;i>=0;--i)
			{
				v.add(stream.readInt());
			}
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(receiveSet!=null)
		{
			stream.writeLen(receiveSet.size());
			
			if(!receiveSet.isEmpty())
			{
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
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
		
		if(singleReceiveSet!=null)
		{
			stream.writeLen(singleReceiveSet.size());
			
			if(!singleReceiveSet.isEmpty())
			{
				int freeVal=singleReceiveSet.getFreeValue();
				int[] table=singleReceiveSet.getKeys();
				
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
					{
						stream.writeInt(table[i]);
					}
				}
			}
		}
		else
		{
			nullObjError("singleReceiveSet");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is CommunityActivityPlayerTeamTreasureData))
			return;
		
		CommunityActivityPlayerTeamTreasureData mData=(CommunityActivityPlayerTeamTreasureData)data;
		
		// Assigns references only: after this, a member added through either object shows up in
		// both.
		receiveSet=mData.receiveSet;
		singleReceiveSet=mData.singleReceiveSet;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityActivityPlayerTeamTreasureData))
			return;
		
		CommunityActivityPlayerTeamTreasureData mData=(CommunityActivityPlayerTeamTreasureData)data;
		
		if(mData.receiveSet!=null)
		{
			// Deep copy: a fresh set gets the source's members by scanning its table and skipping
			// free-value slots. A null source set leaves this field null.
			receiveSet=new IntSet();
			if(!mData.receiveSet.isEmpty())
			{
				int freeVal=mData.receiveSet.getFreeValue();
				int[] table=mData.receiveSet.getKeys();
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
					{
						receiveSet.add(table[i]);
					}
				}
			}
		}
		else
		{
			receiveSet=null;
			nullObjError("receiveSet");
		}
		
		if(mData.singleReceiveSet!=null)
		{
			singleReceiveSet=new IntSet();
			if(!mData.singleReceiveSet.isEmpty())
			{
				int freeVal=mData.singleReceiveSet.getFreeValue();
				int[] table=mData.singleReceiveSet.getKeys();
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal)
					{
						singleReceiveSet.add(table[i]);
					}
				}
			}
		}
		else
		{
			singleReceiveSet=null;
			nullObjError("singleReceiveSet");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityActivityPlayerTeamTreasureData mData=(CommunityActivityPlayerTeamTreasureData)data;
		
		if(mData.receiveSet!=null)
		{
			// Checks sizes first, then checks that each member here is in the other set. With
			// sizes equal, one-way containment is enough to prove the sets are equal. Example:
			// {1,2} against {1,3} has size 2 on both sides, but 2 is not in the other set, so the
			// result is false.
			if(receiveSet==null || receiveSet.size()!=mData.receiveSet.size())
				return false;
			
			if(!receiveSet.isEmpty())
			{
				int freeVal=receiveSet.getFreeValue();
				int[] table=receiveSet.getKeys();
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal && !mData.receiveSet.contains(table[i]))
						return false;
				}
			}
		}
		else if(receiveSet!=null)
		{
			return false;
		}
		
		if(mData.singleReceiveSet!=null)
		{
			if(singleReceiveSet==null || singleReceiveSet.size()!=mData.singleReceiveSet.size())
				return false;
			
			if(!singleReceiveSet.isEmpty())
			{
				int freeVal=singleReceiveSet.getFreeValue();
				int[] table=singleReceiveSet.getKeys();
				for(int i=table.Length-1;i>=0;--i)
				{
					if(table[i]!=freeVal && !mData.singleReceiveSet.contains(table[i]))
						return false;
				}
			}
		}
		else if(singleReceiveSet!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Debug text: a set {5} writes "receiveSet:Set<int>(1)", then a braced block with 5 on its
		// own line. A null set writes "=null" in place of the count and block.
		writer.writeTabs();
		writer.sb.Append("receiveSet");
		writer.sb.Append(':');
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
				int freeVal=receiveSet.getFreeValue();
				int[] values=receiveSet.getKeys();
				for(int i=values.Length-1;i>=0;--i)
				{
					if(values[i]!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(values[i]);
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
		writer.sb.Append("singleReceiveSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(singleReceiveSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(singleReceiveSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!singleReceiveSet.isEmpty())
			{
				int freeVal=singleReceiveSet.getFreeValue();
				int[] values=singleReceiveSet.getKeys();
				for(int i=values.Length-1;i>=0;--i)
				{
					if(values[i]!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(values[i]);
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
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		
		// Starts both fields as new sets, so writing right after initialization takes the non-null
		// branch and writes length 0.
		receiveSet=new IntSet();
		singleReceiveSet=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Drops the references without clearing the sets, which leaves any set shared with a
		// shadow copy untouched.
		receiveSet=null;
		singleReceiveSet=null;
	}
}
