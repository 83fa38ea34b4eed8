/*
 * Carries a functionId and a uiBoatProcess. create sets both on the instance BytesControl returns
 * for dataID. The byte and text writers list functionId first, and toRelease zeroes both after the
 * base release.
 */
using ShineEngine;

/** 设置战神船赛季页面进度 */
public class ReceiveBattlePassProSetUiBoatProcessRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16112;
	
	/// <summary>
	/// Here the field and its printed label are both spelled functionId; requests with the same
	/// layout elsewhere use fuctionId.
	/// </summary>
	public int functionId;
	
	public int uiBoatProcess;
	
	public ReceiveBattlePassProSetUiBoatProcessRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassProSetUiBoatProcessRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		// functionId then uiBoatProcess is the byte order. For example, create(3,75) writes 3 then
		// 75.
		stream.writeInt(functionId);
		stream.writeInt(uiBoatProcess);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// For create(3,75) this prints "functionId:3" and "uiBoatProcess:75".
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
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
		// Both return to zero, the constructor's state.
		functionId=0;
		uiBoatProcess=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassProSetUiBoatProcessRequest create(int functionId,int uiBoatProcess)
	{
		ReceiveBattlePassProSetUiBoatProcessRequest re=(ReceiveBattlePassProSetUiBoatProcessRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.uiBoatProcess=uiBoatProcess;
		return re;
	}
}
