/*
 * Response to buying all the pigs. It holds a list of reward items and the current ad task id,
 * read in that order from one object frame. toReadBytesFull fills itemList, reusing the old list
 * if there is one. execute passes both fields to the player's advertise part, and release resets
 * both so a pooled instance starts empty.
 */
using ShineEngine;

/// <summary>
/// 买全部小猪的结果(奖励与新的广告任务进度)
/// </summary>
public class GetAllAdPigRewardResponse:HGameResponse
{
	/// <summary>
	/// 消息id(id:15448)
	/// </summary>
	public const int dataID=15448;
	
	/// <summary>
	/// 奖励列表
	/// </summary>
	public SList<ItemData> itemList;
	
	/// <summary>
	/// 广告任务进度(当前广告任务id)
	/// </summary>
	public int adTaskId;
	
	public GetAllAdPigRewardResponse()
	{
		_dataID=15448;
	}
	
	public override string getDataClassName()
	{
		return "GetAllAdPigRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		{
			int _arrLen=stream.readLen();
			if(this.itemList!=null)
			{
				this.itemList.clear();
				this.itemList.ensureCapacity(_arrLen);
			}
			else
			{
				this.itemList=new SList<ItemData>();
			}
			SList<ItemData> _objs=this.itemList;
			for(int _i=_arrLen-1;_i>=0;--_i)
			{
				ItemData _v;
				// Each element arrives as a general BaseData. An ItemData is used as it is; any
				// other type is shallow-copied into a fresh ItemData after a type check that
				// reports a type error through the stream when the types do not fit.
				BaseData _vT=stream.readDataFullNotNull();
				if(_vT!=null)
				{
					if(_vT is ItemData)
					{
						_v=(ItemData)_vT;
					}
					else
					{
						_v=new ItemData();
						if(!(_vT.GetType().IsAssignableFrom(typeof(ItemData))))
						{
							stream.throwTypeReadError(typeof(ItemData),_vT.GetType());
						}
						_v.shadowCopy(_vT);
					}
				}
				else
				{
					// A null element is kept as null, so the list's size always equals the length
					// that was read.
					_v=null;
				}
				_objs.add(_v);
			}
		}
		
		// adTaskId follows the list inside the same frame, so it can only be read after every
		// element.
		this.adTaskId=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("itemList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		if(this.itemList!=null)
		{
			SList<ItemData> _value=this.itemList;
			int _len=_value.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				ItemData _v=_value.get(_i);
				writer.writeTabs();
				
				writer.sb.Append(_i);
				writer.sb.Append(':');
				if(_v!=null)
				{
					_v.writeDataString(writer);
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
		writer.sb.Append("adTaskId");
		writer.sb.Append(':');
		writer.sb.Append(this.adTaskId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.itemList=null;
		
		this.adTaskId=0;
	}
	
	protected override void execute()
	{
		hme.advertise.OnBuyAllPig(itemList,adTaskId);
	}
}
