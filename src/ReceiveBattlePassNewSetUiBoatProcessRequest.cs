/*
 * Carries a fuctionId and a uiBoatProcess. create sets both on the instance BytesControl returns
 * for dataID. The bytes and the text both list fuctionId first, and toRelease returns both fields
 * to zero.
 */
using ShineEngine;

/** 设置战神船赛季页面进度 */
public class ReceiveBattlePassNewSetUiBoatProcessRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16101;
	
	/// <summary>
	/// The text label written below uses this exact spelling, so the field name and the printed key
	/// stay the same.
	/// </summary>
	public int fuctionId;
	
	public int uiBoatProcess;
	
	public ReceiveBattlePassNewSetUiBoatProcessRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassNewSetUiBoatProcessRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// fuctionId then uiBoatProcess is the byte order a reader must follow. For example,
		// create(1,40) writes 1 then 40.
		int _off1=stream.startWriteObj();
		stream.writeInt(fuctionId);
		stream.writeInt(uiBoatProcess);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// For create(1,40) this prints "fuctionId:1" and "uiBoatProcess:40" on separate
		// tab-indented lines.
		writer.writeTabs();
		writer.sb.Append("fuctionId");
		writer.sb.Append(':');
		writer.sb.Append(fuctionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("uiBoatProcess");
		writer.sb.Append(':');
		writer.sb.Append(uiBoatProcess);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both zeroed after the base release.
		fuctionId=0;
		uiBoatProcess=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassNewSetUiBoatProcessRequest create(int fuctionId,int uiBoatProcess)
	{
		ReceiveBattlePassNewSetUiBoatProcessRequest re=(ReceiveBattlePassNewSetUiBoatProcessRequest)BytesControl.createRequest(dataID);
		re.fuctionId=fuctionId;
		re.uiBoatProcess=uiBoatProcess;
		return re;
	}
}
