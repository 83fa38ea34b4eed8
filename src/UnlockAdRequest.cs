/*
 * Sends one adId. create sets it on the object BytesControl supplies for dataID. toWriteBytesFull
 * writes it after the base data inside an object block, toWriteDataString prints it, and toRelease
 * resets it to zero.
 */
using ShineEngine;

/** 解锁 广告 */
public class UnlockAdRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15902;
	
	public int adId;
	
	public UnlockAdRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "UnlockAdRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// A single int between the block markers. For example, create(11) writes 11.
		int _off1=stream.startWriteObj();
		stream.writeInt(adId);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Yields "adId:11" for create(11).
		writer.writeTabs();
		writer.sb.Append("adId");
		writer.sb.Append(':');
		writer.sb.Append(adId);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared after the base release.
		adId=0;
	}
	
	/** 创建 */
	public static UnlockAdRequest create(int adId)
	{
		UnlockAdRequest re=(UnlockAdRequest)BytesControl.createRequest(dataID);
		re.adId=adId;
		return re;
	}
}
