using System;
using ShineEngine;

/// <summary>
/// subsectionRank表配置
/// </summary>
public class SubsectionRankConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bind activity id
	/// </summary>
	public int bindActivityID;

	/// <summary>
	/// score rate
	/// </summary>
	public int scoreRate;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<SubsectionRankConfig> _dic=new IntObjectMap<SubsectionRankConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<SubsectionRankConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<SubsectionRankConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("subsectionRank");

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
	public static IntObjectMap<SubsectionRankConfig> getDic()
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

		bindActivityID=stream.readInt();

		scoreRate=stream.readInt();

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

		stream.writeInt(bindActivityID);

		stream.writeInt(scoreRate);

		stream.endWriteObj(_off);
	}
}
