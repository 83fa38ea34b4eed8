using ShineEngine;

/// <summary>
/// 单背包部件
/// One container over the part data's items; it is registered with the func part under FuncDataType.Tool,
/// so func.getBaseItemContainerTool reaches it. Expired items are removed once a second.
/// </summary>
public class SingleBagPart:BagPart
{
	/** 数据 */
	private SingleBagPartData _d;

	/** 容器 */
	private BaseItemContainerTool _container;

	public override void construct()
	{
		base.construct();

		_container=new BaseItemContainerTool(FuncDataType.Tool,this);

		me.func.registItemContainerTool(_container);
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(SingleBagPartData)data;

		_container.setData(_d.items);
	}

	protected override BaseData createPartData()
	{
		return new SingleBagPartData();
	}

	public override BaseItemContainerTool getContainer()
	{
		return _container;
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);

		long now=me.getTimeMillis();

		SList<ItemData> list=null;
		SList<ItemData> showList=_container.getShowList();

		for(int i=0,len=showList.size();i<len;++i)
		{
			ItemData v=showList.get(i);

			if(v.disableTime>0 && v.disableTime<=now)
			{
				if(list==null)
					list=new SList<ItemData>();

				list.add(v);
			}
		}

		if(list!=null)
		{
			for(int i=0,len=list.size();i<len;++i)
			{
				ItemData v=list.get(i);
				removeItemByIndex(v.index,v.num,0);
			}
		}
	}
}
