using System;
using ShineEngine;

/// <summary>
/// activityInfoList表配置
/// </summary>
public class GActivityInfoListConfig:BaseConfig
{
	/// <summary>
	/// end game tip
	/// </summary>
	public string endGameTip;

	/// <summary>
	/// enter tip
	/// </summary>
	public string enterTip;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is activity
	/// </summary>
	public bool isActivity;

	/// <summary>
	/// is end show
	/// </summary>
	public bool isEndShow;

	/// <summary>
	/// is jump
	/// </summary>
	public bool isJump;

	/// <summary>
	/// is multi core
	/// </summary>
	public bool isMultiCore;

	/// <summary>
	/// is show
	/// </summary>
	public bool isShow;

	/// <summary>
	/// is show winst
	/// </summary>
	public bool isShowWinst;

	/// <summary>
	/// jump ui
	/// </summary>
	public int jumpUI;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityInfoListConfig> _dic=new IntObjectMap<GActivityInfoListConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityInfoListConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityInfoListConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityInfoListConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityInfoList");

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
	public static IntObjectMap<GActivityInfoListConfig> getGDic()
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

		endGameTip=stream.readUTF();

		enterTip=stream.readUTF();

		icon=stream.readUTF();

		id=stream.readInt();

		isActivity=stream.readBoolean();

		isEndShow=stream.readBoolean();

		isJump=stream.readBoolean();

		isMultiCore=stream.readBoolean();

		isShow=stream.readBoolean();

		isShowWinst=stream.readBoolean();

		jumpUI=stream.readInt();

		priority=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(endGameTip);

		stream.writeUTF(enterTip);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeBoolean(isActivity);

		stream.writeBoolean(isEndShow);

		stream.writeBoolean(isJump);

		stream.writeBoolean(isMultiCore);

		stream.writeBoolean(isShow);

		stream.writeBoolean(isShowWinst);

		stream.writeInt(jumpUI);

		stream.writeInt(priority);

		stream.endWriteObj(_off);
	}
}
