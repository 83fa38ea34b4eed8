/*
 * Decodes an open-sack result for the party jewel merge: a function id, a list of obtained jewel
 * ids, an int currency amount and a list of converted jewel ids, read in that order, then passes
 * them to hme.dinnerPartyMerge.OnOpenSack. Both lists are length-prefixed int sequences. An
 * existing list is cleared and reused; otherwise a new one is created. The text dump prints each
 * list with its size and indexed entries.
 */
using ShineEngine;

/// <summary>
/// 派对宝石合成开包结果
/// </summary>
public class DinnerPartyMergeOpenSackResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15629;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 通关获得的宝石列表(id)
	/// </summary>
	public IntList obtainJewelList;
	/// <summary>
	/// 获得的货币
	/// </summary>
	public int obtainCurrencyNum;
	/// <summary>
	/// 兑换了的宝石列表(id)
	/// </summary>
	public IntList conversionList;

	public DinnerPartyMergeOpenSackResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeOpenSackResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		// readLen gives the number of ints that follow; with 0 the list ends up empty but not
		// null.
		int _len=stream.readLen();

		// A list kept from an earlier read is emptied and sized for the new count instead of being
		// replaced.
		if(obtainJewelList!=null)
		{
			obtainJewelList.clear();
			obtainJewelList.ensureCapacity(_len);
		}
		else
		{
			obtainJewelList=new IntList();
		}
		
		IntList obtainJewelList_2=obtainJewelList;
		
		int _e;
		
		// The loop counts down only to run _len times. Elements are still appended in stream
		// order, so ids 5, 7, 9 on the wire give the list [5, 7, 9].
		for(int _i=_len-1;_i>=0;--_i)
		{
			
			_e=stream.readInt();
			
			obtainJewelList_2.add(_e);
		}

		// obtainCurrencyNum sits between the two lists, so it can only be read after the first
		// list is fully consumed.
		obtainCurrencyNum=stream.readInt();

		int _len2=stream.readLen();

		if(conversionList!=null)
		{
			conversionList.clear();
			conversionList.ensureCapacity(_len2);
		}
		else
		{
			conversionList=new IntList();
		}
		
		IntList conversionList_2=conversionList;
		
		int _e2;
		
		for(int _i=_len2-1;_i>=0;--_i)
		{
			
			_e2=stream.readInt();
			
			conversionList_2.add(_e2);
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("obtainJewelList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(obtainJewelList!=null)
		{
			IntList v=obtainJewelList;
			int len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i_=0;_i_<len;++_i_)
			{
				int v2=v.get(_i_);
				writer.writeTabs();
				writer.sb.Append(_i_);
				writer.sb.Append(':');
				
				writer.sb.Append(v2);
				
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null list prints as List<int>=null, because the type label has already been
			// written.
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("obtainCurrencyNum");
		writer.sb.Append(':');
		writer.sb.Append(obtainCurrencyNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("conversionList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(conversionList!=null)
		{
			IntList v=conversionList;
			int len=v.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i_=0;_i_<len;++_i_)
			{
				int v2=v.get(_i_);
				writer.writeTabs();
				writer.sb.Append(_i_);
				writer.sb.Append(':');
				
				writer.sb.Append(v2);
				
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
		this.funcId=0;
		this.obtainJewelList=null;
		this.obtainCurrencyNum=0;
		this.conversionList=null;
	}

	protected override void execute()
	{
		hme.dinnerPartyMerge.OnOpenSack(funcId,obtainJewelList,obtainCurrencyNum,conversionList);
	}
}
