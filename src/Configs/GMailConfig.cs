using System;
using ShineEngine;

/// <summary>
/// mail表配置
/// </summary>
public class GMailConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// content
	/// </summary>
	public string content;

	/// <summary>
	/// content pic
	/// </summary>
	public string contentPic;

	/// <summary>
	/// short title
	/// </summary>
	public string shortTitle;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMailConfig> _dic=new IntObjectMap<GMailConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMailConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMailConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMailConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMail");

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

		content=stream.readUTF();

		contentPic=stream.readUTF();

		shortTitle=stream.readUTF();

		title=stream.readUTF();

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

		stream.writeInt(id);

		stream.writeUTF(content);

		stream.writeUTF(contentPic);

		stream.writeUTF(shortTitle);

		stream.writeUTF(title);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
