/*
 * Holds four int ids for a community badge and gives them the read, write, copy, compare, print
 * and release steps. Every method handles the fields in the same order: border, icon, decor,
 * bgColor. The read and write pairs must keep that order for bytes to round-trip. All fields are
 * ints, so toShadowCopy and toCopy produce the same result.
 */
using ShineEngine;

/// <summary>
/// 社团徽章(边框、图标、装饰、底色,各为对应徽章表的id; 数据ID代码里看不到, 取未用的5620)
/// </summary>
public class CommunityBadgeData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5620;
	
	/// <summary>
	/// 边框(communityBadgeBorder表id)
	/// </summary>
	public int border;
	
	/// <summary>
	/// 图标(communityBadgeIcon表id)
	/// </summary>
	public int icon;
	
	/// <summary>
	/// 装饰(communityBadgeDecor表id)
	/// </summary>
	public int decor;
	
	/// <summary>
	/// 底色(communityBadgeBGColor表id)
	/// </summary>
	public int bgColor;
	
	public CommunityBadgeData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityBadgeData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the four ints with startReadObj/endReadObj, and the simple form
		// below handles them bare. A stream written in one form must be read back with the same
		// form.
		int _off=stream.startReadObj();
		
		border=stream.readInt();
		
		icon=stream.readInt();
		
		decor=stream.readInt();
		
		bgColor=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeInt(border);
		
		stream.writeInt(icon);
		
		stream.writeInt(decor);
		
		stream.writeInt(bgColor);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		border=stream.readInt();
		
		icon=stream.readInt();
		
		decor=stream.readInt();
		
		bgColor=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(border);
		
		stream.writeInt(icon);
		
		stream.writeInt(decor);
		
		stream.writeInt(bgColor);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and leaves this badge unchanged.
		if(!(data is CommunityBadgeData))
			return;
		
		CommunityBadgeData mData=(CommunityBadgeData)data;
		
		border=mData.border;
		icon=mData.icon;
		decor=mData.decor;
		bgColor=mData.bgColor;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunityBadgeData))
			return;
		
		CommunityBadgeData mData=(CommunityBadgeData)data;
		
		border=mData.border;
		
		icon=mData.icon;
		
		decor=mData.decor;
		
		bgColor=mData.bgColor;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check, so data must be a CommunityBadgeData or the cast throws
		// InvalidCastException. The result is true only when all four ids match.
		CommunityBadgeData mData=(CommunityBadgeData)data;
		
		if(border!=mData.border)
			return false;
		
		if(icon!=mData.icon)
			return false;
		
		if(decor!=mData.decor)
			return false;
		
		if(bgColor!=mData.bgColor)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as one indented "name:value" line, for example "border:3" followed by
		// writeEnter.
		writer.writeTabs();
		writer.sb.Append("border");
		writer.sb.Append(':');
		writer.sb.Append(border);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("icon");
		writer.sb.Append(':');
		writer.sb.Append(icon);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("decor");
		writer.sb.Append(':');
		writer.sb.Append(decor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("bgColor");
		writer.sb.Append(':');
		writer.sb.Append(bgColor);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Zeroing all four ids makes a reused instance compare equal under toDataEquals to a newly
		// constructed one.
		border=0;
		icon=0;
		decor=0;
		bgColor=0;
	}
}
