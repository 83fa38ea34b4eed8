/*
 * Holds one message entry: an int id, a list of int message values and two millisecond times, with
 * the serialization, copy, equality, text dump and pool release hooks for them. Fields go in the
 * fixed order id, list length, list values, createTime, playerReplyTime. The full format wraps
 * them in a startWriteObj/endWriteObj block and the simple format does not. Reads reuse an
 * existing messageList by clearing it, so a released instance whose list was set to null gets a
 * fresh list on its next read.
 */
using ShineEngine;

public class FriendMomentMsgData:BaseData
{
	/** 数据ID */
	public const int dataID=6231;
	
	/** id */
	public int id;
	
	/** 消息列表 */
	public IntList messageList;
	
	/** 创建时间(ms) */
	public long createTime;
	
	/** 玩家回复时间(ms) */
	public long playerReplyTime;
	
	public FriendMomentMsgData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FriendMomentMsgData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		id=stream.readInt();
		
		// This is the length prefix written by writeLen, and it sizes the reused list before the
		// list is filled.
		int _len2=stream.readLen();
		
		if(messageList!=null)
		{
			messageList.clear();
			messageList.ensureCapacity(_len2);
		}
		else
		{
			messageList=new IntList();
		}
		
		IntList messageList__table=messageList;
		
		// The loop only counts down; values are appended in stream order, so writes of 5, 7, 9
		// with a length of 3 read back as 5, 7, 9.
		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			int messageList__val=stream.readInt();
			
			messageList__table.add(messageList__val);
		}
		
		createTime=stream.readLong();
		
		playerReplyTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(id);
		
		if(messageList!=null)
		{
			stream.writeLen(messageList.size());
			
			if(!messageList.isEmpty())
			{
				// The loop reads the backing array from getValues but stops at length(), so only
				// the list's entries are written.
				int[] messageList__values=messageList.getValues();
				int messageList__val;
				
				for(int _i2=0,_len2=messageList.length();_i2 < _len2;++_i2)
				{
					messageList__val=messageList__values[_i2];
					
					stream.writeInt(messageList__val);
				}
			}
		}
		else
		{
			// With a null list, no length or values are written for the list and nullObjError is
			// called with the field name.
			nullObjError("messageList");
		}
		
		stream.writeLong(createTime);
		
		stream.writeLong(playerReplyTime);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();
		
		int _len2=stream.readLen();
		
		if(messageList!=null)
		{
			messageList.clear();
			messageList.ensureCapacity(_len2);
		}
		else
		{
			messageList=new IntList();
		}
		
		IntList messageList__table=messageList;
		
		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			int messageList__val=stream.readInt();
			
			messageList__table.add(messageList__val);
		}
		
		createTime=stream.readLong();
		
		playerReplyTime=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		if(messageList!=null)
		{
			stream.writeLen(messageList.size());
			
			if(!messageList.isEmpty())
			{
				int[] messageList__values=messageList.getValues();
				int messageList__val;
				
				for(int _i2=0,_len2=messageList.length();_i2 < _len2;++_i2)
				{
					messageList__val=messageList__values[_i2];
					
					stream.writeInt(messageList__val);
				}
			}
		}
		else
		{
			nullObjError("messageList");
		}
		
		stream.writeLong(createTime);
		
		stream.writeLong(playerReplyTime);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FriendMomentMsgData))
			return;
		
		FriendMomentMsgData mData=(FriendMomentMsgData)data;
		
		id=mData.id;
		// Shares the source list object, so later changes to either list show in both instances.
		messageList=mData.messageList;
		createTime=mData.createTime;
		playerReplyTime=mData.playerReplyTime;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is FriendMomentMsgData))
			return;
		
		FriendMomentMsgData mData=(FriendMomentMsgData)data;
		
		id=mData.id;
		
		// Copies the values deeply: this list is cleared and refilled, or created when null, so it
		// never aliases the source list.
		if(mData.messageList!=null)
		{
			if(messageList!=null)
			{
				messageList.clear();
				messageList.ensureCapacity(mData.messageList.size());
			}
			else
			{
				messageList=new IntList();
			}
			
			IntList messageList__table=messageList;
			
			if(!mData.messageList.isEmpty())
			{
				int[] messageList__values=mData.messageList.getValues();
				int messageList__value;
				
				for(int _i2=0,_len2=mData.messageList.length();_i2 < _len2;++_i2)
				{
					messageList__value=messageList__values[_i2];
					
					messageList__table.add(messageList__value);
				}
			}
		}
		else
		{
			// A null source list leaves this list null too.
			messageList=null;
			nullObjError("messageList");
		}
		
		createTime=mData.createTime;
		
		playerReplyTime=mData.playerReplyTime;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check, so data must be a FriendMomentMsgData.
		FriendMomentMsgData mData=(FriendMomentMsgData)data;
		
		if(id!=mData.id)
			return false;
		
		// Lists are equal when both are null, or when both have the same size and the same value
		// at each index; one null and one not is unequal.
		if(mData.messageList!=null)
		{
			if(messageList==null)
				return false;
			if(messageList.size()!=mData.messageList.size())
				return false;
			
			IntList messageList__table1=messageList;
			IntList messageList__table2=mData.messageList;
			int messageList__val1;
			int messageList__val2;
			
			for(int i2=0,len2=messageList__table1.size();i2 < len2;++i2)
			{
				messageList__val1=messageList__table1.get(i2);
				messageList__val2=messageList__table2.get(i2);
				
				if(messageList__val1!=messageList__val2)
					return false;
			}
		}
		else if(messageList!=null)
		{
			return false;
		}
		
		if(createTime!=mData.createTime)
			return false;
		
		if(playerReplyTime!=mData.playerReplyTime)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("messageList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		// Dumps as, for example, messageList:List<int>(2), followed by a braced block with one
		// index:value line per entry, such as 0:5 and 1:7.
		if(messageList!=null)
		{
			IntList messageList__table=messageList;
			int messageList__len=messageList__table.size();
			writer.sb.Append('(');
			writer.sb.Append(messageList__len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int messageList__i=0;messageList__i<messageList__len;++messageList__i )
			{
				int messageList__v=messageList__table.get(messageList__i);
				writer.writeTabs();
				writer.sb.Append(messageList__i);
				writer.sb.Append(':');
				writer.sb.Append(messageList__v);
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
		writer.sb.Append("createTime");
		writer.sb.Append(':');
		writer.sb.Append(createTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("playerReplyTime");
		writer.sb.Append(':');
		writer.sb.Append(playerReplyTime);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// Only the list needs a default; the id and both times stay 0.
		messageList=new IntList();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		id=0;
		// The list is dropped rather than cleared, so a released instance holds no reference to
		// it.
		messageList=null;
		createTime=0L;
		playerReplyTime=0L;
	}
}
