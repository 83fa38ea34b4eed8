using System;
using ShineEngine;

/// <summary>
/// millionaireModel表配置
/// </summary>
public class GMillionaireModelConfig:BaseConfig
{
	/// <summary>
	/// grid icon
	/// </summary>
	public string gridIcon;

	/// <summary>
	/// grid item icon
	/// </summary>
	public string gridItemIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMillionaireModelConfig> _dic=new IntObjectMap<GMillionaireModelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMillionaireModelConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMillionaireModelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMillionaireModelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMillionaireModel");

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

		gridIcon=stream.readUTF();

		gridItemIcon=stream.readUTF();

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

		stream.writeUTF(gridIcon);

		stream.writeUTF(gridItemIcon);

		stream.writeInt(id);

		stream.endWriteObj(_off);
	}
}
