/*
 * Stores reward rows in a static int-keyed map read by get, exposed by getDic, replaced by setDic
 * and merged into by addDic. Each row adds an id to the items and randomListID fields it inherits
 * from RewardData, and the stream methods move id, items and randomListID in that order.
 * getShowItems builds a display list from the fixed items plus, when randomListID points at a
 * loaded RandomItemListConfig, that row's showItems; getShowItemsStr flattens that list into text.
 */
using System;
using ShineEngine;
using System.Text;

/// <summary>
/// reward表配置
/// </summary>
public class RewardConfig:RewardData
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<RewardConfig> _dic=new IntObjectMap<RewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static RewardConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<RewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<RewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("reward");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<RewardConfig> getDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(items==null || items.Length!=len1)
				items=new DIntData[len1];
			DIntData[] arr1=items;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		randomListID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		if(items!=null)
		{
			DIntData[] arr1=items;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("items");
				}
			}
		}
		else
		{
			nullObjError("items");
		}

		stream.writeInt(randomListID);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 展示用的物品(固定物品,加随机组的展示物品)
	/// </summary>
	public SList<ItemData> getShowItems()
	{
		SList<ItemData> re=new SList<ItemData>();

		for(int i=0;i<items.Length;++i)
		{
			re.add(BaseC.logic.createItem(items[i]));
		}

		// A randomListID of zero or below means there is no random group; a positive id with no
		// row in RandomItemListConfig adds nothing, which leaves only the fixed items.
		if(randomListID>0)
		{
			RandomItemListConfig listConfig=RandomItemListConfig.get(randomListID);

			if(listConfig!=null)
			{
				for(int i=0;i<listConfig.showItems.Length;++i)
				{
					re.add(BaseC.logic.createItem(listConfig.showItems[i]));
				}
			}
		}

		return re;
	}

	/// <summary>
	/// 展示物品的文本(物品id:数量,逗号分隔,用于日志)
	/// </summary>
	public string getShowItemsStr()
	{
		SList<ItemData> list=getShowItems();
		StringBuilder sb=new StringBuilder();

		// Each item becomes id:num, joined by commas with no trailing separator: items with ids 1
		// and 5 and counts 100 and 2 give "1:100,5:2", and an empty list gives an empty string.
		for(int i=0,len=list.size();i<len;++i)
		{
			if(i>0)
				sb.Append(',');

			sb.Append(list.get(i).id);
			sb.Append(':');
			sb.Append(list.get(i).num);
		}

		return sb.ToString();
	}
}
