using System;
using ShineEngine;

/// <summary>
/// cardCollectTopic表配置
/// </summary>
public class GCardCollectTopicConfig:BaseConfig
{
	/// <summary>
	/// complete collection reward id
	/// </summary>
	public int completeCollectionRewardId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// topic icon
	/// </summary>
	public string topicIcon;

	/// <summary>
	/// topic name
	/// </summary>
	public string topicName;

	/// <summary>
	/// topic video
	/// </summary>
	public string topicVideo;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCardCollectTopicConfig> _dic=new IntObjectMap<GCardCollectTopicConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCardCollectTopicConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCardCollectTopicConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCardCollectTopicConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCardCollectTopic");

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

		completeCollectionRewardId=stream.readInt();

		id=stream.readInt();

		topicIcon=stream.readUTF();

		topicName=stream.readUTF();

		topicVideo=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(completeCollectionRewardId);

		stream.writeInt(id);

		stream.writeUTF(topicIcon);

		stream.writeUTF(topicName);

		stream.writeUTF(topicVideo);

		stream.endWriteObj(_off);
	}
}
