/*
 * Decodes a refresh of one special box in the new battle pass: a function id, a box index, a
 * can-claim flag and an int-to-int map of claim information. On execution it forwards them to
 * OnRefreshSpecialReward on the battlePassNewSeason handler, passing the map before the flag,
 * which differs from the read order. The map object is reused across reads when it is not null,
 * and toRelease nulls it and resets the scalar fields.
 */
using ShineEngine;

/// <summary>
/// 刷新战令NEW宝箱信息返回
/// </summary>
public class RefreshBattlePassNewSpecialBoxInfoResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15676;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 宝箱index
	/// </summary>
	public int boxIndex;
	/// <summary>
	/// 是否可以领取
	/// </summary>
	public bool canGainFlag;
	/// <summary>
	/// 宝箱领取信息
	/// </summary>
	public IntIntMap rewardInfo;
	
	public RefreshBattlePassNewSpecialBoxInfoResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RefreshBattlePassNewSpecialBoxInfoResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		boxIndex=stream.readInt();
		
		// canGainFlag is read as a boolean between boxIndex and the map; the map's length prefix
		// follows immediately after it.
		canGainFlag=stream.readBoolean();
		
		//-------------rewardInfo--------------
		{
			// The map is encoded as a count followed by int key and int value pairs; a count of 2
			// with 1, 10, 2, 20 gives {1:10, 2:20}.
			int _lenf=stream.readLen();
			
			if(rewardInfo!=null)
			{
				rewardInfo.clear();
				rewardInfo.ensureCapacity(_lenf);
			}
			else
			{
				rewardInfo=new IntIntMap(_lenf);
			}
			
			IntIntMap _itemréwardInfo=rewardInfo;
			// The countdown only repeats the loop count times; each pair is put as read.
			for(int _if=_lenf-1;_if>=0;--_if)
			{
				int _kév;
				_kév=stream.readInt();
				int _véélt;
				_véélt=stream.readInt();
				_itemréwardInfo.put(_kév,_véélt);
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
		writer.sb.Append("boxIndex");
		writer.sb.Append(':');
		writer.sb.Append(boxIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("canGainFlag");
		writer.sb.Append(':');
		writer.sb.Append(canGainFlag);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardInfo");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		
		if(rewardInfo!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewardInfo.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!rewardInfo.isEmpty())
			{
				// Slots holding the free value as their key are empty and are skipped, and the
				// remaining pairs print from the highest slot down as key:value lines.
				int _freeVal=rewardInfo.getFreeValue();
				int[] keys=rewardInfo.getKeys();
				int[] values=rewardInfo.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k==_freeVal)
						continue;
					
					int v=values[i];
					
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					writer.sb.Append(v);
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
		
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.boxIndex=0;
		
		this.canGainFlag=false;
		
		this.rewardInfo=null;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// Arguments go in the order function id, box index, map, flag, so the handler signature
		// must expect the map before the flag.
		hme.battlePassNewSeason.OnRefreshSpecialReward(functionId,boxIndex,rewardInfo,canGainFlag);
	}
}
