/*
 * Receives refreshed NPC favor data as one NpcBranchData object and passes it to the NPC branch
 * module's GmSetFavor on execute. The object is decoded whole from the stream, and toRelease drops
 * the reference.
 */
using ShineEngine;

/// <summary>
/// 好感度刷新
/// </summary>
public class RefreshNpcFavorResponse:HGameResponse
{
	public new const int dataID=15462;
	
	public NpcBranchData data;
	
	public RefreshNpcFavorResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshNpcFavorResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		var v=stream.readDataFullNotNull();
		
		if(v!=null)
		{
			if(v is NpcBranchData)
			{
				data=(NpcBranchData)v;
			}
			else
			{
				// A decoded object of another class is copied into a new NpcBranchData via
				// shadowCopy, provided its type is a base of NpcBranchData; otherwise
				// throwTypeReadError reports the mismatch.
				data=new NpcBranchData();
				if(!v.GetType().IsAssignableFrom(typeof(NpcBranchData)))
				{
					stream.throwTypeReadError(typeof(NpcBranchData),v.GetType());
				}
				data.shadowCopy(v);
			}
		}
		else
		{
			data=null;
		}
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("data");
		writer.sb.Append(':');
		if(data!=null)
		{
			data.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("NpcBranchData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		data=null;
	}

	protected override void execute()
	{
		hme.npcBranch.GmSetFavor(data);
	}
}
