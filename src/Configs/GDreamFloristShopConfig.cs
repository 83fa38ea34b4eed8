using System;
using ShineEngine;

/// <summary>
/// dreamFloristShop表配置
/// </summary>
public class GDreamFloristShopConfig:BaseConfig
{
	/// <summary>
	/// ad placement
	/// </summary>
	public int adPlacement;

	/// <summary>
	/// coin shop id
	/// </summary>
	public int coinShopId;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 全部商店配置(按id排)
	/// </summary>
	public static SList<GDreamFloristShopConfig> GetList=new SList<GDreamFloristShopConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDreamFloristShopConfig> _dic=new IntObjectMap<GDreamFloristShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDreamFloristShopConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDreamFloristShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDreamFloristShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDreamFloristShop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		GetList=_dic.getValueList();
		GetList.sort((a,b)=>a.id.CompareTo(b.id));
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		adPlacement=stream.readInt();

		coinShopId=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		type=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(adPlacement);

		stream.writeInt(coinShopId);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
