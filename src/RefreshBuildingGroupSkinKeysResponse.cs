/*
 * Decodes functionID, keys and totalScore, and forwards functionID and totalScore to
 * hme.buildingGroupSkin.refreshBuildingGroupSkinKeys; keys is read, printed and reset but not
 * passed on.
 */
using ShineEngine;

/// <summary>
///  刷新所需钥匙数量
/// </summary>
public class RefreshBuildingGroupSkinKeysResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <param name="dataID">dataID:15384</param>
	public const int dataID = 15384;

	/// <summary>
	/// 获得总积分
	/// </summary>
	public int totalScore;

	/// <summary>
	/// 所需钥匙数量
	/// </summary>
	public int keys;

	public RefreshBuildingGroupSkinKeysResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingGroupSkinKeysResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		// The stream order is functionID, keys, totalScore, which differs from the declaration
		// order; swapping the last two reads would silently exchange the key count and the score.
		keys=stream.readInt();
		totalScore=stream.readInt();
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
		// The debug output follows the read order, so keys prints before totalScore.
		writer.sb.Append("keys");
		writer.sb.Append(':');
		writer.sb.Append(keys);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.buildingGroupSkin.refreshBuildingGroupSkinKeys(functionID,totalScore);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		keys=0;
		// All three ints return to 0 for pool reuse.
		totalScore = 0;
	}
}
