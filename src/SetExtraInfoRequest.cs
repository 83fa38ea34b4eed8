/*
 * Request that sends one nested PlayerExtraInfoData object. create stores the given reference, and
 * copyData replaces it with the result of its clone. toWriteBytesFull writes it with
 * writeDataFullNotNull, and toRelease releases it into the pool before clearing the field. A null
 * extraInfo is reported through nullObjError during copying and byte writing, and it appears as
 * PlayerExtraInfoData=null in the text dump.
 */
using ShineEngine;

/// <summary>
/// 设置额外信息
/// </summary>
public class SetExtraInfoRequest:HGameRequest
{
	public const int dataID=15891;

	/** 额外信息 */
	public PlayerExtraInfoData extraInfo;

	public SetExtraInfoRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		
		// This local holds the original reference, so clone is called on it before the field is
		// overwritten.
		PlayerExtraInfoData extraInfo=this.extraInfo;
		
		if(extraInfo!=null)
		{
			this.extraInfo=(PlayerExtraInfoData)extraInfo.clone();
		}
		else
		{
			this.extraInfo=null;
			nullObjError("extraInfo");
		}
		
	}
	
	public override string getDataClassName()
	{
		return "SetExtraInfoRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// When extraInfo is null, nothing is written between the frame calls, and the missing
		// value is reported under the name extraInfo.
		if(extraInfo!=null)
		{
			stream.writeDataFullNotNull(extraInfo);/** 额外信息 */
		}
		else
		{
			nullObjError("extraInfo");
		}
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("extraInfo");
		writer.sb.Append(':');
		if(extraInfo!=null)
		{
			extraInfo.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PlayerExtraInfoData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// The nested object is released with the same pool first. Setting the field to null
		// afterwards leaves no reference to it in this request.
		if(extraInfo!=null)
		{
			extraInfo.release(pool);
		}
		extraInfo=null;
	}
		
	/** 构造 */
	public static SetExtraInfoRequest create(PlayerExtraInfoData extraInfo)
	{
		SetExtraInfoRequest re=(SetExtraInfoRequest)BytesControl.createRequest(dataID);

		re.extraInfo=extraInfo;
		
		return re;
	}
}
