/*
 * Carries the result of watching an ad (new cooldown time, remaining count, validity, ad type, a
 * list of ItemData rewards and a reward amount) through the BaseData contract: full and simple
 * binary forms, shallow and deep copy, equality, a text dump and a pooled reset. Fields go on the
 * wire in declaration order, and each read method must match its write counterpart exactly. The
 * randomRewards list and each of its items are preceded by a boolean presence flag, so null
 * survives a round trip at both levels.
 */
using System;
using ShineEngine;

/// <summary>
/// 看广告结果数据(auto create)
/// </summary>
[Serializable]
public class AdResultData:BaseData
{
	/** 数据ID */
	public const int dataID=6217;
	
	/** 领取后CD时间点 */
	public long newCoolDown;
	
	/** 剩余广告观看次数 */
	public int newNum;
	
	/** 是否有效 */
	public bool valid;
	
	/** 广告类型 */
	public int adType;
	
	/** 随机道具列表 */
	public SList<ItemData> randomRewards;
	
	/** 奖励币数量 */
	public int reward;
	
	public AdResultData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "AdResultData";
	}
	
	/// <summary>
	/// Reads fields in the order toWriteBytesFull writes them, inside startReadObj/endReadObj
	/// framing. Example: list flag true, length 2, then item flags true and false gives a two-slot
	/// list whose second slot is null.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		newCoolDown=stream.readLong();
		newNum=stream.readInt();
		valid=stream.readBoolean();
		adType=stream.readInt();
		
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			
			if(randomRewards!=null)
			{
				randomRewards.clear();
				randomRewards.ensureCapacity(len);
			}
			else
			{
				// A reused list is cleared first, so items from an earlier read are not kept.
				randomRewards=new SList<ItemData>();
			}
			SList<ItemData> randomRewardsT=randomRewards;
			
			for(int randomRewardsI=len-1;randomRewardsI >= 0;--randomRewardsI)
			{
				ItemData v;
				
				if(stream.readBoolean())
				{
					// An item that arrives as another BaseData type is accepted only if that type
					// is a base of ItemData. Its fields are then shadow-copied into a new
					// ItemData; any other type raises throwTypeReadError.
					BaseData bc=stream.readDataFullNotNull();
					
					if(bc!=null)
					{
						if(!(bc is ItemData))
						{
							v=new ItemData();
							
							if(!bc.GetType().IsAssignableFrom(typeof(ItemData)))
								stream.throwTypeReadError(typeof(ItemData),bc.GetType());
							
							v.shadowCopy(bc);
						}
						else
						{
							v=(ItemData)bc;
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}
				
				randomRewardsT.add(v);
			}
		}
		else
		{
			randomRewards=null;
		}
		reward=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// Each list item is written as a flag, followed by the item's full form only when the flag is
	/// true.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		stream.writeLong(newCoolDown);
		stream.writeInt(newNum);
		stream.writeBoolean(valid);
		stream.writeInt(adType);
		
		if(randomRewards!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(randomRewards.size());
			
			if(!randomRewards.isEmpty())
			{
				ItemData[] values=randomRewards.getValues();
				ItemData v;
				
				for(int randomRewardsI=0,randomRewardsL=randomRewards.length();randomRewardsI < randomRewardsL;++randomRewardsI)
				{
					v=values[randomRewardsI];
					
					if(v!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		stream.writeInt(reward);
		
		stream.endWriteObj(_startPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		newCoolDown=stream.readLong();
		newNum=stream.readInt();
		valid=stream.readBoolean();
		adType=stream.readInt();
		
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			
			if(randomRewards!=null)
			{
				randomRewards.clear();
				randomRewards.ensureCapacity(len);
			}
			else
			{
				randomRewards=new SList<ItemData>();
			}
			SList<ItemData> randomRewardsT=randomRewards;
			
			for(int randomRewardsI=len-1;randomRewardsI >= 0;--randomRewardsI)
			{
				ItemData v;
				
				if(stream.readBoolean())
				{
					// The simple form has no type check; a non-null result of another type makes
					// this cast throw InvalidCastException.
					v=(ItemData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}
				
				randomRewardsT.add(v);
			}
		}
		else
		{
			randomRewards=null;
		}
		reward=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(newCoolDown);
		stream.writeInt(newNum);
		stream.writeBoolean(valid);
		stream.writeInt(adType);
		
		if(randomRewards!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(randomRewards.size());
			
			if(!randomRewards.isEmpty())
			{
				ItemData[] values=randomRewards.getValues();
				ItemData v;
				
				for(int randomRewardsI=0,randomRewardsL=randomRewards.length();randomRewardsI < randomRewardsL;++randomRewardsI)
				{
					v=values[randomRewardsI];
					
					if(v!=null)
					{
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		stream.writeInt(reward);
	}
	
	/// <summary>
	/// Shares the randomRewards list with the source, so the list and its ItemData objects are the
	/// same instances in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AdResultData))
			return;
		
		AdResultData mData=(AdResultData)data;
		
		newCoolDown=mData.newCoolDown;
		newNum=mData.newNum;
		valid=mData.valid;
		adType=mData.adType;
		randomRewards=mData.randomRewards;
		reward=mData.reward;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is AdResultData))
			return;
		
		AdResultData mData=(AdResultData)data;
		
		newCoolDown=mData.newCoolDown;
		newNum=mData.newNum;
		valid=mData.valid;
		adType=mData.adType;
		
		//randomRewards
		if(mData.randomRewards!=null)
		{
			// The list of this object is reused only when it is not the source's own list; if both
			// point to the same list, clearing it would empty the source before copying, so a new
			// list is made instead.
			if(randomRewards!=null && randomRewards!=mData.randomRewards)
			{
				randomRewards.clear();
				randomRewards.ensureCapacity(mData.randomRewards.size());
			}
			else
			{
				randomRewards=new SList<ItemData>();
			}
			SList<ItemData> randomRewardsT=randomRewards;
			
			if(!mData.randomRewards.isEmpty())
			{
				ItemData[] values=mData.randomRewards.getValues();
				ItemData v;
				
				for(int randomRewardsI=0,randomRewardsL=mData.randomRewards.length();randomRewardsI < randomRewardsL;++randomRewardsI)
				{
					v=values[randomRewardsI];
					
					// Each item is cloned, so the copy shares no ItemData with the source; null
					// slots stay null.
					randomRewardsT.add(v!=null ? (ItemData)v.clone() : null);
				}
			}
		}
		else
		{
			randomRewards=null;
		}
		reward=mData.reward;
	}
	
	/// <summary>
	/// Casts data without a check. List items are compared in order with dataEquals, and a null
	/// slot matches only a null slot.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AdResultData mData=(AdResultData)data;
		
		if(newCoolDown!=mData.newCoolDown)
			return false;
		if(newNum!=mData.newNum)
			return false;
		if(valid!=mData.valid)
			return false;
		if(adType!=mData.adType)
			return false;
		
		//randomRewards
		if(mData.randomRewards!=null)
		{
			if(randomRewards==null)
				return false;
			
			if(randomRewards.size()!=mData.randomRewards.size())
				return false;
			
			SList<ItemData> v0T=randomRewards;
			SList<ItemData> v1T=mData.randomRewards;
			
			ItemData v0v;
			ItemData v1v;
			
			for(int i=v0T.size()-1;i>=0;--i)
			{
				v0v=v0T.get(i);
				v1v=v1T.get(i);
				
				if(v1v!=null)
				{
					if(v0v==null)
						return false;
					
					if(!v0v.dataEquals(v1v))
						return false;
				}
				else
				{
					if(v0v!=null)
						return false;
				}
			}
		}
		else
		{
			if(randomRewards!=null)
				return false;
		}
		if(reward!=mData.reward)
			return false;
		return true;
	}
	
	/// <summary>
	/// Each list item prints through its own writeDataString. A null item prints ItemData=null,
	/// while a null list prints =null right after its type name.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("newCoolDown");
		writer.sb.Append(':');
		writer.sb.Append(newCoolDown);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("newNum");
		writer.sb.Append(':');
		writer.sb.Append(newNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("valid");
		writer.sb.Append(':');
		writer.sb.Append(valid);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adType");
		writer.sb.Append(':');
		writer.sb.Append(adType);
		writer.writeEnter();
		
		
		writer.writeTabs();
		writer.sb.Append("randomRewards");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		
		if(randomRewards!=null)
		{
			SList<ItemData> v0=randomRewards;
			int v0Len=v0.size();
			
			writer.sb.Append('(');
			writer.sb.Append(v0Len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			ItemData v1;
			
			for(int i=0;i<v0Len;++i)
			{
				v1=v0.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v1!=null)
				{
					v1.writeDataString(writer);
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
		writer.writeTabs();
		writer.sb.Append("reward");
		writer.sb.Append(':');
		writer.sb.Append(reward);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Nothing to set up; randomRewards keeps its current value, which is null on a new instance.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Resets every field to its type default so a pooled instance carries nothing over; the list
	/// is dropped rather than cleared.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		newCoolDown=0L;
		newNum=0;
		valid=false;
		adType=0;
		randomRewards=null;
		reward=0;
	}
}
