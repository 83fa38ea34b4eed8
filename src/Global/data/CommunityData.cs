/*
 * Holds one community's state: scalar settings, a nested badge, and two lists of member and
 * message records. Both byte forms write the eight scalars, then the badge, then a length-prefixed
 * member list and a length-prefixed message list, and the readers consume them in that order.
 * Writers treat the badge, each list and each element as required, calling nullObjError when one
 * is null. toShadowCopy shares the badge and lists with the source, while toCopy clones them
 * element by element.
 */
using ShineEngine;

/// <summary>
/// 自己所在社团的信息(基本信息、成员列表与消息列表; 数据ID代码里看不到, 取未用的5613)
/// </summary>
public class CommunityData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5613;
	
	/// <summary>
	/// 社团id
	/// </summary>
	public long communityID;
	
	/// <summary>
	/// 社团名
	/// </summary>
	public string name;
	
	/// <summary>
	/// 公告
	/// </summary>
	public string notice;
	
	/// <summary>
	/// 是否开放加入
	/// </summary>
	public bool isOpen;
	
	/// <summary>
	/// 加入需要的等级
	/// </summary>
	public int joinLevel;
	
	/// <summary>
	/// 社团等级
	/// </summary>
	public int level;
	
	/// <summary>
	/// 社团经验
	/// </summary>
	public int exp;
	
	/// <summary>
	/// 今日活跃值
	/// </summary>
	public int todayActivation;
	
	/// <summary>
	/// 社团徽章
	/// </summary>
	public CommunityBadgeData communityBadge;
	
	/// <summary>
	/// 成员列表
	/// </summary>
	public SList<CommunityMemberData> memberDataList;
	
	/// <summary>
	/// 消息列表(各消息为CommunityMessageBaseData或其子类)
	/// </summary>
	public SList<CommunityMessageBaseData> messageList;
	
	public CommunityData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();
		
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		notice=stream.readUTF();
		
		isOpen=stream.readBoolean();
		
		joinLevel=stream.readInt();
		
		level=stream.readInt();
		
		exp=stream.readInt();
		
		todayActivation=stream.readInt();
		
		{
			// readDataFullNotNull returns a BaseData. A badge, or a subclass of one, is kept as it
			// is. An object whose type is a base of CommunityBadgeData is shadow-copied into a new
			// badge. Any other type reaches throwTypeReadError.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityBadgeData)
				{
					communityBadge=(CommunityBadgeData)_fObj;
				}
				else
				{
					communityBadge=new CommunityBadgeData();
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityBadgeData)))
						stream.throwTypeReadError(typeof(CommunityBadgeData),_fObj.GetType());
					communityBadge.shadowCopy(_fObj);
				}
			}
			else
			{
				// Assigning null keeps the field in step with the stream instead of leaving an
				// older badge in place.
				communityBadge=null;
			}
		}
		
		{
			// An existing list is cleared and reused, so anything else holding this list sees the
			// new contents; a new list is made only when the field is null.
			int len=stream.readLen();
			if(memberDataList!=null)
			{
				memberDataList.clear();
				memberDataList.ensureCapacity(len);
			}
			else
			{
				memberDataList=new SList<CommunityMemberData>();
			}
			SList<CommunityMemberData> v_memberDataList=memberDataList;
			// The loop only counts len times, and add appends, so elements keep stream order. For
			// example, len 3 runs i=2,1,0 and adds the first, second and third record read; len 0
			// leaves an empty list.
			for(int i=len-1;i>=0;--i)
			{
				CommunityMemberData v_key;
				BaseData _tmp_0_;
				if((_tmp_0_=stream.readDataFullNotNull())!=null)
				{
					if(_tmp_0_ is CommunityMemberData)
					{
						v_key=(CommunityMemberData)_tmp_0_;
					}
					else
					{
						v_key=new CommunityMemberData();
						// The conversion matches the badge's. A record whose type is a base of
						// CommunityMemberData is shadow-copied into a new member, and an unrelated
						// type reaches throwTypeReadError.
						if(!(_tmp_0_.GetType().IsAssignableFrom(typeof(CommunityMemberData))))
						{
							stream.throwTypeReadError(typeof(CommunityMemberData),_tmp_0_.GetType());
						}
						v_key.shadowCopy(_tmp_0_);
					}
				}
				else
				{
					v_key=null;
				}
				v_memberDataList.add(v_key);
			}
		}
		
		{
			// Messages use the same clear-or-create and append pattern as the member list.
			int len=stream.readLen();
			if(messageList!=null)
			{
				messageList.clear();
				messageList.ensureCapacity(len);
			}
			else
			{
				messageList=new SList<CommunityMessageBaseData>();
			}
			SList<CommunityMessageBaseData> v_messageList=messageList;
			for(int i=len-1;i>=0;--i)
			{
				CommunityMessageBaseData v_key;
				BaseData _tmp_1_;
				if((_tmp_1_=stream.readDataFullNotNull())!=null)
				{
					// A message of a subclass (notice, player message, item request...) is kept as
					// read.
					if(_tmp_1_ is CommunityMessageBaseData)
					{
						v_key=(CommunityMessageBaseData)_tmp_1_;
					}
					else
					{
						// Only a record whose type is a base of CommunityMessageBaseData gets
						// here. It is copied into a plain CommunityMessageBaseData, so this path
						// never yields a subclass.
						v_key=new CommunityMessageBaseData();
						if(!(_tmp_1_.GetType().IsAssignableFrom(typeof(CommunityMessageBaseData))))
						{
							stream.throwTypeReadError(typeof(CommunityMessageBaseData),_tmp_1_.GetType());
						}
						v_key.shadowCopy(_tmp_1_);
					}
				}
				else
				{
					v_key=null;
				}
				v_messageList.add(v_key);
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The field order here must match toReadBytesFull exactly: eight scalars, the badge, the
		// member list, then the message list.
		int _off=stream.startWriteObj();
		
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeUTF(notice);
		
		stream.writeBoolean(isOpen);
		
		stream.writeInt(joinLevel);
		
		stream.writeInt(level);
		
		stream.writeInt(exp);
		
		stream.writeInt(todayActivation);
		
		// A null badge writes nothing for that slot and calls nullObjError with the field name.
		if(communityBadge!=null)
		{
			stream.writeDataFullNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
		
		if(memberDataList!=null)
		{
			// The count goes before the elements so the reader's readLen knows how many records
			// follow; an empty list writes only the count 0.
			stream.writeLen(memberDataList.size());
			if(!memberDataList.isEmpty())
			{
				CommunityMemberData[] v_memberDataList=memberDataList.getValues();
				for(int i=0,len=memberDataList.length();i<len;++i)
				{
					CommunityMemberData v_val=v_memberDataList[i];
					// Each element is written as full nested data, and a null element calls
					// nullObjError tagged "memberDataListV" instead.
					if(v_val!=null)
					{
						stream.writeDataFullNotNull(v_val);
					}
					else
					{
						nullObjError("memberDataListV");
					}
				}
			}
		}
		else
		{
			nullObjError("memberDataList");
		}
		
		if(messageList!=null)
		{
			stream.writeLen(messageList.size());
			if(!messageList.isEmpty())
			{
				CommunityMessageBaseData[] v_messageList=messageList.getValues();
				for(int i=0,len=messageList.length();i<len;++i)
				{
					CommunityMessageBaseData v_val=v_messageList[i];
					if(v_val!=null)
					{
						stream.writeDataFullNotNull(v_val);
					}
					else
					{
						nullObjError("messageListV");
					}
				}
			}
		}
		else
		{
			nullObjError("messageList");
		}
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		notice=stream.readUTF();
		
		isOpen=stream.readBoolean();
		
		joinLevel=stream.readInt();
		
		level=stream.readInt();
		
		exp=stream.readInt();
		
		todayActivation=stream.readInt();
		
		// Unlike the full form, the simple form has no conversion step. The cast throws
		// InvalidCastException if the stream holds another data type.
		communityBadge=(CommunityBadgeData)stream.readDataSimpleNotNull();
		
		{
			int len=stream.readLen();
			if(memberDataList!=null)
			{
				memberDataList.clear();
				memberDataList.ensureCapacity(len);
			}
			else
			{
				memberDataList=new SList<CommunityMemberData>();
			}
			SList<CommunityMemberData> v_memberDataList=memberDataList;
			// This is the same counted append loop as the full read, but each element is cast
			// directly.
			for(int i=len-1;i>=0;--i)
			{
				CommunityMemberData v_key;
				v_key=(CommunityMemberData)stream.readDataSimpleNotNull();
				v_memberDataList.add(v_key);
			}
		}
		
		{
			int len=stream.readLen();
			if(messageList!=null)
			{
				messageList.clear();
				messageList.ensureCapacity(len);
			}
			else
			{
				messageList=new SList<CommunityMessageBaseData>();
			}
			SList<CommunityMessageBaseData> v_messageList=messageList;
			for(int i=len-1;i>=0;--i)
			{
				CommunityMessageBaseData v_key;
				v_key=(CommunityMessageBaseData)stream.readDataSimpleNotNull();
				v_messageList.add(v_key);
			}
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeUTF(notice);
		
		stream.writeBoolean(isOpen);
		
		stream.writeInt(joinLevel);
		
		stream.writeInt(level);
		
		stream.writeInt(exp);
		
		stream.writeInt(todayActivation);
		
		// The simple write follows toWriteBytesFull field for field, with no object brackets, and
		// uses writeDataSimpleNotNull for nested data.
		if(communityBadge!=null)
		{
			stream.writeDataSimpleNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
		
		if(memberDataList!=null)
		{
			stream.writeLen(memberDataList.size());
			if(!memberDataList.isEmpty())
			{
				CommunityMemberData[] v_memberDataList=memberDataList.getValues();
				for(int i=0,len=memberDataList.length();i<len;++i)
				{
					CommunityMemberData v_val=v_memberDataList[i];
					if(v_val!=null)
					{
						stream.writeDataSimpleNotNull(v_val);
					}
					else
					{
						nullObjError("memberDataListV");
					}
				}
			}
		}
		else
		{
			nullObjError("memberDataList");
		}
		
		if(messageList!=null)
		{
			stream.writeLen(messageList.size());
			if(!messageList.isEmpty())
			{
				CommunityMessageBaseData[] v_messageList=messageList.getValues();
				for(int i=0,len=messageList.length();i<len;++i)
				{
					CommunityMessageBaseData v_val=v_messageList[i];
					if(v_val!=null)
					{
						stream.writeDataSimpleNotNull(v_val);
					}
					else
					{
						nullObjError("messageListV");
					}
				}
			}
		}
		else
		{
			nullObjError("messageList");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and leaves every field unchanged.
		if(!(data is CommunityData))
			return;
		
		CommunityData mData=(CommunityData)data;
		
		communityID=mData.communityID;
		name=mData.name;
		notice=mData.notice;
		isOpen=mData.isOpen;
		joinLevel=mData.joinLevel;
		level=mData.level;
		exp=mData.exp;
		todayActivation=mData.todayActivation;
		// The badge and both lists are assigned by reference, so after a shadow copy both objects
		// hold the same instances, and adding to one list shows up in the other.
		communityBadge=mData.communityBadge;
		memberDataList=mData.memberDataList;
		messageList=mData.messageList;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunityData))
			return;
		
		CommunityData mData=(CommunityData)data;
		
		communityID=mData.communityID;
		
		name=mData.name;
		
		notice=mData.notice;
		
		isOpen=mData.isOpen;
		
		joinLevel=mData.joinLevel;
		
		level=mData.level;
		
		exp=mData.exp;
		
		todayActivation=mData.todayActivation;
		
		// toCopy calls clone on the badge and on each list element instead of sharing the source's
		// references.
		if(mData.communityBadge!=null)
		{
			communityBadge=(CommunityBadgeData)mData.communityBadge.clone();
		}
		else
		{
			communityBadge=null;
			nullObjError("communityBadge");
		}
		
		if(mData.memberDataList!=null)
		{
			// If the target list exists, it is cleared and reused. ensureCapacity gets the source
			// size, so five source members reserve room for five before the adds.
			if(memberDataList!=null)
			{
				memberDataList.clear();
				memberDataList.ensureCapacity(mData.memberDataList.size());
			}
			else
			{
				memberDataList=new SList<CommunityMemberData>();
			}
			SList<CommunityMemberData> v_memberDataList=memberDataList;
			if(!mData.memberDataList.isEmpty())
			{
				CommunityMemberData[] v_values=mData.memberDataList.getValues();
				for(int i=0,len=mData.memberDataList.length();i<len;++i)
				{
					CommunityMemberData v_k_1_=v_values[i];
					CommunityMemberData v_v_0_;
					// A null source element stays null at the same index and is reported with
					// nullObjError tagged "memberDataListU".
					if(v_k_1_!=null)
					{
						v_v_0_=(CommunityMemberData)v_k_1_.clone();
					}
					else
					{
						v_v_0_=null;
						nullObjError("memberDataListU");
					}
					v_memberDataList.add(v_v_0_);
				}
			}
		}
		else
		{
			// A null source list makes this list null too, and later writes would then call
			// nullObjError("memberDataList").
			memberDataList=null;
			nullObjError("memberDataList");
		}
		
		if(mData.messageList!=null)
		{
			if(messageList!=null)
			{
				messageList.clear();
				messageList.ensureCapacity(mData.messageList.size());
			}
			else
			{
				messageList=new SList<CommunityMessageBaseData>();
			}
			SList<CommunityMessageBaseData> v_messageList=messageList;
			if(!mData.messageList.isEmpty())
			{
				CommunityMessageBaseData[] v_values=mData.messageList.getValues();
				for(int i=0,len=mData.messageList.length();i<len;++i)
				{
					CommunityMessageBaseData v_k_1_=v_values[i];
					CommunityMessageBaseData v_v_0_;
					if(v_k_1_!=null)
					{
						v_v_0_=(CommunityMessageBaseData)v_k_1_.clone();
					}
					else
					{
						v_v_0_=null;
						nullObjError("messageListU");
					}
					v_messageList.add(v_v_0_);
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
		// There is no type check, so data must be a CommunityData or the cast throws
		// InvalidCastException.
		CommunityData mData=(CommunityData)data;
		
		if(communityID!=mData.communityID)
			return false;
		
		// In C#, string != compares contents, so equal names held in different string objects
		// count as equal.
		if(name!=mData.name)
			return false;
		
		if(notice!=mData.notice)
			return false;
		
		if(isOpen!=mData.isOpen)
			return false;
		
		if(joinLevel!=mData.joinLevel)
			return false;
		
		if(level!=mData.level)
			return false;
		
		if(exp!=mData.exp)
			return false;
		
		if(todayActivation!=mData.todayActivation)
			return false;
		
		// A null badge on both sides counts as equal; a null on one side only returns false.
		if(mData.communityBadge!=null)
		{
			if(communityBadge==null || !communityBadge.dataEquals(mData.communityBadge))
				return false;
		}
		else if(communityBadge!=null)
		{
			return false;
		}
		
		if(mData.memberDataList!=null)
		{
			if(memberDataList==null)
				return false;
			// Lists of different sizes differ at once. Otherwise elements are compared index by
			// index, so the same members in a different order are not equal.
			if(memberDataList.size()!=mData.memberDataList.size())
				return false;
			SList<CommunityMemberData> _thisV_0_=memberDataList;
			SList<CommunityMemberData> _thatV_1_=mData.memberDataList;
			// i holds the last index and _len walks up to it. Size 2 compares indices 0 and 1, and
			// size 0 skips the loop.
			for(int i=_thisV_0_.size()-1,_len=0;_len<=i;++_len)
			{
				CommunityMemberData _v0_=_thisV_0_.get(_len);
				CommunityMemberData _v1_=_thatV_1_.get(_len);
				if(_v1_!=null)
				{
					if(_v0_==null)
						return false;
					if(!_v0_.dataEquals(_v1_))
						return false;
				}
				else
				{
					if(_v0_!=null)
						return false;
				}
			}
		}
		else
		{
			if(memberDataList!=null)
				return false;
		}
		
		if(mData.messageList!=null)
		{
			if(messageList==null)
				return false;
			if(messageList.size()!=mData.messageList.size())
				return false;
			SList<CommunityMessageBaseData> _thisV_2_=messageList;
			SList<CommunityMessageBaseData> _thatV_3_=mData.messageList;
			for(int i=_thisV_2_.size()-1,_len=0;_len<=i;++_len)
			{
				CommunityMessageBaseData _v0_=_thisV_2_.get(_len);
				CommunityMessageBaseData _v1_=_thatV_3_.get(_len);
				if(_v1_!=null)
				{
					if(_v0_==null)
						return false;
					if(!_v0_.dataEquals(_v1_))
						return false;
				}
				else
				{
					if(_v0_!=null)
						return false;
				}
			}
		}
		else
		{
			if(messageList!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("communityID");
		writer.sb.Append(':');
		writer.sb.Append(communityID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("notice");
		writer.sb.Append(':');
		writer.sb.Append(notice);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("joinLevel");
		writer.sb.Append(':');
		writer.sb.Append(joinLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("exp");
		writer.sb.Append(':');
		writer.sb.Append(exp);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("todayActivation");
		writer.sb.Append(':');
		writer.sb.Append(todayActivation);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("communityBadge");
		writer.sb.Append(':');
		if(communityBadge!=null)
		{
			// The badge's own fields are printed inline after "communityBadge:", using the same
			// writer and indentation.
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("memberDataList");
		writer.sb.Append(':');
		// A list prints its type name and element count, such as "List<CommunityMemberData>(2)",
		// then a braced block with one "index:value" line per element. A null list prints
		// "List<CommunityMemberData>=null".
		writer.sb.Append("List<CommunityMemberData>");
		if(memberDataList!=null)
		{
			SList<CommunityMemberData> _table_=memberDataList;
			int _enabledLen_=_table_.size();
			writer.sb.Append('(');
			writer.sb.Append(_enabledLen_);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<_enabledLen_;++i)
			{
				CommunityMemberData _val_=_table_.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(_val_!=null)
				{
					_val_.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("CommunityMemberData=null");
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
		
		writer.writeTabs();
		writer.sb.Append("messageList");
		writer.sb.Append(':');
		writer.sb.Append("List<CommunityMessageBaseData>");
		if(messageList!=null)
		{
			SList<CommunityMessageBaseData> _table_=messageList;
			int _enabledLen_=_table_.size();
			writer.sb.Append('(');
			writer.sb.Append(_enabledLen_);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<_enabledLen_;++i)
			{
				CommunityMessageBaseData _val_=_table_.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(_val_!=null)
				{
					_val_.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("CommunityMessageBaseData=null");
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
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		// Creating the badge and empty lists lets a new object pass the write methods' null
		// checks; the scalars stay at their defaults, and name and notice stay null.
		communityBadge=new CommunityBadgeData();
		communityBadge.initDefault();
		memberDataList=new SList<CommunityMemberData>();
		messageList=new SList<CommunityMessageBaseData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Release zeros the scalars and sets the badge and lists to null rather than clearing
		// them. A reused instance needs them set again by initDefault, a read or a copy before it
		// can be written without nullObjError calls.
		communityID=0L;
		name=null;
		notice=null;
		isOpen=false;
		joinLevel=0;
		level=0;
		exp=0;
		todayActivation=0;
		communityBadge=null;
		memberDataList=null;
		messageList=null;
	}
}
