using System;
using ShineEngine;

/// <summary>
/// subGameMain表配置
/// </summary>
public class GSubGameMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is default
	/// </summary>
	public bool isDefault;

	/// <summary>
	/// is open
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// join show bg
	/// </summary>
	public string joinShowBg;

	/// <summary>
	/// join show point current
	/// </summary>
	public string joinShowPointCurrent;

	/// <summary>
	/// join show point not pass
	/// </summary>
	public string joinShowPointNotPass;

	/// <summary>
	/// join show point pass
	/// </summary>
	public string joinShowPointPass;

	/// <summary>
	/// join show title name
	/// </summary>
	public string joinShowTitleName;

	/// <summary>
	/// load tip id
	/// </summary>
	public int loadTipId;

	/// <summary>
	/// stage reward close path
	/// </summary>
	public string stageRewardClosePath;

	/// <summary>
	/// stage reward open path
	/// </summary>
	public string stageRewardOpenPath;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSubGameMainConfig> _dic=new IntObjectMap<GSubGameMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GSubGameMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSubGameMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSubGameMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSubGameMain");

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
	public static IntObjectMap<GSubGameMainConfig> getGDic()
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

		isDefault=stream.readBoolean();

		isOpen=stream.readBoolean();

		joinShowBg=stream.readUTF();

		joinShowPointCurrent=stream.readUTF();

		joinShowPointNotPass=stream.readUTF();

		joinShowPointPass=stream.readUTF();

		joinShowTitleName=stream.readUTF();

		loadTipId=stream.readInt();

		stageRewardClosePath=stream.readUTF();

		stageRewardOpenPath=stream.readUTF();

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

		stream.writeBoolean(isDefault);

		stream.writeBoolean(isOpen);

		stream.writeUTF(joinShowBg);

		stream.writeUTF(joinShowPointCurrent);

		stream.writeUTF(joinShowPointNotPass);

		stream.writeUTF(joinShowPointPass);

		stream.writeUTF(joinShowTitleName);

		stream.writeInt(loadTipId);

		stream.writeUTF(stageRewardClosePath);

		stream.writeUTF(stageRewardOpenPath);

		stream.endWriteObj(_off);
	}
}
