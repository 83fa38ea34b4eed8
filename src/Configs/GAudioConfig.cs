using System;
using ShineEngine;

/// <summary>
/// audio表配置(按名取声音ID,代码里按名使用的声音为静态属性)
/// </summary>
public class GAudioConfig:BaseConfig
{
	/// <summary>
	/// id(声音名)
	/// </summary>
	public string id;

	/// <summary>
	/// sound id
	/// </summary>
	public int soundID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,GAudioConfig> _dic=new SMap<string,GAudioConfig>();

	/// <summary>
	/// 三消局内背景音乐
	/// </summary>
	public static int threeclear_bg_ingame
	{
		get {return getSoundID("threeclear_bg_ingame");}
	}

	/// <summary>
	/// 按名取声音ID(表中没有为-1)
	/// </summary>
	public static int getSoundID(string id)
	{
		GAudioConfig config=_dic.get(id);

		return config!=null ? config.soundID : -1;
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(SMap<string,GAudioConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(SMap<string,GAudioConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAudio");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readUTF();

		soundID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(id);

		stream.writeInt(soundID);

		stream.endWriteObj(_off);
	}
}
