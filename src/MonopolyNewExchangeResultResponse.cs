/*
 * Decodes an exchange result made of funcId, exchangeShopId and an int-to-int map of remaining
 * counts, then passes all three to hme.monopolyNew.MonopolyNewExchangeResult. Reading reuses the
 * map already held in exchangeShopMap when there is one. toWriteDataString prints the map's size
 * and one key:value line per stored entry. toRelease clears the fields and drops the map
 * reference.
 */
using ShineEngine;

/// <summary>
/// 兑换结果返回(账号)
/// </summary>
public class MonopolyNewExchangeResultResponse:HGameResponse
{
	public const int dataID=15725;//写死 m
	
	/// <summary>
	/// FUNC_ID_MONOMOPLY_EXCHANGE_RESULT(MonopolyNewExchangeResultResponse)
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 兑换时用的编号
	/// </summary>
	public int exchangeShopId;
	
	/// <summary>
	/// 剩余次数情况
	/// </summary>
	public IntIntMap exchangeShopMap;
	
	public MonopolyNewExchangeResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MonopolyNewExchangeResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		funcId=stream.readInt();
		
		exchangeShopId=stream.readInt();
		
		// The map is sent as a length followed by that many key/value int pairs.
		int num=stream.readLen();
		IntIntMap map1 = exchangeShopMap;
		// An existing map is cleared and grown to hold num entries so it can be reused. A new
		// IntIntMap sized to num is created only when the field is null.
		if(map1!=null)
		{
			map1.clear();
			
			map1.ensureCapacity(num);
		}
		else
		{
			map1=exchangeShopMap=new IntIntMap(num);
		}
		
		IntIntMap map1__=map1;
		// The loop counts down only to run num times. For num=2 it reads two key/value pairs and
		// puts each into the map.
		for(int i1=num - 1;i1>=0;--i1)
		{
			int key2=stream.readInt();
			int val2=stream.readInt();
			
			map1__.put(key2,val2);
		}
		
		stream.endReadObj(_);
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
		writer.sb.Append("exchangeShopId");
		writer.sb.Append(':');
		writer.sb.Append(exchangeShopId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("exchangeShopMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		IntIntMap map1=exchangeShopMap;
		if(map1!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(map1.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!map1.isEmpty())
			{
				// Slots whose key equals getFreeValue() hold no entry and are skipped. The loop
				// walks the whole key table backward, so entries print in slot order, not in the
				// order they were put.
				int _key1=map1.getFreeValue();
				
				int[] table1=map1.getKeys();
				int[] values1=map1.getValues();
				
				for(int i1=table1.Length - 1;i1 >= 0;--i1)
				{
					//不为空
					if(table1[i1]!=_key1)
					{
						int val=values1[i1];
						
						writer.writeTabs();
						writer.sb.Append(table1[i1]);
						writer.sb.Append(':');
						writer.sb.Append(val);
						writer.writeEnter();
					}
				}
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
		funcId=0;
		exchangeShopId=0;
		// After this, the next read finds the field null and allocates a fresh map instead of
		// clearing the one handed to the handler.
		exchangeShopMap=null;
	}
	
	protected override void execute()
	{
		hme.monopolyNew.MonopolyNewExchangeResult(this.funcId,this.exchangeShopId,this.exchangeShopMap);
	}
}
