/*
 * Decodes the daily challenge shop state as a length-prefixed map of int keys to int values and,
 * on execute, passes the map to hme.dailyChallenge.onReplyDailyChallengeShop. The map is filled in
 * place when it exists and rebuilt when release has set it to null.
 */
using ShineEngine;

/// <summary>
/// 回复每日挑战商店数据
/// </summary>
public class ReplyDailyChallengeShopResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15413;

	/// <summary>
	/// 数据(id=>time)
	/// </summary>
	public IntIntMap idMap=new IntIntMap();

	public ReplyDailyChallengeShopResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReplyDailyChallengeShopResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		int _len=stream.readLen();

		// The field starts as an empty map, but release sets it to null; in that case this branch
		// builds a new map sized to the count.
		if(idMap!=null)
		{
			idMap.clear();
			idMap.ensureCapacity(_len);
		}
		else
		{
			idMap=new IntIntMap(_len);
		}
		
		IntIntMap idMap_2=idMap;
		
		// Each entry is a key int followed by a value int. For a count of 2 with pairs (4, 10) and
		// (6, 20), the map ends as {4: 10, 6: 20}.
		for(int _i=_len-1;_i>=0;--_i)
		{
			int _key;
			int _val;
			
			_key=stream.readInt();
			
			_val=stream.readInt();
			
			idMap_2.put(_key,_val);
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("idMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(idMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(idMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!idMap.isEmpty())
			{
				int _freeVal;
				
				// Slots whose key equals the free value are empty and are skipped; the rest print
				// as key:value lines in reverse slot order.
				_freeVal=idMap.getFreeValue();
				
				int[] keyArr=idMap.getKeys();
				int[] valueArr=idMap.getValues();
				
				for(int _i=keyArr.Length-1;_i>=0;--_i)
				{
					int _k=keyArr[_i];
					
					if(_k!=_freeVal)
					{
						int v=valueArr[_i];
						
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						
						writer.sb.Append(v);
						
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
	
	protected override void execute()
	{
		hme.dailyChallenge.onReplyDailyChallengeShop(idMap);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.idMap=null;
	}
}
