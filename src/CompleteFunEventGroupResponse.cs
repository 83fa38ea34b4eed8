/*
 * Decodes the index of a completed function event group and on execute passes it to
 * hme.funEventGroup.onCompleteFunEventGroup. toRelease zeroes it so a pooled instance starts
 * clean.
 */
using ShineEngine;

/// <summary>
/// 完成功能组活动
/// </summary>
public class CompleteFunEventGroupResponse:HGameResponse
{
	public const int dataID=15327;

	/** 组index */
	public int groupIndex;

	public CompleteFunEventGroupResponse()
	{
		_dataID=15327;
	}

	public override string getDataClassName()
	{
		return "CompleteFunEventGroupResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// startReadObj returns a marker that endReadObj takes back after the single int, bounding
		// this object's part of the stream.
		int _off_=stream.startReadObj();

		groupIndex=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("groupIndex"); writer.sb.Append(':'); writer.sb.Append(groupIndex); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		groupIndex=0;
	}

	protected override void execute()
	{
		hme.funEventGroup.onCompleteFunEventGroup(groupIndex);
	}
}
