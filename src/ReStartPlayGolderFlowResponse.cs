/*
 * Starts a round of the game function. It decodes a function id and one GoldenFlowerFunOneData,
 * and on execute passes both to hme.goldenFlower.StartGameResponse, where the object may be null.
 */
using ShineEngine;

/** 开始游戏 */
public class ReStartPlayGolderFlowResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	
	public GoldenFlowerFunOneData oneData;
	
	public ReStartPlayGolderFlowResponse()
	{
		_dataID=ReStartPlayGolderFlowResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReStartPlayGolderFlowResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		{
			// A decoded object of a base type of GoldenFlowerFunOneData is shadow-copied into a
			// new instance; any other non-matching type goes to throwTypeReadError.
			BaseData v=stream.readDataFullNotNull();
			
			if(v!=null)
			{
				if(v is GoldenFlowerFunOneData)
					oneData=(GoldenFlowerFunOneData)v;
				else
				{
					oneData=new GoldenFlowerFunOneData();
					
					if(!v.GetType().IsAssignableFrom(typeof(GoldenFlowerFunOneData)))
						stream.throwTypeReadError(typeof(GoldenFlowerFunOneData),v.GetType());
					
					oneData.shadowCopy(v);
				}
			}
			else
			{
				oneData=null;
			}
		}
		
		stream.endReadObj(_objLen);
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
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			// The null marker includes the type name, so the dump still shows which type was
			// expected.
			writer.sb.Append("GoldenFlowerFunOneData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		// Dropping only the reference leaves any object already handed to StartGameResponse
		// unchanged.
		oneData=null;
	}
	
	protected override void execute()
	{
		hme.goldenFlower.StartGameResponse(functionID, oneData);
	}
	
	public const int dataID=15491;
}
