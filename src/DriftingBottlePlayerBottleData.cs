/*
 * Extends the bottle record with a sender contact, a message, the owning player id and a list of
 * message entries. Every hook first calls the base class and then handles its own fields. The byte
 * layout is therefore the three base fields, then contact, message, owner id, the list length and
 * each element. When the full read gets a nested object of another compatible type, it
 * shallow-copies that object into a fresh instance. Shadow copy shares the contact and the list
 * with the source, while copy clones both.
 */
using ShineEngine;

/** 漂流瓶-玩家瓶子数据 */
public class DriftingBottlePlayerBottleData:DriftingBottleBottleData
{
	/** 数据类型ID */
	public new const int dataID=6219;
	/** 发送者 */
	public ContactData contact;
	/** 消息 */
	public string message;
	/** 拥有者角色ID */
	public long ownerPlayerID;
	/** 消息列表 */
	public SList<DriftingBottlePlayerBottleMessageData> messageList;
	public DriftingBottlePlayerBottleData()
	{
		// This runs after the base constructor and replaces the base type id with this subclass's
		// id.
		_dataID=DriftingBottlePlayerBottleData.dataID;
	}
	
	public override string getDataClassName() {return "DriftingBottlePlayerBottleData";}
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base fields are read first and outside this class's own object bracket, in the same
		// order that toWriteBytesFull writes them.
		base.toReadBytesFull(stream);
		
		int _off1;
		
		_off1=stream.startReadObj();
		
		// If the stream returns an object that is not a ContactData, a new ContactData is filled
		// from it by shadowCopy. This happens only when that object's type is assignable from
		// ContactData; otherwise throwTypeReadError is called.
		BaseData _obj2=stream.readDataFullNotNull();
		
		if(_obj2!=null)
		{
			if(_obj2 is ContactData)
			{
				contact=(ContactData)_obj2;
			}
			else
			{
				contact=new ContactData();
				if(!_obj2.GetType().IsAssignableFrom(typeof(ContactData)))
				{
					stream.throwTypeReadError(typeof(ContactData),_obj2.GetType());
				}
				contact.shadowCopy(_obj2);
			}
		}
		else
		{
			contact=null;
		}
		
		message=stream.readUTF();
		
		ownerPlayerID=stream.readLong();
		
		int _len2=stream.readLen();
		
		// An existing list is cleared and reused, with its capacity raised to the incoming length,
		// so no new list is allocated.
		if(messageList!=null)
		{
			messageList.clear();
			messageList.ensureCapacity(_len2);
		}
		else
		{
			messageList=new SList<DriftingBottlePlayerBottleMessageData>(){ };
		}
		
		SList<DriftingBottlePlayerBottleMessageData> list=messageList;
		
		// Counting down only sets how many reads happen. Elements are still appended in stream
		// order: for _len2 = 3 the index runs 2, 1, 0 and three adds take place.
		for(int _i2=_len2 - 1;_i2 >= 0;--_i2)
		{
			DriftingBottlePlayerBottleMessageData _val;
			BaseData _obj=stream.readDataFullNotNull();
			
			if(_obj!=null)
			{
				if(_obj is DriftingBottlePlayerBottleMessageData)
				{
					_val=(DriftingBottlePlayerBottleMessageData)_obj;
				}
				else
				{
					_val=new DriftingBottlePlayerBottleMessageData();
					if(!_obj.GetType().IsAssignableFrom(typeof(DriftingBottlePlayerBottleMessageData)))
					{
						stream.throwTypeReadError(typeof(DriftingBottlePlayerBottleMessageData),_obj.GetType());
					}
					_val.shadowCopy(_obj);
				}
			}
			else
			{
				_val=null;
			}
			
			list.add(_val);
		}
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1;
		
		_off1=stream.startWriteObj();
		
		// contact is required. A null contact is reported through nullObjError and no contact
		// bytes are written.
		if(contact!=null)
		{
			stream.writeDataFullNotNull((BaseData)contact);
		}
		else
		{
			nullObjError("contact");
		}
		
