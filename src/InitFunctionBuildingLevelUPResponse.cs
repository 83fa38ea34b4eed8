/*
 * Decodes the initial building level-up state sent by the server and passes it to the building
 * level-up module's onInitFunctionBuildingLevelUP when the message executes. Reading happens
 * before execute, and toRelease clears the reference so a pooled instance keeps no old data.
 */
using ShineEngine;

/// <summary>
/// 初始化
/// </summary>
public class InitFunctionBuildingLevelUPResponse:HGameResponse
{
	public new const int dataID=15452;
	
	/// <summary>
	/// 建筑数据
	/// </summary>
	public FunctionBuildingLevelUPOneData oneData;
	
	public InitFunctionBuildingLevelUPResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "InitFunctionBuildingLevelUPResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();

		var v=stream.readDataFullNotNull();
		
		if(v!=null)
		{
			if(v is FunctionBuildingLevelUPOneData)
			{
				oneData=(FunctionBuildingLevelUPOneData)v;
			}
			else
			{
				// If the decoded object is some other class, a new FunctionBuildingLevelUPOneData
				// is filled from it with shadowCopy. This happens only after checking that the
				// decoded type is a base of the expected one; otherwise throwTypeReadError reports
				// the mismatch.
				oneData=new FunctionBuildingLevelUPOneData();
				if(!v.GetType().IsAssignableFrom(typeof(FunctionBuildingLevelUPOneData)))
				{
					stream.throwTypeReadError(typeof(FunctionBuildingLevelUPOneData),v.GetType());
				}
				oneData.shadowCopy(v);
			}
		}
		else
		{
			oneData=null;
		}
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("FunctionBuildingLevelUPOneData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		oneData=null;
	}

	protected override void execute()
	{
		hme.functionBuildingLevelUP.onInitFunctionBuildingLevelUP(oneData);
	}
}
