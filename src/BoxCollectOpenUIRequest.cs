/*
 * Holds one function id for message 16122. create sets it on an instance obtained from
 * BytesControl, the byte writer emits it as a single int in an object frame, and toRelease sets it
 * back to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 打开收集宝箱界面(1点网络)
/// </summary>
public class BoxCollectOpenUIRequest:HGameRequest
{
	public const int dataID=16122;

	/// <summary> 功能ID </summary>
	public int funcId;

	public BoxCollectOpenUIRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectOpenUIRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funcId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Each line is built from tabs, the field name, a colon and the value, then ended with
		// writeEnter. For funcId 4 the text part is "funcId:4".
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	public static BoxCollectOpenUIRequest create(int funcId)
	{
		BoxCollectOpenUIRequest re=(BoxCollectOpenUIRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
