using System;
using ShineEngine;

/// <summary>
/// decorateType表配置
/// </summary>
public class GDecorateTypeConfig:BaseConfig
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
	/// is main type
	/// </summary>
	public bool isMainType;

	/// <summary>
	/// is one key
	/// </summary>
	public bool isOneKey;

	/// <summary>
	/// name desc
	/// </summary>
	public string nameDesc;

	/// <summary>
	/// sort id
	/// </summary>
	public int sortId;

	/// <summary>
	/// theme icon
	/// </summary>
	public string themeIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDecorateTypeConfig> _dic=new IntObjectMap<GDecorateTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDecorateTypeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDecorateTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDecorateTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDecorateType");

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
	public static IntObjectMap<GDecorateTypeConfig> getGDic()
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

		icon=stream.readUTF();

		id=stream.readInt();

		isMainType=stream.readBoolean();

		isOneKey=stream.readBoolean();

		nameDesc=stream.readUTF();

		sortId=stream.readInt();

		themeIcon=stream.readUTF();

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

		stream.writeBoolean(isMainType);

		stream.writeBoolean(isOneKey);

		stream.writeUTF(nameDesc);

		stream.writeInt(sortId);

		stream.writeUTF(themeIcon);

		stream.endWriteObj(_off);
	}
}
