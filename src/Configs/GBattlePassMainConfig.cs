using System;
using ShineEngine;

/// <summary>
/// battlePassMain表配置
/// </summary>
public class GBattlePassMainConfig:BaseConfig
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
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// special box star num
	/// </summary>
	public int specialBoxStarNum;

	/// <summary>
	/// use end ui
	/// </summary>
	public string useEndUI;

	/// <summary>
	/// vip pack function id
	/// </summary>
	public int vipPackFunctionId;

	/// <summary>
	/// vip show item
	/// </summary>
	public int vipShowItem;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassMainConfig> _dic=new IntObjectMap<GBattlePassMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBattlePassMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassMain");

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
	public static IntObjectMap<GBattlePassMainConfig> getGDic()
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

		scoreCurrency=stream.readInt();

		specialBoxStarNum=stream.readInt();

		useEndUI=stream.readUTF();

		vipPackFunctionId=stream.readInt();

		vipShowItem=stream.readInt();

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

		stream.writeInt(scoreCurrency);

		stream.writeInt(specialBoxStarNum);

		stream.writeUTF(useEndUI);

		stream.writeInt(vipPackFunctionId);

		stream.writeInt(vipShowItem);

		stream.endWriteObj(_off);
	}
}
