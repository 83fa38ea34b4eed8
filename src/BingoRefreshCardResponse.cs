/*
 * Decodes a server message with a function id and a list of bingo card data, then passes both to
 * the refresh-card callback of the bingo handler on execution. When the list field is not null,
 * reading clears and refills that same list in place. toRelease only drops the reference and does
 * not clear the list. toWriteDataString renders the fields as an indented text dump, one element
 * per line.
 */
using ShineEngine;

public class BingoRefreshCardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15648;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 号码
	/// </summary>
	public SList<BingoCardData> cardList;
	
	public BingoRefreshCardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BingoRefreshCardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		funcId=stream.readInt();
		
		//-------------cardList--------------
		{
			// The length prefix sets how many card entries follow; zero leaves an empty, non-null
			// list.
			int _lenE0l=stream.readLen();
			
			if(cardList!=null)
			{
				cardList.clear();
				cardList.ensureCapacity(_lenE0l);
			}
			else
			{
				cardList=new SList<BingoCardData>();
			}
			
			SList<BingoCardData> _itemcardList=cardList;
			// The counter runs from length-1 down to 0 only to repeat the loop length times; items
			// are appended in read order, so a length of 3 stores elements 0, 1, 2 in stream
			// order.
			for(int _iE0l=_lenE0l-1;_iE0l>=0;--_iE0l)
			{
				BingoCardData _vobjE0l;
				
				BaseData _dataE0l=stream.readDataFullNotNull();

				if(_dataE0l!=null)
				{
					if(_dataE0l is BingoCardData)
					{
						_vobjE0l=(BingoCardData)_dataE0l;
					}
					else
					{
						_vobjE0l=new BingoCardData();
						if(!_dataE0l.GetType().IsAssignableFrom(typeof(BingoCardData)))
						{
							stream.throwTypeReadError(typeof(BingoCardData),_dataE0l.GetType());
						}
						_vobjE0l.shadowCopy(_dataE0l);
					}
				}
				else
				{
					_vobjE0l=null;
				}
				
				_itemcardList.add(_vobjE0l);
			}
		}
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("cardList");
		writer.sb.Append(':');
		writer.sb.Append("List<BingoCardData>");
		
		// A null list prints as cardList:List<BingoCardData>=null; otherwise the count follows in
		// parentheses, e.g. (2), and each element prints as its index, a colon and its own dump.
		if(cardList!=null)
		{
			SList<BingoCardData> _listcardList=cardList;
			int _lencardList=_listcardList.size();
			writer.sb.Append('(');
			writer.sb.Append(_lencardList);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int _icardList=0;_icardList<_lencardList;++_icardList)
			{
				BingoCardData v=_listcardList.get(_icardList);
				writer.writeTabs();
				writer.sb.Append(_icardList);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("BingoCardData=null");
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
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.cardList=null;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.bingo.OnBingoRefreshCard(funcId,cardList);
	}
}
