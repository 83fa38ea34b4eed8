/*
 * Builds the request with data id 15852, which carries a bool, isFirst, and a string, campaign.
 * create sets both on an instance from BytesControl.createRequest. toWriteBytesFull writes the
 * bool and then the string inside one object frame, toWriteDataString prints both, and toRelease
 * resets them.
 */
using ShineEngine;

/// <summary>
/// 察看毒师首充(15852)
/// </summary>
public class ManulBundleRequest:HGameRequest
{
	/** 是否首充 */
	public bool isFirst;
	
	/** 跳转活动 */
	public string campaign;
	
	
	public ManulBundleRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ManulBundleRequest";
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("isFirst");
		writer.sb.Append(':');
		// The bool prints as "True" or "False", which is how StringBuilder.Append formats a bool.
		writer.sb.Append(isFirst);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("campaign");
		writer.sb.Append(':');
		// StringBuilder.Append of a null string adds nothing, so a null campaign prints as
		// "campaign:".
		writer.sb.Append(campaign);
		writer.writeEnter();
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeBoolean(isFirst);
		// The string follows the bool in the stream; changing this order changes the byte layout.
		stream.writeUTF(campaign);
		stream.endWriteObj(_pos);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		isFirst=false;
		// campaign is reset to an empty string, not null.
		campaign="";
	}
	
	public static ManulBundleRequest create(bool isFirst,string campaign)
	{
		ManulBundleRequest re=(ManulBundleRequest)BytesControl.createRequest(ManulBundleRequest.dataID);
		re.isFirst=isFirst;
		re.campaign=campaign;
		return re;
	}
	
	public const int dataID=15852;
}
