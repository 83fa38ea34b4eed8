/*
 * Request that creates a community from a badge object, an open flag, a name, a notice and a join
 * level. create stores the given badge reference as it is, and copyData replaces it with the
 * result of its clone. toWriteBytesFull writes the badge first and then the four plain fields, and
 * toRelease releases the badge into the pool before clearing every field. A null badge is reported
 * through nullObjError both when copying and when writing bytes.
 */
using ShineEngine;

/// <summary>
/// 创建社区
/// </summary>
public class CreateCommunityRequest:HGameRequest
{
	public CommunityBadgeData communityBadge;
	public const int dataID=16007;

	/** 是否开放 */
	public bool isOpen;

	/** 社区名字 */
	public string name;

	/** 加入等级限制 */
	public int joinLevel;
	/** 社区公告 */
	public string notice;

	public CreateCommunityRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		
		// This local keeps the original badge reference, so clone is called on it before the field
		// is reassigned.
		CommunityBadgeData communityBadge=this.communityBadge;
		
		if(communityBadge!=null)
		{
			this.communityBadge=(CommunityBadgeData)communityBadge.clone();
		}
		else
		{
			this.communityBadge=null;
			// With no badge the field stays null, and the missing value is reported under the name
			// communityBadge.
			nullObjError("communityBadge");
		}
	}
	
	public override string getDataClassName()
	{
		return "CreateCommunityRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// writeDataFullNotNull receives only a non-null badge. In the null case nullObjError is
		// called instead, and the writer goes on to the plain fields.
		if(communityBadge!=null)
		{
			stream.writeDataFullNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
		
		stream.writeBoolean(isOpen);/** 是否开放 */
		stream.writeUTF(name);/** 社区名字 */
		// notice is written before joinLevel, which follows create's parameter order rather than
		// the field declarations. A reader must follow this byte order.
		stream.writeUTF(notice);/** 社区公告 */
		stream.writeInt(joinLevel);/** 加入等级限制 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("communityBadge");
		writer.sb.Append(':');
		// The text dump prints CommunityBadgeData=null in place of a missing badge, so it still
		// lists the remaining fields.
		if(communityBadge!=null)
		{
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		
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
		
		writer.sb.Append("joinLevel");
		writer.sb.Append(':');
		writer.sb.Append(joinLevel);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		if(communityBadge!=null)
		{
			// The badge is returned through its own release with the same pool before the
			// reference is dropped. A null badge is skipped.
			communityBadge.release(pool);
		}
		communityBadge=null;
		isOpen=false;
		name="";
		notice="";
		joinLevel=0;
	}
		
	/** 构造 */
	public static CreateCommunityRequest create(CommunityBadgeData communityBadge,bool isOpen,string name,string notice,int joinLevel)
	{
		CreateCommunityRequest re=(CreateCommunityRequest)BytesControl.createRequest(dataID);

		// The badge reference is stored directly. Only copyData swaps it for a clone.
		re.communityBadge=communityBadge;
		re.isOpen=isOpen;
		re.name=name;
		re.notice=notice;
		re.joinLevel=joinLevel;
		
		return re;
	}
}
