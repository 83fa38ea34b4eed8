/*
 * Builds the request with data id 15851, which carries one bool, isFinishJust. create sets it on
 * an instance from BytesControl.createRequest. toWriteBytesFull writes it with writeBoolean inside
 * an object frame after the base content, toWriteDataString prints it, and toRelease resets it to
 * false.
 */
using ShineEngine;

/// <summary>
/// 收获硬币(15851)
/// </summary>
public class HarvestCoinRequest:HGameRequest
{
	/** 是否直接完成 */
	public bool isFinishJust;
	
	
	public HarvestCoinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "HarvestCoinRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeBoolean(isFinishJust);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("isFinishJust");
		writer.sb.Append(':');
		// StringBuilder.Append of a bool gives "True" or "False", so the line reads
		// "isFinishJust:True" or "isFinishJust:False".
		writer.sb.Append(isFinishJust);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		isFinishJust=false;
	}
	
	public static HarvestCoinRequest create(bool isFinishJust)
	{
		// The cast requires BytesControl to return this class for id 15851.
		HarvestCoinRequest re=(HarvestCoinRequest)BytesControl.createRequest(HarvestCoinRequest.dataID);
		re.isFinishJust=isFinishJust;
		return re;
	}
	
	public const int dataID=15851;
}
