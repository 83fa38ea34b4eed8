/*
 * Decodes a group index and an item id for a function event group item that is waiting to open. On
 * execute it forwards both, in that order, to hme.funEventGroup.onFunEventGroupItemWaitOpen.
 */
using ShineEngine;

/// <summary>
/// 开启等待开始
/// </summary>
public class FunEventGroupItemWaitOpenResponse:HGameResponse
{
	public const int dataID=15333;

	/** 组index */
	public int groupIndex;

	/** id */
	public int id;

	public FunEventGroupItemWaitOpenResponse()
	{
		_dataID=15333;
	}

	public override string getDataClassName()
	{
		return "FunEventGroupItemWaitOpenResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		// groupIndex comes before id on the wire. Both are plain ints, so swapping these reads
		// would silently exchange the values.
		groupIndex=stream.readInt();

		id=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("groupIndex"); writer.sb.Append(':'); writer.sb.Append(groupIndex); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		groupIndex=0;

		id=0;
	}

	protected override void execute()
	{
		hme.funEventGroup.onFunEventGroupItemWaitOpen(groupIndex,id);
	}
}
