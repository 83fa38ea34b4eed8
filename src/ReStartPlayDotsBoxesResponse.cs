/*
 * Decodes the data for restarting a dots-and-boxes game. It stores that data in the local function
 * map under functionID, then dispatches RequestPlayDotsBoxes with the id and the data.
 */
using ShineEngine;

/// <summary>
/// 重玩开始(关联:13580)
/// </summary>
public class ReStartPlayDotsBoxesResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15480;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionID;
	
	/// <summary>
	/// 功能数据
	/// </summary>
	public DotsBoxesFunOneData ondData;
	
	public ReStartPlayDotsBoxesResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReStartPlayDotsBoxesResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		functionID=stream.readInt();
		
		{
			// A null object is kept as null and is stored in the map as null. A value of another
			// type is copied into a new DotsBoxesFunOneData with shadowCopy, after
			// throwTypeReadError unless its type is a base type of DotsBoxesFunOneData.
			BaseData v2=stream.readDataFullNotNull();
			
			if(v2!=null)
			{
				if(v2 is DotsBoxesFunOneData)
				{
					ondData=(DotsBoxesFunOneData)v2;
				}
				else
				{
					ondData=new DotsBoxesFunOneData();
					
					if(!v2.GetType().IsAssignableFrom(typeof(DotsBoxesFunOneData)))
					{
						stream.throwTypeReadError(typeof(DotsBoxesFunOneData),v2.GetType());
					}
					
					ondData.shadowCopy(v2);
				}
			}
			else
			{
				ondData=null;
			}
		}
		
		stream.endReadObj(_startPos);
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
		writer.sb.Append("ondData");
		writer.sb.Append(':');
		
		if(ondData!=null)
		{
			ondData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DotsBoxesFunOneData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		ondData=null;
	}
	
	protected override void execute()
	{
		// The map receives the same object this response holds. toRelease only clears the field,
		// so the map keeps the data. The store happens before the dispatch, so listeners already
		// find the data in the map.
		hme.dotsBoxes.getHPartData().funcDataMap.put(functionID,ondData);
		me.dispatch(GameEventType.RequestPlayDotsBoxes,new object[]{functionID,ondData});
	}
}
