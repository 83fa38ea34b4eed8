/*
 * Decodes a reward tip message made of an integer call entry and a list of ItemData rewards, and
 * can render both as indented text. The list has no presence flag, so after a read it exists even
 * when empty, and it may contain null items.
 */
using ShineEngine;

/// <summary>
/// tips奖励
/// </summary>
public class RewardTipsResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15422;

	/** 调用的入口 */
	public int callWay;
	/** 道具奖励 */
	public SList<ItemData> rewardList;

	public RewardTipsResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RewardTipsResponse";
	}

	protected override void execute()
	{

	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// callWay comes before the list length on the wire.
		callWay=stream.readInt();

		int arg2=stream.readLen();

	
		// A list from an earlier read is cleared and given enough capacity; otherwise a new list
		// is created.
		if(this.rewardList!=null)
		{
			this.rewardList.clear();
			this.rewardList.ensureCapacity(arg2);
		}
		else
		{
			this.rewardList=new SList<ItemData>();
		}
		BaseData func3;

		ItemData v03;
		SList<ItemData> list0=this.rewardList;
	
		// The loop counts down but appends, keeping stream order. For example, a length of 3 reads
		// three objects and yields three entries, any of which may be null.
		for(int i0_=arg2-1;i0_>=0;--i0_)
		{
			if((func3=stream.readDataFullNotNull())!=null)
			{
				if(func3 is ItemData)
				{
					v03=(ItemData)func3;
				}
				else
				{
					v03=new ItemData();
					// Accepted only when ItemData derives from the read object's type; shadowCopy
					// then fills the fresh ItemData.
					if(!(func3.GetType().IsAssignableFrom(typeof(ItemData))))
					{
						stream.throwTypeReadError(typeof(ItemData),func3.GetType());
					}
		
					v03.shadowCopy(func3);
				}
			}
			else
			{
				v03=null;
			}
			
			list0.add(v03);
		}
		

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("callWay");
		writer.sb.Append(':');
		writer.sb.Append(callWay);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		if(rewardList!=null)
		{
			SList<ItemData> list0=rewardList;
			ItemData[] values0=list0.getValues();
			ItemData v03;
	
			int len0;
			writer.sb.Append('(');
			writer.sb.Append((len0=list0.size()));
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i0_=0;i0_<len0;++i0_)
			{
				v03=values0[i0_];
	
				writer.writeTabs();
				writer.sb.Append(i0_);
				writer.sb.Append(':');
				if(v03!=null)
				{
					v03.writeDataString(writer);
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
		callWay=0;
		rewardList=null;
	}
}
