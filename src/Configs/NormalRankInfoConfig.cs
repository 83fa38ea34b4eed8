using System;
using ShineEngine;

/// <summary>
/// normalRankInfo表配置
/// </summary>
public class NormalRankInfoConfig:BaseConfig
{
	/// <summary>
	/// each page show num
	/// </summary>
	public int eachPageShowNum;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is normal
	/// </summary>
	public bool isNormal;

	/// <summary>
	/// min value
	/// </summary>
	public float minValue;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<NormalRankInfoConfig> _dic=new IntObjectMap<NormalRankInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static NormalRankInfoConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<NormalRankInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<NormalRankInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("normalRankInfo");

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
	public static IntObjectMap<NormalRankInfoConfig> getDic()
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

		eachPageShowNum=stream.readInt();

		id=stream.readInt();

		isNormal=stream.readBoolean();

		minValue=stream.readFloat();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(eachPageShowNum);

		stream.writeInt(id);

		stream.writeBoolean(isNormal);

		stream.writeFloat(minValue);

		stream.endWriteObj(_off);
	}
}
