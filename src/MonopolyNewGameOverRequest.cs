/// <summary>
/// Request message sent under dataID with four ints: funcId, itemId, num and gameId. create takes
/// them in that order and assigns each one. toWriteBytesFull writes them in the same order,
/// toWriteDataString prints them as name:value lines, and toRelease zeroes all four.
/// </summary>
public class MonopolyNewGameOverRequest:HGameRequest
{
	/** 大富翁活动玩法接口  */
 public const int dataID=16140;

	public int funcId;

	public int itemId;

	public int num;

	public int gameId;

	public MonopolyNewGameOverRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "MonopolyNewGameOverRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// These four writes set the wire layout to funcId, itemId, num, gameId. A reader that
		// dropped one of them would misread every field after it.
		stream.writeInt(funcId);
		stream.writeInt(itemId);
		stream.writeInt(num);
		stream.writeInt(gameId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("itemId");writer.sb.Append(':');writer.sb.Append(itemId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("num");writer.sb.Append(':');writer.sb.Append(num);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("gameId");writer.sb.Append(':');writer.sb.Append(gameId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		itemId=0;
		num=0;
		gameId=0;
	}

	/** 构造 */
	public static MonopolyNewGameOverRequest create(int funcId,int itemId,int num,int gameId)
	{
		// The cast requires BytesControl to return an instance of this class for dataID; an object
		// of any other type makes C# throw InvalidCastException here.
		MonopolyNewGameOverRequest re=(MonopolyNewGameOverRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.itemId=itemId;
		re.num=num;
		re.gameId=gameId;
		return re;
	}

}
