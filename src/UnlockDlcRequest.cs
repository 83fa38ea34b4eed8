/*
 * Builds the request with data id 15912, which carries one int, dlcId. create sets it on an
 * instance from BytesControl.createRequest. toWriteBytesFull writes it after the base content
 * inside an object frame, toWriteDataString prints "dlcId:value", and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 解锁活动(15912)
/// </summary>
public class UnlockDlcRequest:HGameRequest
{
	/** 活动id */
	public int dlcId;
	
	
	public UnlockDlcRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "UnlockDlcRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// dlcId is the only field written between the paired frame calls.
		stream.writeInt(dlcId);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dlcId=0;
	}
	
	public static UnlockDlcRequest create(int dlcId)
	{
		// The cast succeeds only if BytesControl returns this class for id 15912.
		UnlockDlcRequest re=(UnlockDlcRequest)BytesControl.createRequest(UnlockDlcRequest.dataID);
		re.dlcId=dlcId;
		return re;
	}
	
	public const int dataID=15912;
}
