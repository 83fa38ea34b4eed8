/*
 * Carries the forced close of one function event group item. It decodes three ints from the byte
 * stream, prints them as indented debug text, zeroes them on release, and on execute hands them to
 * hme.funEventGroup.onCloseFunEventGroupItem.
 */
using ShineEngine;

/// <summary>
/// 结束一个功能(强制结束)
/// </summary>
public class CloseFunEventGroupItemResponse:HGameResponse
{
	/// <summary>
	/// Message type id. The constructor stores the same value in _dataID, so the two must be
	/// changed together.
	/// </summary>
	public const int dataID=15323;

	/** 功能活动ID */
	public int functionID;

	/** 功能活动Event组ID */
	public int eventID;

	/** 组index */
	public int groupIndex;

	public CloseFunEventGroupItemResponse()
	{
		_dataID=15323;
	}

	public override string getDataClassName()
	{
		return "CloseFunEventGroupItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		// The wire order is groupIndex, eventID, functionID, which is the reverse of the field
		// declarations. It must match the sender's order, or the three ints land in the wrong
		// fields without any error.
		groupIndex=stream.readInt();

		eventID=stream.readInt();

		functionID=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("groupIndex"); writer.sb.Append(':'); writer.sb.Append(groupIndex); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("eventID"); writer.sb.Append(':'); writer.sb.Append(eventID); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("functionID"); writer.sb.Append(':'); writer.sb.Append(functionID); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		groupIndex=0;

		eventID=0;

		functionID=0;
	}

	protected override void execute()
	{
		hme.funEventGroup.onCloseFunEventGroupItem(groupIndex,eventID,functionID);
	}
}
