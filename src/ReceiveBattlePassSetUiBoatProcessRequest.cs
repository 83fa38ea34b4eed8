/*
 * Carries a fuctionId and a uiBoatProcess under its own dataID. create fetches the instance from
 * BytesControl and sets both fields. Bytes and text both emit fuctionId first, and toRelease
 * resets both after the base release.
 */
using ShineEngine;

/** 设置战神船赛季页面进度-废弃 */
public class ReceiveBattlePassSetUiBoatProcessRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15987;
	
	public int fuctionId;
	
	public int uiBoatProcess;
	
	public ReceiveBattlePassSetUiBoatProcessRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassSetUiBoatProcessRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The two ints follow the base data inside one block. For example, create(2,10) writes 2
		// then 10.
		int _off1=stream.startWriteObj();
		stream.writeInt(fuctionId);
		stream.writeInt(uiBoatProcess);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// The printed label keeps the field's spelling, so create(2,10) gives "fuctionId:2" and
		// "uiBoatProcess:10".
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
		// Cleared after the base release.
		fuctionId=0;
		uiBoatProcess=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassSetUiBoatProcessRequest create(int fuctionId,int uiBoatProcess)
	{
		// The cast throws InvalidCastException if createRequest returns another type for dataID.
		ReceiveBattlePassSetUiBoatProcessRequest re=(ReceiveBattlePassSetUiBoatProcessRequest)BytesControl.createRequest(dataID);
		re.fuctionId=fuctionId;
		re.uiBoatProcess=uiBoatProcess;
		return re;
	}
}
