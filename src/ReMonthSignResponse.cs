using ShineEngine;

/// <summary>
/// 签到请求返回(6015)
/// </summary>
public class ReMonthSignResponse:HGameResponse
{
	/// <summary>
	/// Fixed message ID. The constructor stores it in _dataID.
	/// </summary>
	public const int dataID=15360;// 默认消息ID m
	
	/// <summary>
	/// 月便签的几号
	/// </summary>
	public int day;
	
	/// <summary>
	/// 奖励
	/// </summary>
	public SList<ItemData> itemDataList;
	
	public ReMonthSignResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReMonthSignResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// day comes before the reward list on the wire.
		day=stream.readInt();
		
		int len=stream.readLen();
		// A reused itemDataList is cleared and refilled. A new list is made only when none is
		// held.
		SList<ItemData> items = itemDataList;
		if(items!=null)
		{
			items.clear();
			
			items.ensureCapacity(len);
		}
		else
		{
			items=itemDataList=new SList<ItemData>();
		}
		
		SList<ItemData> itemsToFill=items;
		
		// The counter only repeats the read. Items are appended in wire order, so two items get
		// indexes 0 and 1 in read order.
		for(int i=len - 1;i>=0;--i)
		{
			ItemData item;
			BaseData data=stream.readDataFullNotNull();
			if(data!=null)
			{
				if(data is ItemData)
				{
					item=(ItemData)data;
				}
				else
				{
					item=new ItemData();
					// A base-type object is shallow-copied into a new ItemData. An unrelated type
					// raises a read error.
					if(!(data.GetType().IsAssignableFrom(typeof(ItemData))))
					{
						stream.throwTypeReadError(typeof(ItemData),data.GetType());
					}
					item.shadowCopy(data);
				}
			}
			else
			{
				item=null;
			}
			
			itemsToFill.add(item);
		}
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("day");
		writer.sb.Append(':');
		writer.sb.Append(day);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("itemDataList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		SList<ItemData> items = itemDataList;
		if(items!=null)
		{
			int count=items.size();
			
			writer.sb.Append('(');
			writer.sb.Append(count);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i < count;++i)
			{
				ItemData item=items.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(item!=null)
				{
					item.writeDataString(writer);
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
	
	protected override void execute()
	{
		hme.monthSign.OnSignSuc(this.day,this.itemDataList);
	}
	
	/// <summary>
	/// The list is dropped, not cleared, so the list passed to OnSignSuc is not emptied here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		day=0;
		itemDataList=null;
	}
}
