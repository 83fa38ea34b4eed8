/*
 * Decodes the response for moving on to the next turn: a function ID and a NewPveCommitPropsData
 * object. execute forwards both to OnJoinNextTurnResponse, and toRelease clears them for pooled
 * reuse.
 */
using ShineEngine;

public class ReReceiveNewPveCommitPropsNextTurnResponse:HGameResponse
{
	public const int dataID=15560;
	
	public int functionId;
	
	public NewPveCommitPropsData newTurnData;
	
	public ReReceiveNewPveCommitPropsNextTurnResponse()
	{
		_dataID=15560;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveNewPveCommitPropsNextTurnResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.functionId=stream.readInt();
		
		// A NewPveCommitPropsData instance is kept as it is. Another type that passes the
		// IsAssignableFrom check is shadow-copied into a fresh instance. A null read leaves
		// newTurnData null, which is then passed to the handler.
		BaseData newTurnDataT=stream.readDataFullNotNull();
		if(newTurnDataT!=null)
		{
			if(newTurnDataT is NewPveCommitPropsData)
			{
				this.newTurnData=(NewPveCommitPropsData)newTurnDataT;
			}
			else
			{
				this.newTurnData=new NewPveCommitPropsData();
				if(!(newTurnDataT.GetType().IsAssignableFrom(typeof(NewPveCommitPropsData))))
				{
					stream.throwTypeReadError(typeof(NewPveCommitPropsData),newTurnDataT.GetType());
				}
				this.newTurnData.shadowCopy(newTurnDataT);
			}
		}
		else
		{
			this.newTurnData=null;
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(this.functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("newTurnData");
		writer.sb.Append(':');
		if(this.newTurnData!=null)
		{
			this.newTurnData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("NewPveCommitPropsData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.newTurnData=null;
	}
	
	protected override void execute()
	{
		hme.newPveCommitProps.OnJoinNextTurnResponse(functionId,newTurnData);
	}
}
