/*
 * Carries an adId and a bool isSKip. create sets both on the instance obtained from BytesControl
 * by dataID. The byte writer emits the int and then the bool, the text writer prints both, and
 * toRelease returns them to 0 and false.
 */
using ShineEngine;

/** 观看完广告 */
public class WatchAdFinishRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15904;
	
	public int adId;
	
	/// <summary>
	/// Written with writeBoolean rather than as an int, so its encoding differs from the adId
	/// before it.
	/// </summary>
	public bool isSKip;
	
	public WatchAdFinishRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "WatchAdFinishRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		// adId comes before isSKip, so a reader must take an int and then a boolean. For example,
		// create(5,true) writes 5 and then true.
		stream.writeInt(adId);
		stream.writeBoolean(isSKip);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("adId");
		writer.sb.Append(':');
		writer.sb.Append(adId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isSKip");
		writer.sb.Append(':');
		// StringBuilder.Append on a bool adds "True" or "False", so create(5,true) prints
		// "isSKip:True".
		writer.sb.Append(isSKip);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		adId=0;
		// Reset to the type defaults, 0 and false, after the base release.
		isSKip=false;
	}
	
	/** 创建 */
	public static WatchAdFinishRequest create(int adId,bool isSKip)
	{
		WatchAdFinishRequest re=(WatchAdFinishRequest)BytesControl.createRequest(dataID);
		re.adId=adId;
		re.isSKip=isSKip;
		return re;
	}
}
