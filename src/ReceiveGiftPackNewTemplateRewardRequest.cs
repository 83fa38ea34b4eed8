/*
 * Builds the request to claim one pack from a growth-fund gift template, carrying a function id
 * and the pack's index. create obtains the instance from BytesControl by dataID and sets both
 * ints. toWriteBytesFull writes functionID then index in one object block, and toWriteDataString
 * prints them in that order.
 */
using ShineEngine;

/// <summary>
/// 领取成长基金礼包模板礼包
/// </summary>
public class ReceiveGiftPackNewTemplateRewardRequest:HGameRequest
{
	public const int dataID=15963;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 礼包序号
	/// </summary>
	public int index;

	public ReceiveGiftPackNewTemplateRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveGiftPackNewTemplateRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The position returned here closes the block in endWriteObj, and the fields written
		// between the two calls belong to this object.
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.writeInt(index);//礼包序号

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		// For functionID 4 and index 0, the dump shows "functionID:4" and "index:0".
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		index=0;
	}

	/// <summary>
	/// 创建实例(领取成长基金礼包模板礼包)
	/// </summary>
	public static ReceiveGiftPackNewTemplateRewardRequest create(int functionID,int index)
	{
		ReceiveGiftPackNewTemplateRewardRequest request=(ReceiveGiftPackNewTemplateRewardRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.index=index;
		return request;
	}
}
