/*
 * Builds the request to revive inside an adventure level, carrying a function id and a level id.
 * create pulls the instance from BytesControl by dataID and fills both fields. toWriteBytesFull
 * and toWriteDataString both emit funcId before levelId.
 */
using ShineEngine;

/// <summary>
/// 复活
/// </summary>
public class ForestAdventureResurrectionRequest:HGameRequest
{
	public const int dataID=16113;

	/// <summary>
	/// 关卡
	/// </summary>
	public int levelId;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public ForestAdventureResurrectionRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ForestAdventureResurrectionRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// funcId is written before levelId even though levelId is declared first, and changing
		// this order changes the byte layout the receiver reads.
		stream.writeInt(funcId);//功能ID

		stream.writeInt(levelId);//关卡

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("levelId");
		writer.sb.Append(':');
		writer.sb.Append(levelId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// Both ids return to 0 on release, so a reused instance sends no old level until create
		// fills it again.
		levelId=0;
	}

	/// <summary>
	/// 创建实例(复活)
	/// </summary>
	public static ForestAdventureResurrectionRequest create(int funcId,int levelId)
	{
		ForestAdventureResurrectionRequest request=(ForestAdventureResurrectionRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		request.levelId=levelId;
		return request;
	}
}
