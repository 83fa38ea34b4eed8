using System;
using ShineEngine;

/// <summary>
/// activityShop表配置
/// </summary>
public class GActivityShopConfig:BaseConfig
{
	/// <summary>
	/// ad placement
	/// </summary>
	public int adPlacement;

	/// <summary>
	/// day auto show
	/// </summary>
	public int dayAutoShow;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// main func id
	/// </summary>
	public int mainFuncId;

	/// <summary>
	/// red point max
	/// </summary>
	public DIntData redPointMax;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityShopConfig> _dic=new IntObjectMap<GActivityShopConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityShop");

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
	public static IntObjectMap<GActivityShopConfig> getGDic()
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

		adPlacement=stream.readInt();

		dayAutoShow=stream.readInt();

		funcId=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		mainFuncId=stream.readInt();

		redPointMax=new DIntData();
		redPointMax.readBytesFull(stream);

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

		stream.writeInt(dayAutoShow);

		stream.writeInt(funcId);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(mainFuncId);

		if(redPointMax!=null)
		{
			redPointMax.writeBytesFull(stream);
		}
		else
		{
			nullObjError("redPointMax");
		}

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
