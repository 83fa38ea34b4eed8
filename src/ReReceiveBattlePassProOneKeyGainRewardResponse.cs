/*
 * Decodes the reply for a one-key claim in the pro battle pass: a function id, a map from int keys
 * to int lists, and a box count. On execution it passes all three to
 * ReReceiveBattlePassProOneKeyGainReward on the battlePassPro handler. The map object is reused
 * across reads when it is not null, but each inner IntList is created fresh per entry.
 * toWriteDataString prints the map by walking its raw key and value arrays, and toRelease nulls
 * the map and zeroes the ints.
 */
using ShineEngine;

/// <summary>
/// 领取阶段奖励返回
/// </summary>
public class ReReceiveBattlePassProOneKeyGainRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15691;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 阶段id
	/// </summary>
	public IntObjectMap<IntList> stageMap;
	/// <summary>
	/// 怨气宝箱的个数
	/// </summary>
	public int boxNum;
	
	public ReReceiveBattlePassProOneKeyGainRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveBattlePassProOneKeyGainRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		//-------------stageMap--------------
		{
			// The outer length counts map entries, each encoded as an int key, an inner length and
			// that many ints; for example 1, 5, 2, 8, 9 decodes to {5:[8,9]}.
			int _lenE0j=stream.readLen();
			
			if(stageMap!=null)
			{
				stageMap.clear();
				stageMap.ensureCapacity(_lenE0j);
			}
			else
			{
				stageMap=new IntObjectMap<IntList>(_lenE0j);
			}
			
			IntObjectMap<IntList> _itemstageMap=stageMap;
			for(int _iE0j=_lenE0j-1;_iE0j>=0;--_iE0j)
			{
				int _kéy;
				_kéy=stream.readInt();
				IntList _véélE0j;
				int _lenfE0j=stream.readLen();
				// A new list is built for each entry, so values from an earlier read of this
				// instance are never mutated by a later read.
				_véélE0j=new IntList();
				IntList _itemE0j=_véélE0j;
				for(int _jE0j=_lenfE0j-1;_jE0j>=0;--_jE0j)
				{
					int _vE1e;
					_vE1e=stream.readInt();
					_itemE0j.add(_vE1e);
				}
				
				_itemstageMap.put(_kéy,_véélE0j);
			}
		}
		
		// boxNum comes after the whole map on the wire, so it can only be read once every map
		// entry has been consumed.
		boxNum=stream.readInt();

		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("stageMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntList>");
		
		if(stageMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(stageMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!stageMap.isEmpty())
			{
				// Slots whose key equals the map's free value are empty, so the loop skips them;
				// entries print in reverse slot order, not in insertion order.
				int _freeVal=stageMap.getFreeValue();
				int[] keys=stageMap.getKeys();
				IntList[] values=stageMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k==_freeVal)
						continue;
					
					IntList v=values[i];
					
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					writer.sb.Append("List<int>");
		
					// A null inner list prints as key:List<int>=null; otherwise it prints a
					// counted block with one index:value line per element.
					if(v!=null)
					{
						IntList _liststageMap=v;
						int _lenstageMap=_liststageMap.size();
						writer.sb.Append('(');
						writer.sb.Append(_lenstageMap);
						writer.sb.Append(')');
						writer.writeEnter();
						
						writer.writeLeftBrace();
						for(int _istageMap=0;_istageMap<_lenstageMap;++_istageMap)
						{
							int v1=_liststageMap.get(_istageMap);
							writer.writeTabs();
							writer.sb.Append(_istageMap);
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
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("boxNum");
		writer.sb.Append(':');
		writer.sb.Append(boxNum);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		// Nulling the map leaves the object the handler received intact, and the next read then
		// allocates a new map sized to the incoming count.
		this.stageMap=null;

		this.boxNum=0;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassPro.ReReceiveBattlePassProOneKeyGainReward(functionId,stageMap,boxNum);
	}
}
