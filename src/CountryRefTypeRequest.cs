/*
 * Request holding an int type and a string ip. create fills both on an instance that BytesControl
 * returns for dataID. The bytes carry type and then ip, the text form lists them in the same
 * order, and toRelease sets them to 0 and the empty string.
 */
using ShineEngine;

public class CountryRefTypeRequest:HGameRequest
{
	public const int dataID=15961;

	public int type;
	/** 信息 */
	public string ip;

	public CountryRefTypeRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CountryRefTypeRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(type);
		// ip is written after type, so the reading side must take the int first and the string
		// second.
		stream.writeUTF(ip);/** 信息 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("ip");
		writer.sb.Append(':');
		writer.sb.Append(ip);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		type=0;
		// A released instance holds the empty string in ip, not null.
		ip="";
	}
		
	/** 构造 */
	public static CountryRefTypeRequest create(int type,string ip)
	{
		CountryRefTypeRequest re=(CountryRefTypeRequest)BytesControl.createRequest(dataID);

		re.type=type;
		re.ip=ip;
		
		return re;
	}
}
