/*
 * Decodes functionID, successIndex and a replace flag, in that order, and hands them to
 * hme.buildItemPreSale.OnReceiveBuild. toWriteDataString prints each as a "name:value" line, and
 * StringBuilder's bool formatting shows replace as True or False.
 */
using ShineEngine;

/// <summary>
///  领取建筑奖励-重新领取-推送
/// </summary>
public class ReReceiveBuildItemPreSaleBuildRewardResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 完成领取的下标
	/// </summary>
	public int successIndex;

	/// <summary>
	/// true为替换false为
	/// </summary>
	public bool replace;

	/// <param name="dataID">dataID:15518</param>
	public const int dataID = 15518;

	public ReReceiveBuildItemPreSaleBuildRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveBuildItemPreSaleBuildRewardResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		successIndex=stream.readInt();
		// The flag is read with readBoolean, so the frame holds two ints followed by a boolean;
		// any change to this order must match the sender.
		replace=stream.readBoolean();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("successIndex");
		writer.sb.Append(':');
		writer.sb.Append(successIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("replace");
		writer.sb.Append(':');
		writer.sb.Append(replace);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		successIndex=0;
		// false is the bool default, which matches the state of a newly constructed instance.
		replace=false;
	}
	
	protected override void execute()
	{
		hme.buildItemPreSale.OnReceiveBuild(functionID,successIndex,replace);
	}
	
}
