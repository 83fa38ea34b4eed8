using System;
using ShineEngine;

/// <summary>
/// excavateMapItem表配置
/// </summary>
public class GExcavateMapItemConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon rotation
	/// </summary>
	public float iconRotation;

	/// <summary>
	/// iconbg
	/// </summary>
	public string iconbg;

	/// <summary>
	/// item size
	/// </summary>
	public DIntData itemSize;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GExcavateMapItemConfig> _dic=new IntObjectMap<GExcavateMapItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExcavateMapItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GExcavateMapItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GExcavateMapItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExcavateMapItem");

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

		id=stream.readInt();

		icon=stream.readUTF();

		iconRotation=stream.readFloat();

		iconbg=stream.readUTF();

		itemSize=new DIntData();
		itemSize.readBytesFull(stream);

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

		stream.writeUTF(icon);

		stream.writeFloat(iconRotation);

		stream.writeUTF(iconbg);

		if(itemSize!=null)
		{
			itemSize.writeBytesFull(stream);
		}
		else
		{
			nullObjError("itemSize");
		}

		stream.endWriteObj(_off);
	}
}
