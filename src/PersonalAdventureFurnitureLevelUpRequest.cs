/*
 * Builds the request with data ID 15855, which carries functionID, roomId and furnitureId. create
 * fills all three on an instance from BytesControl.createRequest. The byte writer, the text dump
 * and toRelease then handle them in that same order.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureFurnitureLevelUpRequest:HGameRequest
{
	public int functionID;
	public const int dataID=15855;
	
	public int roomId;
	
	public int furnitureId;
	
	public PersonalAdventureFurnitureLevelUpRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureFurnitureLevelUpRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The bytes inside the frame are functionID, roomId and furnitureId, each an int.
		// functionID is written first here, matching its place as the first field declared.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.functionID);

		//int
		stream.writeInt(this.roomId);

		//int
		stream.writeInt(this.furnitureId);

		stream.endWriteObj(_sizePos_);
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
		writer.sb.Append("roomId");
		writer.sb.Append(':');
		writer.sb.Append(roomId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("furnitureId");
		writer.sb.Append(':');
		writer.sb.Append(furnitureId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.functionID=0;

		//int
		this.roomId=0;

		//int
		this.furnitureId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureFurnitureLevelUpRequest create(int functionID,int roomId,int furnitureId)
	{
		// For example, create(2, 10, 31) yields functionID 2, roomId 10 and furnitureId 31,
		// written in that order.
		PersonalAdventureFurnitureLevelUpRequest re=(PersonalAdventureFurnitureLevelUpRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.roomId=roomId;
		re.furnitureId=furnitureId;
		return re;
	}
}
