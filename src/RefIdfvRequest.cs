/*
 * Request that carries five strings: idfv, deviceModel, adCampaign, advertiseId and lanType.
 * create fills them in its parameter order. The byte writer, the text writer and toRelease all
 * walk the fields in that same order, which is not the order in which the fields are declared.
 * Each string is cleared to the empty string on release.
 */
using ShineEngine;

public class RefIdfvRequest:HGameRequest
{
	public const int dataID=15877;

	public string adCampaign;
	public string deviceModel;
	public string advertiseId;
	public string lanType;
	public string idfv;

	public RefIdfvRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "RefIdfvRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// These are five consecutive UTF strings with nothing marking which is which. The receiver
		// depends on this exact sequence, with idfv first and lanType last.
		stream.writeUTF(idfv);
		stream.writeUTF(deviceModel);
		stream.writeUTF(adCampaign);
		stream.writeUTF(advertiseId);
		stream.writeUTF(lanType);
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// The text dump lists the fields in the byte order, not the declaration order.
		writer.writeTabs();
		
		writer.sb.Append("idfv");
		writer.sb.Append(':');
		writer.sb.Append(idfv);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("deviceModel");
		writer.sb.Append(':');
		writer.sb.Append(deviceModel);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("adCampaign");
		writer.sb.Append(':');
		writer.sb.Append(adCampaign);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("advertiseId");
		writer.sb.Append(':');
		writer.sb.Append(advertiseId);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("lanType");
		writer.sb.Append(':');
		writer.sb.Append(lanType);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Release leaves empty strings rather than null in all five fields.
		idfv="";
		deviceModel="";
		adCampaign="";
		advertiseId="";
		lanType="";
	}
		
	/** 构造 */
	public static RefIdfvRequest create(string idfv,string deviceModel,string adCampaign,string advertiseId,string lanType)
	{
		// Null arguments are stored as null. Only release turns the fields into empty strings.
		RefIdfvRequest re=(RefIdfvRequest)BytesControl.createRequest(dataID);

		re.idfv=idfv;
		re.deviceModel=deviceModel;
		re.adCampaign=adCampaign;
		re.advertiseId=advertiseId;
		re.lanType=lanType;
		
		return re;
	}
}
