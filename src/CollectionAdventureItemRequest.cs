/*
 * Builds the client request that collects an adventure item, naming the activity and the item
 * trigger. create copies both ints onto an instance from BytesControl. toWriteBytesFull writes
 * functionID, then adventureItemID, toWriteDataString prints them in the same order, and toRelease
 * zeroes them.
 */
using ShineEngine;

/// <summary>
/// 收集冒险物品请求(ExecuteActivityRequest)
/// </summary>
public class CollectionAdventureItemRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15949;

	/** 活动id */
	public int functionID;
	/** 触发活动id */
	public int adventureItemID;

	public CollectionAdventureItemRequest()
	{
		_dataID=15949;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "CollectionAdventureItemRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// The order functionID, then adventureItemID, defines the layout, and the receiver must
		// read the fields in this order; for example, create(7,31) sends 7 and then 31.
		stream.writeInt(functionID);

		stream.writeInt(adventureItemID);

		stream.endWriteObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("adventureItemID");
		writer.sb.Append(':');
		writer.sb.Append(adventureItemID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionID=0;
		adventureItemID=0;
	}

	/** 设置数据 */
	public static CollectionAdventureItemRequest create(int functionID,int adventureItemID)
	{
		// The cast holds only if createRequest maps this dataID to this class.
		CollectionAdventureItemRequest re=(CollectionAdventureItemRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.adventureItemID=adventureItemID;
		return re;
	}
}
