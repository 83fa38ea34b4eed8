/*
 * Signals that taking all mail succeeded. The message has no payload beyond its base fields, so
 * reading just opens and closes an empty object block before execute calls the mail module's
 * onTakeAllMail.
 */
using ShineEngine;

/// <summary>
/// 接受全部邮件成功
/// </summary>
public class TakeAllMailSuccessResponse:HGameResponse
{
	public new const int dataID=15505;
	
	public TakeAllMailSuccessResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "TakeAllMailSuccessResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		stream.endReadObj(_startPos);
	}

	protected override void execute()
	{
		hme.hmail.onTakeAllMail();
	}
}
