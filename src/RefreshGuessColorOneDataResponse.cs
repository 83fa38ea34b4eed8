/*
 * Decodes one GuessColorFunOneData together with a function id named functionID, prints both as
 * indented text for debugging, and on execute passes them to
 * hme.guessColor.onRefreshGuessColorOneData. toRelease zeroes the id and drops oneData so the
 * pooled instance starts clean.
 */
using ShineEngine;

public class RefreshGuessColorOneDataResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 数据类型ID */
	public const int dataID=15489;

	/** 单个数据 */
	public GuessColorFunOneData oneData;

	public RefreshGuessColorOneDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshGuessColorOneDataResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		// functionID is read before oneData. A null object leaves oneData null, and an object of
		// another type is accepted only if it is a base type of GuessColorFunOneData; shadowCopy
		// then copies it into a new instance.
		functionID=stream.readInt();
		BaseData oneData_obj = stream.readDataFullNotNull();
		if(oneData_obj!=null)
		{
			if(oneData_obj is GuessColorFunOneData)
			{
				oneData=(GuessColorFunOneData)oneData_obj;
			}
			else
			{
				oneData=new GuessColorFunOneData();
				if(!oneData_obj.GetType().IsAssignableFrom(typeof(GuessColorFunOneData)))
				{
					stream.throwTypeReadError(typeof(GuessColorFunOneData),oneData_obj.GetType());
				}
				oneData.shadowCopy(oneData_obj);
			}
		}
		else
		{
			oneData=null;
		}
		
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GuessColorFunOneData=null");
		}
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		oneData=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.guessColor.onRefreshGuessColorOneData(functionID , oneData);
	}
}
