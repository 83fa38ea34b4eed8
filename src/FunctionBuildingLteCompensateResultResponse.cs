/*
 * Handles a server message that carries one DIntData. toReadBytesFull decodes it,
 * toWriteDataString renders it as debug text, and toRelease drops it when the instance goes back
 * to the pool. execute hands it to the building level-up module's currencyConversion.
 */
using ShineEngine;

/// <summary>
/// 转化资产成功
/// </summary>
public class FunctionBuildingLteCompensateResultResponse:HGameResponse
{
	public new const int dataID=15665;
	
	public DIntData compensate;
	
	public FunctionBuildingLteCompensateResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "FunctionBuildingLteCompensateResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// The cast needs createData to return a DIntData, whose fields are then filled from the
		// stream in place.
		compensate=(DIntData)stream.createData(1);
		compensate.readBytesFull(stream);
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("compensate");
		writer.sb.Append(':');
		if(compensate!=null)
		{
			compensate.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DIntData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		compensate=null;
	}

	protected override void execute()
	{
		hme.functionBuildingLevelUP.currencyConversion(compensate);
	}
}
