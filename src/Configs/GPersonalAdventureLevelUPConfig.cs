using System;
using ShineEngine;

/// <summary>
/// personalAdventureLevelUP表配置
/// </summary>
public class GPersonalAdventureLevelUPConfig:BaseConfig
{
	/// <summary>
	/// currency cost
	/// </summary>
	public int currencyCost;

	/// <summary>
	/// currency num
	/// </summary>
	public int currencyNum;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// post action
	/// </summary>
	public int postAction;

	/// <summary>
	/// time
	/// </summary>
	public int time;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPersonalAdventureLevelUPConfig> _dic=new IntObjectMap<GPersonalAdventureLevelUPConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPersonalAdventureLevelUPConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPersonalAdventureLevelUPConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPersonalAdventureLevelUPConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPersonalAdventureLevelUP");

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

		currencyCost=stream.readInt();

		currencyNum=stream.readInt();

		describe=stream.readUTF();

		id=stream.readInt();

		postAction=stream.readInt();

		time=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(currencyCost);

		stream.writeInt(currencyNum);

		stream.writeUTF(describe);

		stream.writeInt(id);

		stream.writeInt(postAction);

		stream.writeInt(time);

		stream.endWriteObj(_off);
	}
}
