/*
 * Decodes the reply for a one-key claim in the new battle pass, a function id and a list of reward
 * data, and on execution passes both to OnekeyGainRewardResponse on the battlePassNewSeason
 * handler. The list field is reused across reads when it is not null: it is cleared and refilled,
 * so a list already given to the handler changes if the same instance is read again before
 * release. toRelease only nulls the reference, and toWriteDataString prints a counted, indexed
 * dump.
 */
using ShineEngine;

/// <summary>
/// 领取阶段奖励返回
/// </summary>
public class ReReceiveBattlePassNewOnekeyGainRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15675;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 奖励列表
	/// </summary>
	public SList<BattlePassNewRewardData> rewardInfoList;
	
	public ReReceiveBattlePassNewOnekeyGainRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveBattlePassNewOnekeyGainRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		//-------------rewardInfoList--------------
		{
			// The length prefix gives the number of reward entries; zero leaves an empty, non-null
			// list.
			int _lenE0i=stream.readLen();
			
			if(rewardInfoList!=null)
			{
				rewardInfoList.clear();
				rewardInfoList.ensureCapacity(_lenE0i);
			}
			else
			{
				rewardInfoList=new SList<BattlePassNewRewardData>();
			}
			
			SList<BattlePassNewRewardData> _itemrewardInfoList=rewardInfoList;
			// Counting down from length-1 just repeats the loop length times; entries are still
			// added in stream order.
			for(int _iE0i=_lenE0i-1;_iE0i>=0;--_iE0i)
			{
				BattlePassNewRewardData _vobjE0i;
				
				BaseData _dataE0i=stream.readDataFullNotNull();

				if(_dataE0i!=null)
				{
					if(_dataE0i is BattlePassNewRewardData)
					{
						_vobjE0i=(BattlePassNewRewardData)_dataE0i;
					}
					else
					{
						_vobjE0i=new BattlePassNewRewardData();
						if(!_dataE0i.GetType().IsAssignableFrom(typeof(BattlePassNewRewardData)))
						{
							stream.throwTypeReadError(typeof(BattlePassNewRewardData),_dataE0i.GetType());
						}
						_vobjE0i.shadowCopy(_dataE0i);
					}
				}
				else
				{
					_vobjE0i=null;
				}
				
				_itemrewardInfoList.add(_vobjE0i);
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
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardInfoList");
		writer.sb.Append(':');
		writer.sb.Append("List<BattlePassNewRewardData>");
		
		if(rewardInfoList!=null)
		{
			SList<BattlePassNewRewardData> _listrewardInfoList=rewardInfoList;
			int _lenrewardInfoList=_listrewardInfoList.size();
			writer.sb.Append('(');
			writer.sb.Append(_lenrewardInfoList);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int _irewardInfoList=0;_irewardInfoList<_lenrewardInfoList;++_irewardInfoList)
			{
				BattlePassNewRewardData v=_listrewardInfoList.get(_irewardInfoList);
				writer.writeTabs();
				writer.sb.Append(_irewardInfoList);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("BattlePassNewRewardData=null");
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
		
		this.functionId=0;
		
		// Only the reference is dropped, so a list already handed to the handler keeps its entries
		// after release.
		this.rewardInfoList=null;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassNewSeason.OnekeyGainRewardResponse(functionId,rewardInfoList);
	}
}
