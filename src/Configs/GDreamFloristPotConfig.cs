/*
 * Holds one row of the dreamFloristPot table and keeps all rows in a static map keyed by id,
 * filled by setGDic or addGDic. getConfigList answers per-function queries by filtering that map.
 * The read and write methods keep the three fields in the same order.
 */
using System;
using ShineEngine;

/// <summary>
/// dreamFloristPot表配置
/// </summary>
public class GDreamFloristPotConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// unlock order num
	/// </summary>
	public int unlockOrderNum;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDreamFloristPotConfig> _dic=new IntObjectMap<GDreamFloristPotConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDreamFloristPotConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDreamFloristPotConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDreamFloristPot");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws on text that is not a number or lies outside the int range.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取功能的花盆配置(新组,按id排)
	/// </summary>
	public static SList<GDreamFloristPotConfig> getConfigList(int functionId)
	{
		SList<GDreamFloristPotConfig> re=new SList<GDreamFloristPotConfig>();

		// Walking the sorted key list makes the result come out in ascending id order. A new list
		// is built on each call, so a functionId with no pots yields an empty list and not null.
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			// Every key comes from this same map, so the lookup is expected to return a row.
			GDreamFloristPotConfig config=_dic.get(keys.get(i));

			if(config.functionId==functionId)
				re.add(config);
		}

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		unlockOrderNum=stream.readInt();

		functionId=stream.readInt();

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

		stream.writeInt(unlockOrderNum);

		stream.writeInt(functionId);

		stream.endWriteObj(_off);
	}
}
