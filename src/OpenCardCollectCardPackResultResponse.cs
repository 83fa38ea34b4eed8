/*
 * Decodes the result of opening a card pack: funId, a length-prefixed list of IntIntData cards,
 * and then cardPackId, which comes after the list in the stream. execute forwards all three to
 * hme.cardCollect.onOpenCardPack. The card list is reused between reads while present, set to null
 * on release, and printed with its count and one indexed line per card.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
///  开启卡包协议
/// </summary>
public class OpenCardCollectCardPackResultResponse:HGameResponse
{
	/// <summary>
	/// funId has no doc comment; it is read first and passed as the first argument to
	/// onOpenCardPack.
	/// </summary>
	public int funId;

	/// <summary>
	/// 开的卡牌
	/// </summary>
	public SList<IntIntData> cardList;

	/// <summary>
	/// 抽卡卡包id
	/// </summary>
	public int cardPackId;

	/// <param name="dataID">dataID:15600</param>
	public const int dataID = 15600;

	public OpenCardCollectCardPackResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "OpenCardCollectCardPackResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funId=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(cardList!=null)
			{
				cardList.clear();
				cardList.ensureCapacity(len);
			}
			else
			{
				cardList=new SList<IntIntData>();
			}
			
			SList<IntIntData> cardListT=this.cardList;
			
			// The loop runs len times and appends each decoded card, so stream order is kept; for
			// example, len 2 gives cardList[0] and then cardList[1].
			for(int i=len-1;i>=0;--i)
			{
				IntIntData v;
				BaseData v1=stream.readDataFullNotNull();
				
				if(v1!=null)
				{
					// A result that is not an IntIntData becomes a new IntIntData filled by
					// shadowCopy, and throwTypeReadError is called first when IntIntData is not
					// assignable to v1's type. A null result is kept as a null entry.
					if(v1 is IntIntData)
					{
						v=(IntIntData)v1;
					}
					else
					{
						v=new IntIntData();
						if(!v1.GetType().IsAssignableFrom(typeof(IntIntData)))
						{
							stream.throwTypeReadError(typeof(IntIntData),v1.GetType());
						}
						v.shadowCopy(v1);
					}
				}
				else
				{
					v=null;
				}
				
				cardListT.add(v);
			}
		}

		// cardPackId follows the whole list in the stream, so it can only be read after the loop
		// ends.
		cardPackId=stream.readInt();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funId");
		writer.sb.Append(':');
		writer.sb.Append(funId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("cardList");
		writer.sb.Append(':');
		writer.sb.Append("List<IntIntData>");
		
		if(cardList!=null)
		{
			SList<IntIntData> cardList=this.cardList;
			int len=cardList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				IntIntData v=cardList.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntIntData=null");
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
		writer.writeTabs();
		writer.sb.Append("cardPackId");
		writer.sb.Append(':');
		writer.sb.Append(cardPackId);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.cardCollect.onOpenCardPack(funId,cardList,cardPackId);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funId=0;
		cardList=null;
		cardPackId=0;
	}
}
