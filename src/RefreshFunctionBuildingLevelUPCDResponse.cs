/*
 * Decodes a cooldown refresh for a building level-up activity, an int activity id followed by a
 * long cd value, and prints both for debugging. toRelease resets them to 0 and 0L.
 */
using ShineEngine;

/// <summary>
/// 刷新CD
/// </summary>
public class RefreshFunctionBuildingLevelUPCDResponse:HGameResponse
{
	/// <summary>
	/// 活动id
	/// </summary>
	public int id;
	public new const int dataID=15453;
	
	/// <summary>
	/// cd
	/// </summary>
	public long cd;
	
	public RefreshFunctionBuildingLevelUPCDResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshFunctionBuildingLevelUPCDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		id=stream.readInt();
		// The cd is read with readLong right after the int id, matching its long type on the wire.
		cd=stream.readLong();
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cd");
		writer.sb.Append(':');
		writer.sb.Append(cd);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
		cd=0L;
	}

	protected override void execute()
	{
	}
}
