/*
 * Decodes a sign-in reply: an int day followed by a list of ItemData rewards, passed to
 * hme.monthSign.OnSignSuc. Reading reuses an existing itemDataList after clearing it.
 * toWriteDataString prints day and then the list with its size and one indexed line per item.
 * toRelease zeroes day and nulls the list, so the next read builds a new list.
 */
using ShineEngine;

/// <summary>
/// 签到请求返回(6015)
/// </summary>
public class ReMonthSignResponse:HGameResponse
{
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
		
		day=stream.readInt();
		
		// The reward count is read after day and gives how many item objects follow.
		int num=stream.readLen();
		SList<ItemData> list1 = itemDataList;
		if(list1!=null)
		{
			list1.clear();
			
			list1.ensureCapacity(num);
		}
		else
		{
			list1=itemDataList=new SList<ItemData>();
		}
		
		SList<ItemData> list1__=list1;
		
		// The loop counts down only to run num times. Items are appended in stream order, so two
		// sent items land at indexes 0 and 1.
		for(int i1=num - 1;i1>=0;--i1)
		{
			ItemData v1;
			BaseData data1=stream.readDataFullNotNull();
			if(data1!=null)
			{
				if(data1 is ItemData)
				{
					v1=(ItemData)data1;
				}
				else
				{
					v1=new ItemData();
					// A decoded object that is not an ItemData is accepted only if its type is
					// ItemData or a base of it. It is then copied into a new ItemData via
					// shadowCopy; otherwise throwTypeReadError is called.
					if(!(data1.GetType().IsAssignableFrom(typeof(ItemData))))
					{
						stream.throwTypeReadError(typeof(ItemData),data1.GetType());
					}
					v1.shadowCopy(data1);
				}
			}
			else
			{
				// A null entry is kept in the list rather than dropped, keeping positions aligned
				// with the sent order.
				v1=null;
			}
			
			list1__.add(v1);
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
		SList<ItemData> list1 = itemDataList;
		if(list1!=null)
		{
			int num1=list1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(num1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1 < num1;++i1)
			{
				ItemData v1=list1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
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
	}
	
	protected override void execute()
	{
		hme.monthSign.OnSignSuc(this.day,this.itemDataList);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		day=0;
		itemDataList=null;
	}
}
