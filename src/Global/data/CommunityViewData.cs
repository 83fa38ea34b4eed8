/*
 * Holds the fuller view of a community: id, name, notice text, member count, community level,
 * level needed to join, open flag, activation and badge. Both wire forms write these nine values
 * in that order, with the badge last as a nested object. The read methods must match that order
 * field for field, since nothing in the stream names the fields. A null badge is not written but
 * reported through nullObjError, and initDefault makes a default badge so that case is avoided.
 * Shadow copy shares the badge object, while deep copy clones it.
 */
using ShineEngine;

/// <summary>
/// 查看的社团信息(加入界面用; 数据ID代码里看不到, 取未用的5612)
/// </summary>
public class CommunityViewData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5612;
	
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
	/// 当前人数
	/// </summary>
	public int curNum;
	
	/// <summary>
	/// 社团等级
	/// </summary>
	public int communityLevel;
	
	/// <summary>
	/// 加入需要的等级
	/// </summary>
	public int joinLevel;
	
	/// <summary>
	/// 是否开放加入
	/// </summary>
	public bool isOpen;
	
	/// <summary>
	/// 活跃度
	/// </summary>
	public int activation;
	
	/// <summary>
	/// 社团徽章
	/// </summary>
	public CommunityBadgeData communityBadge;
	
	public CommunityViewData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityViewData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();
		
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		notice=stream.readUTF();
		
		curNum=stream.readInt();
		
		communityLevel=stream.readInt();
		
		joinLevel=stream.readInt();
		
		// The bool sits between two ints; reading it out of place would misalign every later
		// value, including the badge.
		isOpen=stream.readBoolean();
		
		activation=stream.readInt();
		
		{
			// The badge read follows the same rules as in CommunitySimpleData: a matching type is
			// used as is. Any other type is shadow-copied into a new CommunityBadgeData, after
			// throwTypeReadError is called unless that type is a base type of it.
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
				communityBadge=null;
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeUTF(notice);
		
		stream.writeInt(curNum);
		
		stream.writeInt(communityLevel);
		
		stream.writeInt(joinLevel);
		
		// Written in the same position toReadBytesFull reads it, right after joinLevel.
		stream.writeBoolean(isOpen);
		
		stream.writeInt(activation);
		
		if(communityBadge!=null)
		{
			stream.writeDataFullNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		notice=stream.readUTF();
		
		curNum=stream.readInt();
		
		communityLevel=stream.readInt();
		
		joinLevel=stream.readInt();
		
		isOpen=stream.readBoolean();
		
		activation=stream.readInt();
		
		// The simple form has no frame around the badge, so the stream position must already be at
		// the badge data here.
		communityBadge=(CommunityBadgeData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeUTF(notice);
		
		stream.writeInt(curNum);
		
		stream.writeInt(communityLevel);
		
		stream.writeInt(joinLevel);
		
		stream.writeBoolean(isOpen);
		
		stream.writeInt(activation);
		
		if(communityBadge!=null)
		{
			stream.writeDataSimpleNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CommunityViewData))
			return;
		
		CommunityViewData mData=(CommunityViewData)data;
		
		communityID=mData.communityID;
		name=mData.name;
		notice=mData.notice;
		curNum=mData.curNum;
		communityLevel=mData.communityLevel;
		joinLevel=mData.joinLevel;
		isOpen=mData.isOpen;
		activation=mData.activation;
		// The badge reference is shared, so a later change to the source's badge shows up here
		// too.
		communityBadge=mData.communityBadge;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunityViewData))
			return;
		
		CommunityViewData mData=(CommunityViewData)data;
		
		communityID=mData.communityID;
		
		name=mData.name;
		
		notice=mData.notice;
		
		curNum=mData.curNum;
		
		communityLevel=mData.communityLevel;
		
		joinLevel=mData.joinLevel;
		
		isOpen=mData.isOpen;
		
		activation=mData.activation;
		
		// The scalars and strings are already copied at this point, so a null source badge still
		// leaves them updated before nullObjError is called.
		if(mData.communityBadge!=null)
		{
			communityBadge=(CommunityBadgeData)mData.communityBadge.clone();
		}
		else
		{
			communityBadge=null;
			nullObjError("communityBadge");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		CommunityViewData mData=(CommunityViewData)data;
		
		if(communityID!=mData.communityID)
			return false;
		
		if(name!=mData.name)
			return false;
		
		if(notice!=mData.notice)
			return false;
		
		if(curNum!=mData.curNum)
			return false;
		
		if(communityLevel!=mData.communityLevel)
			return false;
		
		if(joinLevel!=mData.joinLevel)
			return false;
		
		if(isOpen!=mData.isOpen)
			return false;
		
		if(activation!=mData.activation)
			return false;
		
		// Example: two views equal in all eight plain fields, one with a badge and one with null,
		// compare as different. Two with null badges compare as equal.
		if(mData.communityBadge!=null)
		{
			if(communityBadge==null || !communityBadge.dataEquals(mData.communityBadge))
				return false;
		}
		else if(communityBadge!=null)
		{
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
		writer.sb.Append("curNum");
		writer.sb.Append(':');
		writer.sb.Append(curNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("communityLevel");
		writer.sb.Append(':');
		writer.sb.Append(communityLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("joinLevel");
		writer.sb.Append(':');
		writer.sb.Append(joinLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		// StringBuilder writes a bool as True or False, so an open community prints isOpen:True.
		writer.sb.Append(isOpen);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("activation");
		writer.sb.Append(':');
		writer.sb.Append(activation);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("communityBadge");
		writer.sb.Append(':');
		if(communityBadge!=null)
		{
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		// Only the badge is set; the eight plain fields keep their current values.
		communityBadge=new CommunityBadgeData();
		communityBadge.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		communityID=0L;
		name=null;
		notice=null;
		curNum=0;
		communityLevel=0;
		joinLevel=0;
		// Every field returns to its type default, so a reused object reads as closed with zero
		// members until it is filled.
		isOpen=false;
		activation=0;
		communityBadge=null;
	}
}
