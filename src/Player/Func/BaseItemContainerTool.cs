using ShineEngine;

/// <summary>
/// 物品容器
/// Items live in an index-keyed map (the owner's data); stacks of the same id and expiry are merged, so the
/// container has no size limit. Every change goes back to the owning bag part (onItemAdd/onItemRemove).
/// </summary>
public class BaseItemContainerTool
{
	/** 功能ID */
	private int _funcID;

	/** 所属背包 */
	private BagPart _bag;

	/** 物品组(key:格子序号) */
	private IntObjectMap<ItemData> _items;

	/** 显示列表(缓存) */
	private SList<ItemData> _showList=new SList<ItemData>();

	/** 显示列表是否需要重建 */
	private bool _showDirty=true;

	public BaseItemContainerTool(int funcID,BagPart bag)
	{
		_funcID=funcID;
		_bag=bag;
	}

	/// <summary>
	/// 功能ID
	/// </summary>
	public int getFuncID()
	{
		return _funcID;
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	public void setData(IntObjectMap<ItemData> items)
	{
		_items=items;
		_showDirty=true;

		ItemData[] values=_items.getValues();

		for(int i=values.Length-1;i>=0;--i)
		{
			ItemData v=values[i];

			if(v!=null && v.config==null)
			{
				v.makeConfig();
			}
		}
	}

	/// <summary>
	/// 格子中的物品
	/// </summary>
	public ItemData getItem(int index)
	{
		return _items.get(index);
	}

	/// <summary>
	/// 按ID取第一个物品
	/// </summary>
	public ItemData getItemByID(int id)
	{
		SList<ItemData> list=getShowList();

		for(int i=0,len=list.size();i<len;++i)
		{
			ItemData v=list.get(i);

			if(v.id==id)
				return v;
		}

		return null;
	}

	/// <summary>
	/// 物品总数
	/// </summary>
	public int getItemNum(int id)
	{
		int re=0;

		ItemData[] values=_items.getValues();

		for(int i=values.Length-1;i>=0;--i)
		{
			ItemData v=values[i];

			if(v!=null && v.id==id)
			{
				re+=v.num;
			}
		}

		return re;
	}

	/// <summary>
	/// 是否有足够物品
	/// </summary>
	public bool containsItem(int id,int num)
	{
		return getItemNum(id)>=num;
	}

	/// <summary>
	/// 按格子序号排好的物品列表
	/// </summary>
	public SList<ItemData> getShowList()
	{
		if(_showDirty)
		{
			_showDirty=false;
			_showList.clear();

			ItemData[] values=_items.getValues();

			for(int i=0;i<values.Length;++i)
			{
				if(values[i]!=null)
				{
					_showList.add(values[i]);
				}
			}

			_showList.sort((a,b)=>a.index-b.index);
		}

		return _showList;
	}

	/// <summary>
	/// 找可叠加的格子
	/// </summary>
	private ItemData findStack(int id,long disableTime)
	{
		ItemData[] values=_items.getValues();

		for(int i=values.Length-1;i>=0;--i)
		{
			ItemData v=values[i];

			if(v!=null && v.id==id && v.disableTime==disableTime)
				return v;
		}

		return null;
	}

	/// <summary>
	/// 空闲格子序号
	/// </summary>
	private int getFreeIndex()
	{
		int index=0;

		while(_items.contains(index))
		{
			++index;
		}

		return index;
	}

	/// <summary>
	/// 加入物品(叠加到同ID同失效时间的格子,否则占新格),返回所在格子的物品
	/// </summary>
	public ItemData addItem(ItemData data,int way)
	{
		if(data.num<=0)
			return null;

		ItemData stack=findStack(data.id,data.disableTime);

		if(stack!=null)
		{
			stack.num+=data.num;
		}
		else
		{
			stack=(ItemData)data.clone();
			stack.index=getFreeIndex();
			stack.makeConfig();
			_items.put(stack.index,stack);
			_showDirty=true;
		}

		_bag.onItemAdd(stack.index,stack,data.num,way);

		return stack;
	}

	/// <summary>
	/// 按格子移除物品
	/// </summary>
	public bool removeItemByIndex(int index,int num,int way)
	{
		ItemData data=_items.get(index);

		if(data==null || num<=0 || data.num<num)
			return false;

		data.num-=num;

		if(data.num<=0)
		{
			_items.remove(index);
			_showDirty=true;
		}

		_bag.onItemRemove(index,data,num,way);

		return true;
	}

	/// <summary>
	/// 按ID移除物品(先移除先失效的格子)
	/// </summary>
	public bool removeItem(int id,int num,int way)
	{
		if(num<=0 || !containsItem(id,num))
			return false;

		SList<ItemData> list=new SList<ItemData>();
		ItemData[] values=_items.getValues();

		for(int i=0;i<values.Length;++i)
		{
			if(values[i]!=null && values[i].id==id)
			{
				list.add(values[i]);
			}
		}

		list.sort((a,b)=>
		{
			long ta=a.disableTime>0 ? a.disableTime : long.MaxValue;
			long tb=b.disableTime>0 ? b.disableTime : long.MaxValue;
			return ta.CompareTo(tb);
		});

		int left=num;

		for(int i=0,len=list.size();i<len && left>0;++i)
		{
			ItemData v=list.get(i);
			int n=v.num<left ? v.num : left;
			removeItemByIndex(v.index,n,way);
			left-=n;
		}

		return true;
	}

	/// <summary>
	/// 使用物品结果(交给背包)
	/// </summary>
	public void onUseItemResult(int id,int num,bool result)
	{
		_bag.useItemResult(id,num,result);
	}
}
