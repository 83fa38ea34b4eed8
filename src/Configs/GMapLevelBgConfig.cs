using System;
using ShineEngine;

/// <summary>
/// mapLevelBg表配置
/// </summary>
public class GMapLevelBgConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bg resource
	/// </summary>
	public string bgResource;

	/// <summary>
	/// bg sound
	/// </summary>
	public int bgSound;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// normal skin back id
	/// </summary>
	public int normalSkinBackId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMapLevelBgConfig> _dic=new IntObjectMap<GMapLevelBgConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMapLevelBgConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMapLevelBgConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMapLevelBgConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMapLevelBg");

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

		bgResource=stream.readUTF();

		bgSound=stream.readInt();

		bundleHotfixInfoID=stream.readInt();

		normalSkinBackId=stream.readInt();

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

		stream.writeUTF(bgResource);

		stream.writeInt(bgSound);

		stream.writeInt(bundleHotfixInfoID);

		stream.writeInt(normalSkinBackId);

		stream.endWriteObj(_off);
	}
}
