using System;
using ShineEngine;

/// <summary>
/// battlePassNewMain表配置
/// </summary>
public class GBattlePassNewMainConfig:BaseConfig
{
	/// <summary>
	/// build box star num
	/// </summary>
	public int buildBoxStarNum;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// no vip icon path
	/// </summary>
	public string noVipIconPath;

	/// <summary>
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// special box star num
	/// </summary>
	public int specialBoxStarNum;

	/// <summary>
	/// vip1 icon path
	/// </summary>
	public string vip1IconPath;

	/// <summary>
	/// vip1 show item
	/// </summary>
	public int vip1ShowItem;

	/// <summary>
	/// vip1harvest num
	/// </summary>
	public int vip1harvestNum;

	/// <summary>
	/// vip1to2 pack id
	/// </summary>
	public int vip1to2PackId;

	/// <summary>
	/// vip2 icon path
	/// </summary>
	public string vip2IconPath;

	/// <summary>
	/// vip2 pack id
	/// </summary>
	public int vip2PackId;

	/// <summary>
	/// vip2 show item
	/// </summary>
	public int vip2ShowItem;

	/// <summary>
	/// vip2harvest num
	/// </summary>
	public int vip2harvestNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassNewMainConfig> _dic=new IntObjectMap<GBattlePassNewMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBattlePassNewMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassNewMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassNewMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassNewMain");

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
	public static IntObjectMap<GBattlePassNewMainConfig> getGDic()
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

		buildBoxStarNum=stream.readInt();

		id=stream.readInt();

		noVipIconPath=stream.readUTF();

		scoreCurrency=stream.readInt();

		specialBoxStarNum=stream.readInt();

		vip1IconPath=stream.readUTF();

		vip1ShowItem=stream.readInt();

		vip1harvestNum=stream.readInt();

		vip1to2PackId=stream.readInt();

		vip2IconPath=stream.readUTF();

		vip2PackId=stream.readInt();

		vip2ShowItem=stream.readInt();

		vip2harvestNum=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(buildBoxStarNum);

		stream.writeInt(id);

		stream.writeUTF(noVipIconPath);

		stream.writeInt(scoreCurrency);

		stream.writeInt(specialBoxStarNum);

		stream.writeUTF(vip1IconPath);

		stream.writeInt(vip1ShowItem);

		stream.writeInt(vip1harvestNum);

		stream.writeInt(vip1to2PackId);

		stream.writeUTF(vip2IconPath);

		stream.writeInt(vip2PackId);

		stream.writeInt(vip2ShowItem);

		stream.writeInt(vip2harvestNum);

		stream.endWriteObj(_off);
	}
}
