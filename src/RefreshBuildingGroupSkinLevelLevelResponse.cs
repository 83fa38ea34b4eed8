/*
 * Reads a functionID and a levelLevel progress count as two ints and passes both to
 * hme.buildingGroupSkin.refreshLevelLevel in execute.
 */
using ShineEngine;

/// <summary>
///  刷新关卡进度
/// </summary>
public class RefreshBuildingGroupSkinLevelLevelResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <param name="dataID">dataID:15385</param>
	public const int dataID = 15385;

	/// <summary>
	/// 当前关卡数量
	/// </summary>
	public int levelLevel;

	public RefreshBuildingGroupSkinLevelLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingGroupSkinLevelLevelResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		// levelLevel follows functionID in the frame; the dataID constant declared between them
		// plays no part in the stream.
		levelLevel=stream.readInt();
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
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();
	}

	protected override void execute()
	{
		// Both values are passed on unchanged; this class does no range or ordering check on the
		// level count.
		hme.buildingGroupSkin.refreshLevelLevel(functionID,levelLevel);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Resetting both to 0 keeps a pooled instance from reporting the previous level count.
		functionID=0;
		levelLevel=0;
	}
}
