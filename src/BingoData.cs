/*
 * Holds a bingo state: a list of BingoCardData cards, three integer lists and one integer id. It
 * implements the BaseData hooks that serialize, copy, compare, print and reset that state. The
 * full and simple byte formats carry the same fields in the same order: cardList, numberList,
 * completeList, stageRewardList, then nextStageRewardId. The full format also brackets the object
 * with startWriteObj/endWriteObj and writes cards in their full form. Reads reuse existing list
 * instances, toShadowCopy shares lists with its source, and toCopy rebuilds the lists with cloned
 * cards.
 */
using ShineEngine;

/// <summary>
/// Bingo数据(auto gen 2025-04-01 20:39:18)
/// </summary>
public class BingoData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6127;
	
	/// <summary>
	/// 卡片组
	/// </summary>
	public SList<BingoCardData> cardList;
	
	/// <summary>
	/// 可选择的数字
	/// </summary>
	public IntList numberList;
	
	/// <summary>
	/// 阶段奖励数组
	/// </summary>
	public IntList stageRewardList;
	
	/// <summary>
	/// 下个阶段奖励id
	/// </summary>
	public int nextStageRewardId;
	
	/// <summary>
	/// 当前阶段,已经完成进度的key
	/// </summary>
	public IntList completeList;
	
	/// <summary>
	/// 构造
	/// </summary>
	public BingoData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BingoData";
	}
	
	/// <summary>
	/// 读取字节流(完整读,和写入字节流配合,用于功能数据持久化,跨服传输建议使用简版函数)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The token returned by startReadObj is handed back to endReadObj at the end, pairing with
		// the startWriteObj/endWriteObj bracket in toWriteBytesFull, so both must enclose the same
		// field sequence.
		int _sizeLimit=stream.startReadObj();
		
		// Fields are read in the order the writers emit them, which differs from the order the
		// fields are declared in; moving one read or write misaligns every later value in the
		// stream.
		int cardListLen=stream.readLen();
		
		// An existing list is cleared and kept rather than replaced, so any other holder of the
		// same reference sees the new contents; ensureCapacity presizes it for the announced
		// length.
		if(cardList!=null)
		{
			cardList.clear();
			cardList.ensureCapacity(cardListLen);
		}
		else
		{
			cardList=new SList<BingoCardData>();
		}
		
		var ggcardList=cardList;
		
		// The countdown only repeats the body cardListLen times, and add appends, so elements keep
		// stream order; for a length of 3, ggi runs 2, 1, 0 while the cards land at indices 0, 1,
		// 2.
		for(int ggi=cardListLen-1;ggi>=0;--ggi)
		{
			BingoCardData v1;
			
			// A null result is kept as a null entry, and a result that is exactly a BingoCardData
			// is used as is. Any other type gets a fresh BingoCardData and is checked with
			// IsAssignableFrom, which holds only when the read type is BingoCardData or one of its
			// base types, with a failure going to throwTypeReadError. Its fields are then
			// shadow-copied into the new card.
			BaseData _baseV1=stream.readDataFullNotNull();
			
			if(_baseV1!=null)
			{
				if(_baseV1 is BingoCardData)
				{
					v1=(BingoCardData)_baseV1;
				}
				else
				{
					v1=new BingoCardData();
					if(!_baseV1.GetType().IsAssignableFrom(typeof(BingoCardData)))
					{
						stream.throwTypeReadError(typeof(BingoCardData),_baseV1.GetType());
					}
					
					
					v1.shadowCopy(_baseV1);
				}
			}
			else
			{
				v1=null;
			}
			
			
			ggcardList.add(v1);
		}
		
		
		int numberListLen=stream.readLen();
		
		if(numberList!=null)
		{
			numberList.clear();
			numberList.ensureCapacity(numberListLen);
		}
		else
		{
			numberList=new IntList();
		}
		
		var ggnumberList=numberList;
		
		// Same countdown-and-append pattern: numberListLen ints are read and appended in stream
		// order.
		for(int ggi=numberListLen-1;ggi>=0;--ggi)
		{
			int v2;
			v2=stream.readInt();
			
			ggnumberList.add(v2);
		}
		
		
		// completeList comes before stageRewardList here to match the write order.
		int completeListLen=stream.readLen();
		
		if(completeList!=null)
		{
			completeList.clear();
			completeList.ensureCapacity(completeListLen);
		}
		else
		{
			completeList=new IntList();
		}
		
		var ggcompleteList=completeList;
		
		for(int ggi=completeListLen-1;ggi>=0;--ggi)
		{
			int v4;
			v4=stream.readInt();
			
			ggcompleteList.add(v4);
		}
		
		
		int stageRewardListLen=stream.readLen();
		
		if(stageRewardList!=null)
		{
			stageRewardList.clear();
			stageRewardList.ensureCapacity(stageRewardListLen);
		}
		else
		{
			stageRewardList=new IntList();
		}
		
		var ggstageRewardList=stageRewardList;
		
		for(int ggi=stageRewardListLen-1;ggi>=0;--ggi)
		{
			int v3;
			v3=stream.readInt();
			
			ggstageRewardList.add(v3);
		}
		
		
		// The single int follows all four lists in both byte formats.
		nextStageRewardId=stream.readInt();
		
		stream.endReadObj(_sizeLimit);
	}
	
	/// <summary>
	///  写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The token from startWriteObj must reach endWriteObj; toReadBytesFull mirrors this
		// bracket on the read side.
		int _sizeLimit=stream.startWriteObj();
		
		// Each list is written as a writeLen length followed by its elements. A null list is not
		// written; nullObjError receives the field name. A null card is not written either and is
		// reported with the tag cardListV.
		if(cardList!=null)
		{
			stream.writeLen(cardList.size());
			
			//有数据
			if(!cardList.isEmpty())
			{
				// Elements come from the array returned by getValues, indexed up to length()
				// rather than up to the array's own length.
				BingoCardData[] values=cardList.getValues();
				BingoCardData v0;
				
				for(int i0=0,len0=cardList.length();i0<len0;++i0)
				{
					if((v0=values[i0])!=null)
					{
						stream.writeDataFullNotNull(v0);
					}
					else
					{
						nullObjError("cardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cardList");
		}
		
		if(numberList!=null)
		{
			stream.writeLen(numberList.size());
			
			//有数据
			if(!numberList.isEmpty())
			{
				int[] values=numberList.getValues();
				int v0;
				
				for(int i0=0,len0=numberList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("numberList");
		}
		
		// completeList is written before stageRewardList; both read methods consume them in this
		// order.
		if(completeList!=null)
		{
			stream.writeLen(completeList.size());
			
			//有数据
			if(!completeList.isEmpty())
			{
				int[] values=completeList.getValues();
				int v0;
				
				for(int i0=0,len0=completeList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("completeList");
		}
		
		if(stageRewardList!=null)
		{
			stream.writeLen(stageRewardList.size());
			
			//有数据
			if(!stageRewardList.isEmpty())
			{
				int[] values=stageRewardList.getValues();
				int v0;
				
				for(int i0=0,len0=stageRewardList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("stageRewardList");
		}
		
		stream.writeInt(nextStageRewardId);
		
		stream.endWriteObj(_sizeLimit);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Simple form: the same field order as toWriteBytesSimple, with no startReadObj/endReadObj
		// bracket, and cards read with readDataSimpleNotNull.
		int cardListLen=stream.readLen();
		
		if(cardList!=null)
		{
			cardList.clear();
			cardList.ensureCapacity(cardListLen);
		}
		else
		{
			cardList=new SList<BingoCardData>();
		}
		
		var ggcardList=cardList;
		
		for(int ggi=cardListLen-1;ggi>=0;--ggi)
		{
			BingoCardData v1;
			
			// A direct cast: an object of another type raises InvalidCastException here, unlike
			// the full read, which converts base-type objects by shadow copy. A null passes the
			// cast and is stored as a null entry.
			v1=(BingoCardData)stream.readDataSimpleNotNull();
			
			ggcardList.add(v1);
		}
		
		
		int numberListLen=stream.readLen();
		
		if(numberList!=null)
		{
			numberList.clear();
			numberList.ensureCapacity(numberListLen);
		}
		else
		{
			numberList=new IntList();
		}
		
		var ggnumberList=numberList;
		
		for(int ggi=numberListLen-1;ggi>=0;--ggi)
		{
			int v2;
			v2=stream.readInt();
			
			ggnumberList.add(v2);
		}
		
		
		int completeListLen=stream.readLen();
		
		if(completeList!=null)
		{
			completeList.clear();
			completeList.ensureCapacity(completeListLen);
		}
		else
		{
			completeList=new IntList();
		}
		
		var ggcompleteList=completeList;
		
		for(int ggi=completeListLen-1;ggi>=0;--ggi)
		{
			int v4;
			v4=stream.readInt();
			
			ggcompleteList.add(v4);
		}
		
		
		int stageRewardListLen=stream.readLen();
		
		if(stageRewardList!=null)
		{
			stageRewardList.clear();
			stageRewardList.ensureCapacity(stageRewardListLen);
		}
		else
		{
			stageRewardList=new IntList();
		}
		
		var ggstageRewardList=stageRewardList;
		
		for(int ggi=stageRewardListLen-1;ggi>=0;--ggi)
		{
			int v3;
			v3=stream.readInt();
			
			ggstageRewardList.add(v3);
		}
		
		
		nextStageRewardId=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the object bracket, writing cards with
		// writeDataSimpleNotNull; toReadBytesSimple must consume exactly this sequence.
		if(cardList!=null)
		{
			stream.writeLen(cardList.size());
			
			//有数据
			if(!cardList.isEmpty())
			{
				BingoCardData[] values=cardList.getValues();
				BingoCardData v0;
				
				for(int i0=0,len0=cardList.length();i0<len0;++i0)
				{
					if((v0=values[i0])!=null)
					{
						stream.writeDataSimpleNotNull(v0);
					}
					else
					{
						nullObjError("cardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cardList");
		}
		
		if(numberList!=null)
		{
			stream.writeLen(numberList.size());
			
			//有数据
			if(!numberList.isEmpty())
			{
				int[] values=numberList.getValues();
				int v0;
				
				for(int i0=0,len0=numberList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("numberList");
		}
		
		if(completeList!=null)
		{
			stream.writeLen(completeList.size());
			
			//有数据
			if(!completeList.isEmpty())
			{
				int[] values=completeList.getValues();
				int v0;
				
				for(int i0=0,len0=completeList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("completeList");
		}
		
		if(stageRewardList!=null)
		{
			stream.writeLen(stageRewardList.size());
			
			//有数据
			if(!stageRewardList.isEmpty())
			{
				int[] values=stageRewardList.getValues();
				int v0;
				
				for(int i0=0,len0=stageRewardList.length();i0<len0;++i0)
				{
					v0=values[i0];
					stream.writeInt(v0);
				}
			}
		}
		else
		{
			nullObjError("stageRewardList");
		}
		
		stream.writeInt(nextStageRewardId);
	}
	
	/// <summary>
	/// 数据影浅拷贝(接口幂等)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Input that is not a BingoData is ignored and leaves this object unchanged.
		if(!(data is BingoData))
			return;
		
		BingoData mData=(BingoData)data;
		
		// Lists are assigned by reference, so afterward both objects share the same list instances
		// and a change made through either is seen by both; only nextStageRewardId becomes an
		// independent value.
		cardList=mData.cardList;
		numberList=mData.numberList;
		completeList=mData.completeList;
		stageRewardList=mData.stageRewardList;
		nextStageRewardId=mData.nextStageRewardId;
	}
	
	/// <summary>
	/// 数据复制(接口幂等)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BingoData))
			return;
		
		BingoData mData=(BingoData)data;
		
		// Unlike toShadowCopy, this builds separate lists. An existing list is cleared and
		// refilled, and each card is duplicated with clone(), so later edits to the source's cards
		// do not reach this object.
		if(mData.cardList!=null)
		{
			if(cardList!=null)
			{
				cardList.clear();
				cardList.ensureCapacity(mData.cardList.size());
			}
			else
			{
				cardList=new SList<BingoCardData>();
			}
			
			var tcardList=cardList;
			
			if(!mData.cardList.isEmpty())
			{
				BingoCardData[] values=mData.cardList.getValues();
				BingoCardData v0;
				BingoCardData v1;
				
				for(int i0=0,len0=mData.cardList.length();i0<len0;++i0)
				{
					if((v0=values[i0])!=null)
					{
						v1=(BingoCardData)v0.clone();
					}
					else
					{
						// A null source card is reported and still added as null, keeping indices
						// aligned with the source list.
						v1=null;
						nullObjError("cardListU");
					}
					
					
					tcardList.add(v1);
				}
			}
		}
		else
		{
			// A null source list makes this list null too, after reporting it through
			// nullObjError.
			cardList=null;
			nullObjError("cardList");
		}
		
		if(mData.numberList!=null)
		{
			if(numberList!=null)
			{
				numberList.clear();
				numberList.ensureCapacity(mData.numberList.size());
			}
			else
			{
				numberList=new IntList();
			}
			
			var tnumberList=numberList;
			
			if(!mData.numberList.isEmpty())
			{
				int[] values=mData.numberList.getValues();
				int v0;
				int v1;
				
				for(int i0=0,len0=mData.numberList.length();i0<len0;++i0)
				{
					// Ints are plain values, so copying them one by one already gives an
					// independent list.
					v0=values[i0];
					v1=v0;
					
					tnumberList.add(v1);
				}
			}
		}
		else
		{
			numberList=null;
			nullObjError("numberList");
		}
		
		if(mData.completeList!=null)
		{
			if(completeList!=null)
			{
				completeList.clear();
				completeList.ensureCapacity(mData.completeList.size());
			}
			else
			{
				completeList=new IntList();
			}
			
			var tcompleteList=completeList;
			
			if(!mData.completeList.isEmpty())
			{
				int[] values=mData.completeList.getValues();
				int v0;
				int v1;
				
				for(int i0=0,len0=mData.completeList.length();i0<len0;++i0)
				{
					v0=values[i0];
					v1=v0;
					
					tcompleteList.add(v1);
				}
			}
		}
		else
		{
			completeList=null;
			nullObjError("completeList");
		}
		
		if(mData.stageRewardList!=null)
		{
			if(stageRewardList!=null)
			{
				stageRewardList.clear();
				stageRewardList.ensureCapacity(mData.stageRewardList.size());
			}
			else
			{
				stageRewardList=new IntList();
			}
			
			var tstageRewardList=stageRewardList;
			
			if(!mData.stageRewardList.isEmpty())
			{
				int[] values=mData.stageRewardList.getValues();
				int v0;
				int v1;
				
				for(int i0=0,len0=mData.stageRewardList.length();i0<len0;++i0)
				{
					v0=values[i0];
					v1=v0;
					
					tstageRewardList.add(v1);
				}
			}
		}
		else
		{
			stageRewardList=null;
			nullObjError("stageRewardList");
		}
		
		nextStageRewardId=mData.nextStageRewardId;
	}
	
	/// <summary>
	/// 数据相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so a non-null BaseData that is not a BingoData raises
		// InvalidCastException.
		BingoData mData=(BingoData)data;
		
		// Two lists match when both are null, or when both are non-null with the same size and
		// pairwise matching elements. Cards are compared with dataEquals, and a null card matches
		// only a null card. For example, [c1,null] equals [d1,null] when c1.dataEquals(d1) holds,
		// but never equals [d1,d2].
		if(mData.cardList!=null)
		{
			if(cardList==null)
				return false;
			if(cardList.size()!=mData.cardList.size())
				return false;
			
			var fcardList=cardList;
			var fToCardList=mData.cardList;
			
			// Walking from the end does not change the outcome; the first mismatch returns false
			// at once.
			for(int i=fcardList.size()-1;i>=0;--i)
			{
				BingoCardData v0=fcardList.get(i);
				BingoCardData v1=fToCardList.get(i);
				
				if(v1!=null)
				{
					if(v0==null)
						return false;
					if(!v0.dataEquals(v1))
						return false;
				}
				else
				{
					if(v0!=null)
						return false;
				}
			}
		}
		else
		{
			if(cardList!=null)
				return false;
		}
		
		if(mData.numberList!=null)
		{
			if(numberList==null)
				return false;
			if(numberList.size()!=mData.numberList.size())
				return false;
			
			var fnumberList=numberList;
			var fToNumberList=mData.numberList;
			
			for(int i=fnumberList.size()-1;i>=0;--i)
			{
				if(fnumberList.get(i)!=fToNumberList.get(i))
					return false;
			}
		}
		else
		{
			if(numberList!=null)
				return false;
		}
		
		if(mData.completeList!=null)
		{
			if(completeList==null)
				return false;
			if(completeList.size()!=mData.completeList.size())
				return false;
			
			var fcompleteList=completeList;
			var fToCompleteList=mData.completeList;
			
			for(int i=fcompleteList.size()-1;i>=0;--i)
			{
				if(fcompleteList.get(i)!=fToCompleteList.get(i))
					return false;
			}
		}
		else
		{
			if(completeList!=null)
				return false;
		}
		
		if(mData.stageRewardList!=null)
		{
			if(stageRewardList==null)
				return false;
			if(stageRewardList.size()!=mData.stageRewardList.size())
				return false;
			
			var fstageRewardList=stageRewardList;
			var fToStageRewardList=mData.stageRewardList;
			
			for(int i=fstageRewardList.size()-1;i>=0;--i)
			{
				if(fstageRewardList.get(i)!=fToStageRewardList.get(i))
					return false;
			}
		}
		else
		{
			if(stageRewardList!=null)
				return false;
		}
		
		// nextStageRewardId is compared only after every list has matched.
		if(nextStageRewardId!=mData.nextStageRewardId)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints as an indented name, a colon and a type label. A list adds its size in
		// parentheses and then a braced block with one indented index:value line per element; a
		// null list prints =null instead. For numberList [5,9] this gives numberList:List<int>(2),
		// then a block holding 0:5 and 1:9.
		writer.writeTabs();
		writer.sb.Append("cardList");
		writer.sb.Append(':');
		writer.sb.Append("List<BingoCardData>");
		if(cardList!=null)
		{
			var tempList=cardList;
			int len=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				var v1=tempList.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v1!=null)
				{
					// Each card prints itself through writeDataString on the same writer, after
					// its index and colon.
					v1.writeDataString(writer);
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
		writer.writeTabs();
		writer.sb.Append("numberList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(numberList!=null)
		{
			var tempList=numberList;
			int len=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v1=tempList.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
		writer.sb.Append("completeList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(completeList!=null)
		{
			var tempList=completeList;
			int len=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v1=tempList.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
		writer.sb.Append("stageRewardList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(stageRewardList!=null)
		{
			var tempList=stageRewardList;
			int len=tempList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v1=tempList.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
		writer.sb.Append("nextStageRewardId");
		writer.sb.Append(':');
		writer.sb.Append(nextStageRewardId);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives every list an empty instance so the write methods find no null list;
		// nextStageRewardId is left unchanged.
		cardList=new SList<BingoCardData>();
		numberList=new IntList();
		completeList=new IntList();
		stageRewardList=new IntList();
	}
	
	/// <summary>
	/// 释放
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Lists are dropped rather than cleared, so a list shared with another object through
		// toShadowCopy keeps its contents; the id returns to zero.
		cardList=null;
		numberList=null;
		completeList=null;
		stageRewardList=null;
		nextStageRewardId=0;
	}
}
