/*
 * Builds the request with data ID 16088, which carries one int, funcId. create fills it on an
 * instance from BytesControl.createRequest, and toWriteBytesFull frames it after the base fields.
 * toWriteDataString prints funcId:value and toRelease sets it to 0.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureCurrencyConversionRequest:HGameRequest
{
	public int funcId;
	public const int dataID=16088;
	
	public PersonalAdventureCurrencyConversionRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureCurrencyConversionRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Only funcId lies between startWriteObj and endWriteObj, so the frame holds one int after
		// whatever the base wrote.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.funcId);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.funcId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureCurrencyConversionRequest create(int funcId)
	{
		PersonalAdventureCurrencyConversionRequest re=(PersonalAdventureCurrencyConversionRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
