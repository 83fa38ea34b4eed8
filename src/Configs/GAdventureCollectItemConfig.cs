/*
 * Holds one row of the adventureCollectItem table, an icon string and an int id, and keeps every
 * loaded row in a static int-keyed map. Rows are filled by toReadBytesFull and serialized by
 * toWriteBytesFull in the same field order. setGDic installs a whole map, addGDic merges another
 * one and then drops keys listed for removal, and getG looks rows up.
 */
using System;
using ShineEngine;

/// <summary>
/// adventureCollectItem表配置
/// </summary>
public class GAdventureCollectItemConfig:BaseConfig
{
	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAdventureCollectItemConfig> _dic=new IntObjectMap<GAdventureCollectItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdventureCollectItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAdventureCollectItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAdventureCollectItemConfig> dic)
	{
		// Merging comes before removal, so a key that is both added here and listed for removal
		// ends up removed.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAdventureCollectItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		icon=stream.readUTF();

		id=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.endWriteObj(_off);
	}
}