		stream.writeUTF(message);
		
		stream.writeLong(ownerPlayerID);
		
		if(messageList!=null)
		{
			// The length goes first so the reader knows how many elements to read. An empty list
			// writes only a length of 0.
			stream.writeLen(messageList.size());
			
			if(!messageList.isEmpty())
			{
				//非空列表
				DriftingBottlePlayerBottleMessageData[] values=messageList.getValues();
				// Only the first length() slots of the backing array are read.
				for(int _i2=0,_len2=messageList.length();_i2<_len2;++_i2)
				{
					DriftingBottlePlayerBottleMessageData _v2=values[_i2];
					
					if(_v2!=null)
					{
						stream.writeDataFullNotNull((BaseData)_v2);
					}
					else
					{
						nullObjError("messageListV");
					}
				}
				
			}
			else
			{
				//空列表
			}
		}
		else
		{
			nullObjError("messageList");
		}
		stream.endWriteObj(_off1);
	}
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// The simple form casts the nested object directly and has none of the type-compatibility
		// fallback used by the full form.
		contact=(ContactData)stream.readDataSimpleNotNull();
		
		message=stream.readUTF();
		
		ownerPlayerID=stream.readLong();
		
		int _len1=stream.readLen();
		
		if(messageList!=null)
		{
			messageList.clear();
			messageList.ensureCapacity(_len1);
		}
		else
		{
			messageList=new SList<DriftingBottlePlayerBottleMessageData>(){ };
		}
		
		SList<DriftingBottlePlayerBottleMessageData> list=messageList;
		
		for(int _i1=_len1 - 1;_i1 >= 0;--_i1)
		{
			DriftingBottlePlayerBottleMessageData _val=(DriftingBottlePlayerBottleMessageData)stream.readDataSimpleNotNull(); list.add(_val);
		}
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(contact!=null)
		{
			stream.writeDataSimpleNotNull((BaseData)contact);
		}
		else
		{
			nullObjError("contact");
		}
		
		stream.writeUTF(message);
		
		stream.writeLong(ownerPlayerID);
		
		if(messageList!=null)
		{
			stream.writeLen(messageList.size());
			
			if(!messageList.isEmpty())
			{
				//非空列表
				DriftingBottlePlayerBottleMessageData[] values=messageList.getValues();
				for(int _i1=0,_len1=messageList.length();_i1<_len1;++_i1)
				{
					DriftingBottlePlayerBottleMessageData _v1=values[_i1];
					
					if(_v1!=null)
					{
						stream.writeDataSimpleNotNull((BaseData)_v1);
					}
					else
					{
						nullObjError("messageListV");
					}
				}
			}
			else
			{
				//空列表
			}
		}
		else
		{
			nullObjError("messageList");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is DriftingBottlePlayerBottleData))
			return;
		
		DriftingBottlePlayerBottleData mData=(DriftingBottlePlayerBottleData)data;
		
		// These are reference assignments, so afterwards this object and the source share the same
		// contact and the same message list.
		contact=mData.contact;
		
		message=mData.message;
		
		ownerPlayerID=mData.ownerPlayerID;
		
		messageList=mData.messageList;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is DriftingBottlePlayerBottleData))
			return;
		
		DriftingBottlePlayerBottleData mData=(DriftingBottlePlayerBottleData)data;
		
		// This is a deep copy. The contact and each list element are cloned, so later changes to
		// the source's nested objects do not reach this object.
		if(mData.contact!=null)
		{
			contact=(ContactData)mData.contact.clone();
		}
		else
		{
			contact=null;
			nullObjError("contact");
		}
		
		message=mData.message;
		
		ownerPlayerID=mData.ownerPlayerID;
		
		if(mData.messageList!=null)
		{
			// This object's own list is reused when it exists and is cleared first, so the
			// source's elements are not appended after old entries.
			if(messageList!=null)
			{
				messageList.clear();
				messageList.ensureCapacity(mData.messageList.size());
			}
			else
			{
				messageList=new SList<DriftingBottlePlayerBottleMessageData>(){ };
			}
			
			SList<DriftingBottlePlayerBottleMessageData> listT;
			listT=messageList;
			
			if(!mData.messageList.isEmpty())
			{
				DriftingBottlePlayerBottleMessageData[] values=mData.messageList.getValues();
				
				for(int _i2=0,_len2=mData.messageList.length();_i2<_len2;++_i2)
				{
					DriftingBottlePlayerBottleMessageData _v=values[_i2];
					
					DriftingBottlePlayerBottleMessageData _tv2;
					
					if(_v!=null)
					{
						_tv2=(DriftingBottlePlayerBottleMessageData)_v.clone();
					}
					else
					{
						_tv2=null;
						nullObjError("messageListU");
					}
					
					listT.add(_tv2);
				}
			}
		}
		else
		{
			messageList=null;
			nullObjError("messageList");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The base fields are compared first, and a mismatch there ends the check.
		if(!base.toDataEquals(data))
			return false;
		
		DriftingBottlePlayerBottleData mData=(DriftingBottlePlayerBottleData)data;
		
		if(mData.contact!=null)
		{
			if(contact==null)
				return false;
			
			if(!contact.dataEquals(mData.contact))
				return false;
		}
		else if(contact!=null)
			return false;
		
		// C# string != compares the text by value, not by reference.
		if(message!=mData.message)
			return false;
		
		if(ownerPlayerID!=mData.ownerPlayerID)
			return false;
		
		if(mData.messageList!=null)
		{
			if(messageList==null)
				return false;
			
			// Lists of different sizes are unequal. Lists of the same size are compared index by
			// index, and two nulls at the same index count as equal.
			if(messageList.size()!=mData.messageList.size())
			{
				return false;
			}
			else
			{
				SList<DriftingBottlePlayerBottleMessageData> listT1=messageList;
				SList<DriftingBottlePlayerBottleMessageData> listT2=mData.messageList;
				
				int _len3=listT1.size();
				
				for(int _i3=0;_i3 < _len3;++_i3)
				{
					DriftingBottlePlayerBottleMessageData _v1=listT1.get(_i3);
					DriftingBottlePlayerBottleMessageData _v2=listT2.get(_i3);
					
					if(_v2!=null)
					{
						if(_v1==null)
							return false;
						
						if(!(_v1.dataEquals(_v2)))
							return false;
					}
					else if(_v1!=null)
						return false;
				}
			}
		}
		else if(messageList!=null)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs(); writer.sb.Append("contact");writer.sb.Append(':');
		if(contact!=null)
		{
			contact.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ContactData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("message");writer.sb.Append(':');
		writer.sb.Append(message);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("ownerPlayerID");writer.sb.Append(':');
		writer.sb.Append(ownerPlayerID);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("messageList");writer.sb.Append(':');
		writer.sb.Append("List<DriftingBottlePlayerBottleMessageData>");
		
		// Prints the size and then one numbered line per element inside braces. For example, a
		// list of two prints (2) and then entries 0: and 1:.
		if(messageList!=null)
		{
			SList<DriftingBottlePlayerBottleMessageData> list=messageList;
			
			int _len1=list.size();
			
			writer.sb.Append('(');
			writer.sb.Append(_len1);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i1=0;_i1 < _len1;++_i1)
			{
				DriftingBottlePlayerBottleMessageData v=list.get(_i1);
				
				writer.writeTabs();
				writer.sb.Append(_i1);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("DriftingBottlePlayerBottleMessageData=null");
				}
				writer.writeEnter();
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
		base.initDefault();
		
		// This gives a non-null contact and an empty list, which the write methods expect in order
		// to avoid nullObjError.
		contact=new ContactData();
		contact.initDefault();
		
		messageList=new SList<DriftingBottlePlayerBottleMessageData>();
	}
	
	/** 清空引用 */
	protected override void toRelease(DataPool pool)
	{
		// The base fields are cleared as well. message becomes an empty string, not null.
		base.toRelease(pool);
		
		contact=null;
		message="";
		ownerPlayerID=0L;
		messageList=null;
	}
}
