/*
 * Sends a box-opening request under message id 16121. create fills funcId, boxIndex, boxId and
 * openNow, and toWriteBytesFull writes the three ints and then the bool inside one object frame.
 * toWriteDataString prints one "name:value" line per field, and toRelease returns each field to 0
 * or false.
 */
using System;
using ShineEngine;

/// <summary>
/// 开启宝箱(1点网络)
/// </summary>
public class BoxCollectOpenBoxRequest:HGameRequest
{
	public const int dataID=16121;

	/// <summary> 功能ID </summary>
	public int funcId;
	/// <summary> 位置 </summary>
	public int boxIndex;
	/// <summary> 宝箱id </summary>
	public int boxId;
	/// <summary> 是否立即开启 </summary>
	public bool openNow;

	public BoxCollectOpenBoxRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectOpenBoxRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.writeInt(boxIndex);
		stream.writeInt(boxId);
		// The bool is written last, after the three ints, and this order must stay in step with
		// whatever decodes the message.
		stream.writeBoolean(openNow);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("boxIndex");writer.sb.Append(':');writer.sb.Append(boxIndex);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("boxId");writer.sb.Append(':');writer.sb.Append(boxId);writer.writeEnter();
		// StringBuilder.Append of a bool gives "True" or "False", so the dump shows a line such as
		// "openNow:True".
		writer.writeTabs();writer.sb.Append("openNow");writer.sb.Append(':');writer.sb.Append(openNow);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		boxIndex=0;
		boxId=0;
		openNow=false;
	}

	/// <summary>
	/// The arguments map one to one onto the fields. For example, create(1, 0, 205, false) gives
	/// funcId 1, boxIndex 0, boxId 205 and openNow false.
	/// </summary>
	public static BoxCollectOpenBoxRequest create(int funcId,int boxIndex,int boxId,bool openNow)
	{
		BoxCollectOpenBoxRequest re=(BoxCollectOpenBoxRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.boxIndex=boxIndex;
		re.boxId=boxId;
		re.openNow=openNow;
		return re;
	}
}
