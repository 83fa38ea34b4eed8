using System;
using ShineEngine;

/// <summary>
/// gameSpineGuide表配置
/// </summary>
public class GGameSpineGuideConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// show name
	/// </summary>
	public string showName;

	/// <summary>
	/// video back
	/// </summary>
	public string videoBack;

	/// <summary>
	/// video path
	/// </summary>
	public string videoPath;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GGameSpineGuideConfig[] _dic=new GGameSpineGuideConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameSpineGuideConfig getG(int id)
	{
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GGameSpineGuideConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GGameSpineGuideConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameSpineGuide");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			int id=Convert.ToInt32(keys[i]);

			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static GGameSpineGuideConfig[] getGDic()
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

		level=stream.readInt();

		showName=stream.readUTF();

		videoBack=stream.readUTF();

		videoPath=stream.readUTF();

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

		stream.writeInt(level);

		stream.writeUTF(showName);

		stream.writeUTF(videoBack);

		stream.writeUTF(videoPath);

		stream.endWriteObj(_off);
	}
}
