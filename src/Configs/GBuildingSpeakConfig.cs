using System;
using ShineEngine;

/// <summary>
/// buildingSpeak表配置
/// </summary>
public class GBuildingSpeakConfig:BaseConfig
{
	/// <summary>
	/// content
	/// </summary>
	public string content;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// keep time
	/// </summary>
	public int keepTime;

	/// <summary>
	/// next speak id
	/// </summary>
	public int nextSpeakId;

	/// <summary>
	/// speak type
	/// </summary>
	public int speakType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingSpeakConfig> _dic=new IntObjectMap<GBuildingSpeakConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingSpeakConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingSpeakConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingSpeakConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingSpeak");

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

		content=stream.readUTF();

		id=stream.readInt();

		keepTime=stream.readInt();

		nextSpeakId=stream.readInt();

		speakType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(content);

		stream.writeInt(id);

		stream.writeInt(keepTime);

		stream.writeInt(nextSpeakId);

		stream.writeInt(speakType);

		stream.endWriteObj(_off);
	}
}
