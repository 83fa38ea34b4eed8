using System;
using ShineEngine;

/// <summary>
/// limitTimePassLevel表配置
/// </summary>
public class GLimitTimePassLevelConfig:BaseConfig
{
	/// <summary>
	/// group
	/// </summary>
	public int group;

	/// <summary>
	/// building id
	/// </summary>
	public int buildingID;

	/// <summary>
	/// default icon
	/// </summary>
	public string defaultIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// need level
	/// </summary>
	public int needLevel;

	/// <summary>
	/// open anim
	/// </summary>
	public string openAnim;

	/// <summary>
	/// open icon
	/// </summary>
	public string openIcon;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GLimitTimePassLevelConfig> _dic=new LongObjectMap<GLimitTimePassLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLimitTimePassLevelConfig getG(int group,int id)
	{
		return _dic.get((long)group<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GLimitTimePassLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GLimitTimePassLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLimitTimePassLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GLimitTimePassLevelConfig> getGDic()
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

		group=stream.readInt();

		buildingID=stream.readInt();

		defaultIcon=stream.readUTF();

		id=stream.readInt();

		index=stream.readInt();

		needLevel=stream.readInt();

		openAnim=stream.readUTF();

		openIcon=stream.readUTF();

		rewardID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(group);

		stream.writeInt(buildingID);

		stream.writeUTF(defaultIcon);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeInt(needLevel);

		stream.writeUTF(openAnim);

		stream.writeUTF(openIcon);

		stream.writeInt(rewardID);

		stream.endWriteObj(_off);
	}
}
