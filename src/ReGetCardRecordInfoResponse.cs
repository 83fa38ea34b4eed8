/*
 * Handles the details of one card record: it reads one nested data object, and execute gives it to
 * the card playback UI through OnGetCardRecordInfoResponse.
 */
using ShineEngine;
using UICommon.card;

/// <summary>
/// 单个牌谱详细信息(back)
/// </summary>
public class ReGetCardRecordInfoResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15380;

	/** 单个牌谱的具体信息 */
	public CardRecordItemData cardRecordItemData;

	public ReGetCardRecordInfoResponse()
	{
		_dataID=15380;
	}

	

	public override string getDataClassName()
	{
		return "ReGetCardRecordInfoResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		{
			// A decoded CardRecordItemData is kept as is. Otherwise a new CardRecordItemData is
			// made, and throwTypeReadError is called unless CardRecordItemData equals or derives
			// from the decoded type; the decoded fields are then shallow-copied in.
			BaseData _data=stream.readDataFullNotNull();
			if(_data!=null)
			{
				if(_data is CardRecordItemData)
				{
					cardRecordItemData=(CardRecordItemData)_data;
				}
				else
				{
					cardRecordItemData=new CardRecordItemData();
					if(!_data.GetType().IsAssignableFrom(typeof(CardRecordItemData)))
						stream.throwTypeReadError(typeof(CardRecordItemData),_data.GetType());
					cardRecordItemData.shadowCopy(_data);
				}
			}
			else
			{
				cardRecordItemData=null;
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("cardRecordItemData");
		writer.sb.Append(':');
		if(cardRecordItemData!=null)
		{
			cardRecordItemData.writeDataString(writer);
		}
		else
		{
			// A null record prints as CardRecordItemData=null, so the dump still has one line for
			// this field.
			writer.sb.Append("CardRecordItemData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		cardRecordItemData=null;
	}
	
	protected override void execute()
	{
		HGameUI.cardOuterPlayback.OnGetCardRecordInfoResponse(cardRecordItemData);
	}
}
