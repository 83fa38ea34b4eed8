using System;
using ShineEngine;

/// <summary>
/// communityBadgeBGColor表配置
/// </summary>
public class GCommunityBadgeBGColorConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// color
	/// </summary>
	public string color;

	/// <summary>
	/// select
	/// </summary>
	public string select;

	/// <summary>
	/// unselect
	/// </summary>
	public string unselect;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCommunityBadgeBGColorConfig> _dic=new IntObjectMap<GCommunityBadgeBGColorConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCommunityBadgeBGColorConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCommunityBadgeBGColorConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCommunityBadgeBGColorConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCommunityBadgeBGColor");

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
	public static IntObjectMap<GCommunityBadgeBGColorConfig> getGDic()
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

		color=stream.readUTF();

		select=stream.readUTF();

		unselect=stream.readUTF();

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

		stream.writeUTF(color);

		stream.writeUTF(select);

		stream.writeUTF(unselect);

		stream.endWriteObj(_off);
	}
}
