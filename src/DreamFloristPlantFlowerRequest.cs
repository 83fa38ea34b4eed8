/*
 * Plants a seed in a pot by sending funcId, potId and seedId. create fills all three on the
 * instance obtained for id 16055. toWriteBytesFull writes them in that order inside one object
 * frame, and toWriteDataString prints them in that order. toRelease zeroes all three.
 */
using ShineEngine;

/// <summary>
/// 种花(16055)
/// </summary>
public class DreamFloristPlantFlowerRequest:HGameRequest
{
	public const int dataID=16055;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 花盆id
	/// </summary>
	public int potId;

	/// <summary>
	/// 种子id
	/// </summary>
	public int seedId;

	public DreamFloristPlantFlowerRequest()
	{
		_dataID=16055;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DreamFloristPlantFlowerRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.writeInt(potId);//potId

		// seedId is the last int in the frame. Since all three values are ints, a reader can tell
		// pot from seed only by position, so this order must match on both sides.
		stream.writeInt(seedId);//seedId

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

		writer.writeTabs();
		writer.sb.Append("seedId");
		writer.sb.Append(':');
		writer.sb.Append(seedId);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		potId=0;
		seedId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DreamFloristPlantFlowerRequest create(int funcId,int potId,int seedId)
	{ 
		// No value is validated here, so create(1, 0, 0) sends zeros for pot and seed.
		DreamFloristPlantFlowerRequest re=(DreamFloristPlantFlowerRequest)BytesControl.createRequest(16055);
		re.funcId=funcId;
		re.potId=potId;
		re.seedId=seedId;
		return re;
	}
}
