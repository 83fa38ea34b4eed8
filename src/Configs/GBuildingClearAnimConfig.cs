using System;
using ShineEngine;

/// <summary>
/// buildingClearAnim表配置
/// </summary>
public class GBuildingClearAnimConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// anim name
	/// </summary>
	public string animName;

	/// <summary>
	/// anim path
	/// </summary>
	public string animPath;

	/// <summary>
	/// anim time
	/// </summary>
	public int animTime;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingClearAnimConfig> _dic=new IntObjectMap<GBuildingClearAnimConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingClearAnimConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingClearAnimConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingClearAnimConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingClearAnim");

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

		animName=stream.readUTF();

		animPath=stream.readUTF();

		animTime=stream.readInt();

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

		stream.writeUTF(animName);

		stream.writeUTF(animPath);

		stream.writeInt(animTime);

		stream.endWriteObj(_off);
	}
}
