/*
 * Handles a message that crashes or stalls the client for testing. It reads one int type, and
 * execute chooses the path from that value.
 */
using ShineEngine;
using UnityEngine.Diagnostics;

public class ForceCrashResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15536;

	public int type;

	public ForceCrashResponse()
	{
		_dataID=15536;
	}

	

	public override string getDataClassName()
	{
		return "ForceCrashResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		type=stream.readInt();

		stream.endReadObj(_off1);
	}
	
	protected override void execute()
	{
		// Values above 10, e.g. 11 or 50, run the Android ANR test instead of a crash. Any value
		// of 10 or less, negatives included, is cast to Unity's ForcedCrashCategory.
		if (type > 10)
		{
			GamePlus.utils.AndroidUtils.TestAnr();
			return;
		}
		Utils.ForceCrash((ForcedCrashCategory) type);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
	}
}
