/*
 * Sends a harvest action for one pot, made of funcId and potId. create fills both on the instance
 * obtained for id 16053. toWriteBytesFull writes funcId and then potId within one object frame,
 * and toRelease returns both to 0.
 */
using ShineEngine;

/// <summary>
/// 收获(16053)
/// </summary>
public class DreamFloristHarvestRequest:HGameRequest
{
	public const int dataID=16053;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 花盆id
	/// </summary>
	public int potId;

	public DreamFloristHarvestRequest()
	{
		_dataID=16053;
	}

	/// <summary>
	/// Only the base copy runs, because both fields are ints and there is no nested object to
	/// clone.
	/// </summary>
	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DreamFloristHarvestRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		// Both values are plain ints, so create(2, 7) yields a frame holding 2 then 7 after the
		// base fields.
		stream.writeInt(potId);//potId

		stream.endWriteObj(_ref);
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
		writer.sb.Append("potId");
		writer.sb.Append(':');
		writer.sb.Append(potId);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		potId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DreamFloristHarvestRequest create(int funcId,int potId)
	{ 
		DreamFloristHarvestRequest re=(DreamFloristHarvestRequest)BytesControl.createRequest(16053);
		re.funcId=funcId;
		re.potId=potId;
		return re;
	}
}
