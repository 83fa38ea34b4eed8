/*
 * Decodes a reward response with no fields: the read only opens and closes an empty object, and
 * execute does nothing.
 */
using ShineEngine;

public class PeachRewardResponse:HGameResponse
{
	public const int dataID=15346;
	public PeachRewardResponse()
	{
		_dataID=15346;
	}
	
	public override string getDataClassName()
	{
		return "PeachRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		

		stream.endReadObj(_objLen);
	}
	
	protected override void execute()
	{
	}
}
