/*
 * Holds one message entry for a player bottle: the sender contact, the creation date and the text.
 * It has the same serialize, copy, compare, print and release hooks as the other records. Its byte
 * layout is contact, then createDate, then message. The player-bottle class writes its list of
 * these entries by calling the stream's data write methods on each one.
 */
using ShineEngine;

/** 漂流瓶-玩家瓶子消息数据 */
public class DriftingBottlePlayerBottleMessageData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6220;
	/** 发送者 */
	public ContactData contact;
	/** 创建日期 */
	public long createDate;
	/** 消息 */
	public string message;
	public DriftingBottlePlayerBottleMessageData()
	{
		_dataID=DriftingBottlePlayerBottleMessageData.dataID;
	}
	
	public override string getDataClassName() {return "DriftingBottlePlayerBottleMessageData";}
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1;
		
		_off1=stream.startReadObj();
		
		// A nested object of another type is accepted only if its type is assignable from
		// ContactData; it is then shadow-copied into a new ContactData.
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
		
		createDate=stream.readLong();
		
		message=stream.readUTF();
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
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
		
		stream.writeLong(createDate);
		
		stream.writeUTF(message);
		stream.endWriteObj(_off1);
	}
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form casts directly, with no fallback for a nested object of another type.
		contact=(ContactData)stream.readDataSimpleNotNull();
		
		createDate=stream.readLong();
		
		message=stream.readUTF();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(contact!=null)
		{
			stream.writeDataSimpleNotNull((BaseData)contact);
		}
		else
		{
			nullObjError("contact");
		}
		
		stream.writeLong(createDate);
		
		stream.writeUTF(message);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DriftingBottlePlayerBottleMessageData))
			return;
		
		DriftingBottlePlayerBottleMessageData mData=(DriftingBottlePlayerBottleMessageData)data;
		
		// The contact reference is shared with the source, not cloned.
		contact=mData.contact;
		
		createDate=mData.createDate;
		
		message=mData.message;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DriftingBottlePlayerBottleMessageData))
			return;
		
		DriftingBottlePlayerBottleMessageData mData=(DriftingBottlePlayerBottleMessageData)data;
		
		// The contact is cloned, so this entry does not share it with the source.
		if(mData.contact!=null)
		{
			contact=(ContactData)mData.contact.clone();
		}
		else
		{
			contact=null;
			nullObjError("contact");
		}
		
		createDate=mData.createDate;
		
		message=mData.message;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check before the cast, so the caller must pass this type.
		DriftingBottlePlayerBottleMessageData mData=(DriftingBottlePlayerBottleMessageData)data;
		
		if(mData.contact!=null)
		{
			if(contact==null)
				return false;
			
			if(!contact.dataEquals(mData.contact))
				return false;
		}
		else if(contact!=null)
			return false;
		
		if(createDate!=mData.createDate)
			return false;
		
		if(message!=mData.message)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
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
		
		writer.writeTabs(); writer.sb.Append("createDate");writer.sb.Append(':');
		writer.sb.Append(createDate);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("message");writer.sb.Append(':');
		writer.sb.Append(message);
		
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// Only the contact is created here. message is left unset, which is null on a new
		// instance, and createDate stays 0.
		contact=new ContactData();
		contact.initDefault();
	}
	
	/** 清空引用 */
	protected override void toRelease(DataPool pool)
	{
		// Clears the fields so that a pooled instance keeps no sender, date or text from its last
		// use.
		contact=null;
		createDate=0L;
		message="";
	}
}
