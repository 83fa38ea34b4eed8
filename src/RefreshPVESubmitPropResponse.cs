using ShineEngine;

/// <summary>
///  PVE收集兑换道具刷新
/// </summary>
public class RefreshPVESubmitPropResponse : HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionID;
	/// <summary>
	/// 道具分值
	/// </summary>
	public int score;
	/// <summary>
	/// 协议ID RefreshPVESubmitPropResponse
	///  PVE收集兑换道具刷新
	/// </summary>
	public const int dataID = 15440;

	public RefreshPVESubmitPropResponse()
	{
		_dataID = RefreshPVESubmitPropResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "RefreshPVESubmitPropResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// functionID comes before score on the wire. Both are ints, so a swapped read would not
		// fail, it would only mislabel them.
		functionID=stream.readInt();//int
		score=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Cleared so a reused instance starts from zero.
		functionID=0;
		score=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// Both values go to the module unchanged, with no range check here.
		hme.pveSubmitProp.refreshPVESubmitProp(functionID,score);
	}
}
