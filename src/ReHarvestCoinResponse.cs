/*
 * Decodes the reward list returned after a manual harvest and, on execute, passes it to the
 * building handler's OnharvestFinish with the fixed arguments false and 252. Each reward entry is
 * read as a full data record and coerced to ItemData, the debug text lists entries by index, and
 * release drops the list reference.
 */
using ShineEngine;

/// <summary>
/// 响应玩家手动点击收获返回(功能模块：建筑界面)
/// </summary>
public class ReHarvestCoinResponse:HGameResponse
{
	/// <summary>
	/// 奖励
	/// </summary>
	public SList<ItemData> reward;

	public const int dataID=15356;

	public ReHarvestCoinResponse()
	{
		_dataID=15356;
	}

	public override string getDataClassName()
	{
		return "ReHarvestCoinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			// The entry count comes before the entries. With 0 the list is left empty but
			// non-null, and an existing list is cleared and reused.
			int len=stream.readLen();
			
			if(reward!=null)
			{
				reward.clear();
				reward.ensureCapacity(len);
			}
			else
			{
				reward=new SList<ItemData>();
			}
			
			SList<ItemData> list=this.reward;
			
			for(int i=len-1;i>=0;--i)
			{
				ItemData v;
				
				{
					BaseData _temp=stream.readDataFullNotNull();
					
					if(_temp!=null)
					{
						// Entries already of type ItemData are kept. Others get a new ItemData
						// filled by shadowCopy, after throwTypeReadError is called if their type
						// is not a base of ItemData.
						if(_temp is ItemData)
						{
							v=(ItemData)_temp;
						}
						else
						{
							v=new ItemData();
							
							if(!_temp.GetType().IsAssignableFrom(typeof(ItemData)))
							{
								stream.throwTypeReadError(typeof(ItemData),_temp.GetType());
							}
							
							v.shadowCopy(_temp);
						}
					}
					else
					{
						v=null;
					}
				}
				
				list.add(v);
			}
		}
		
		stream.endReadObj(_off1);
	}

	protected override void execute()
	{
		hme.building.OnharvestFinish(reward,false,252);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("reward");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		
		if(reward!=null)
		{
			SList<ItemData> list=this.reward;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				ItemData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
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
		this.reward=null;
	}
}
