/*
 * Builds the request with data ID 15955, which carries functionID and roomId. create sets both on
 * an instance from BytesControl.createRequest, and toWriteBytesFull frames them in that order
 * after the base fields. toWriteDataString prints each as a name:value line, and toRelease zeroes
 * both.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureReceiveRewardRequest:HGameRequest
{
	public int functionID;
	public const int dataID=15955;
	
	public int roomId;
	
	public PersonalAdventureReceiveRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureReceiveRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame opened here holds two ints, functionID then roomId, and endWriteObj closes it
		// with the same position.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.functionID);

		//int
		stream.writeInt(this.roomId);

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
	}

	/// <summary>
	/// Both fields are reset only after base.toRelease has run.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.functionID=0;

		//int
		this.roomId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureReceiveRewardRequest create(int functionID,int roomId)
	{
		PersonalAdventureReceiveRewardRequest re=(PersonalAdventureReceiveRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.roomId=roomId;
		return re;
	}
}
