/*
 * Handles the list of card records: it reads a length-prefixed list of nested items, and execute
 * passes the whole list to the card playback UI. toRelease drops the list reference, so the next
 * read builds a new list, while a read into a list still held reuses that list.
 */
using ShineEngine;

/// <summary>
/// 牌谱列表(back)
/// </summary>
public class ReGetCardRecordListResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15381;

	/** 牌谱列表 */
	public SList<CardRecordListItemData> cardList;

	public ReGetCardRecordListResponse()
	{
		_dataID=15381;
	}

	

	public override string getDataClassName()
	{
		return "ReGetCardRecordListResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		{
			int _len=stream.readLen();
			// An existing list is cleared and grown to fit len; otherwise a new one is made.
			if(cardList!=null)
			{
				cardList.clear();
				cardList.ensureCapacity(_len);
			}
			else
			{
				cardList=new SList<CardRecordListItemData>();
			}
			
			SList<CardRecordListItemData> _list=cardList;
			CardRecordListItemData _v2;
			// The counter runs down from len-1 to 0 only to repeat len times. add appends, so
			// items keep stream order: len 3 reads A, B and C into indexes 0, 1 and 2.
			for(int _i2=_len-1;_i2>=0;--_i2)
			{
				{
					BaseData _data=stream.readDataFullNotNull();
					if(_data!=null)
					{
						if(_data is CardRecordListItemData)
						{
							_v2=(CardRecordListItemData)_data;
						}
						else
						{
							_v2=new CardRecordListItemData();
							// Same handling as a single data field: an object of a type
							// CardRecordListItemData derives from is shallow-copied into a new
							// item, and any other type goes to throwTypeReadError.
							if(!_data.GetType().IsAssignableFrom(typeof(CardRecordListItemData)))
								stream.throwTypeReadError(typeof(CardRecordListItemData),_data.GetType());
							_v2.shadowCopy(_data);
						}
					}
					else
					{
						_v2=null;
					}
					
				}
				
				// A null element is still appended, so the list length matches len.
				_list.add(_v2);
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("cardList");
		writer.sb.Append(':');
		// The dump prints List<CardRecordListItemData>(n), then one index:item line per element
		// inside braces, or =null when no list is held.
		writer.sb.Append("List<CardRecordListItemData>");
		if(cardList!=null)
		{
			SList<CardRecordListItemData> _list=cardList;
			int _len=_list.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			CardRecordListItemData _v2;
			for(int _i2=0;_i2<_len;++_i2)
			{
				_v2=_list.get(_i2);
				writer.writeTabs();
				
				writer.sb.Append(_i2);
				writer.sb.Append(':');
				if(_v2!=null)
				{
					_v2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("CardRecordListItemData=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		cardList=null;
	}
	
	protected override void execute()
	{
		HGameUI.cardOuterPlayback.OnGetCrdRecordListResponse(cardList);
	}
}
