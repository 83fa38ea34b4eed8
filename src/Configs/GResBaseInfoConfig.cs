using System;
using ShineEngine;

/// <summary>
/// resBaseInfo表配置
/// </summary>
public class GResBaseInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// has anim
	/// </summary>
	public bool hasAnim;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// boy id
	/// </summary>
	public int boyId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GResBaseInfoConfig> _dic=new IntObjectMap<GResBaseInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GResBaseInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GResBaseInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GResBaseInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gResBaseInfo");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按是否用新角色取资源(新角色且配了男版id时取男版)
	/// </summary>
	public static GResBaseInfoConfig getGToB(int id,bool isNewRole)
	{
		GResBaseInfoConfig config=getG(id);

		if(isNewRole && config!=null && config.boyId>0)
			return getG(config.boyId);

		return config;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		hasAnim=stream.readBoolean();

		resPath=stream.readUTF();

		boyId=stream.readInt();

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

		stream.writeBoolean(hasAnim);

		stream.writeUTF(resPath);

		stream.writeInt(boyId);

		stream.endWriteObj(_off);
	}
}
