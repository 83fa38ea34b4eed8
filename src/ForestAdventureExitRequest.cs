/*
 * Builds the request to give up an adventure level, carrying a function id and a level id. create
 * gets the instance from BytesControl by dataID and sets both, and the byte writer and the text
 * dump emit funcId first and levelId second.
 */
using ShineEngine;

/// <summary>
/// 放弃探险
/// </summary>
public class ForestAdventureExitRequest:HGameRequest
{
	public const int dataID=16115;

	/// <summary>
	/// 关卡ID
	/// </summary>
	public int levelId;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public ForestAdventureExitRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ForestAdventureExitRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// funcId goes out before levelId, the reverse of the field declarations, so the receiver
		// must read the function id first.
		stream.writeInt(funcId);//功能ID

		stream.writeInt(levelId);//关卡ID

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
		levelId=0;
	}

	/// <summary>
	/// 创建实例(放弃探险)
	/// </summary>
	public static ForestAdventureExitRequest create(int funcId,int levelId)
	{
		// The cast assumes BytesControl returns this class for this dataID; any other type makes
		// it throw InvalidCastException.
		ForestAdventureExitRequest request=(ForestAdventureExitRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		request.levelId=levelId;
		return request;
	}
}
