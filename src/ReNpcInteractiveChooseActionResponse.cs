/*
 * Decodes the reply to choosing an NPC interaction action as three ints and prints them for debug
 * output in the order they were read. toRelease zeroes all three for pooled reuse.
 */
using ShineEngine;
public class ReNpcInteractiveChooseActionResponse:HGameResponse
{
	public int actionRandomId;
	public int actionId;
	public int npcId;
	public new const int dataID=15362;
	
	public ReNpcInteractiveChooseActionResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReNpcInteractiveChooseActionResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// The wire order is actionRandomId, npcId, actionId, which differs from the order the
		// fields are declared in.
		actionRandomId=stream.readInt();
		npcId=stream.readInt();
		actionId=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("actionRandomId");
		writer.sb.Append(':');
		writer.sb.Append(actionRandomId);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("actionId");
		writer.sb.Append(':');
		writer.sb.Append(actionId);
		
		writer.writeEnter();
	}

	protected override void execute()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		actionRandomId=0;
		npcId=0;
		actionId=0;
	}
}
