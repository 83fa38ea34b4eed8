/*
 * Reply to choosing an NPC interaction option. It reads an NPC id and a favor value and passes
 * both to the NPC interaction module's OnOptionFavor when executed.
 */
using ShineEngine;
public class ReNpcInteractiveChooseOptionResponse:HGameResponse
{
	public int npcId;
	public int favor;
	public new const int dataID=15363;
	
	public ReNpcInteractiveChooseOptionResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReNpcInteractiveChooseOptionResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// npcId comes before favor in the stream; both are plain ints, zeroed again on release.
		npcId=stream.readInt();
		favor=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("favor");
		writer.sb.Append(':');
		writer.sb.Append(favor);
		
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.npcInteractive.OnOptionFavor(npcId,favor);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		npcId=0;
		favor=0;
	}
}
