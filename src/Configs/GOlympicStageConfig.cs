using System;
using ShineEngine;

/// <summary>
/// olympicStage表配置
/// </summary>
public class GOlympicStageConfig:BaseConfig
{
	/// <summary>
	/// stage
	/// </summary>
	public int stage;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// need score
	/// </summary>
	public long needScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GOlympicStageConfig> _dic=new LongObjectMap<GOlympicStageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GOlympicStageConfig getG(int functionId,int stage)
	{
		return _dic.get((long)functionId<<32 | (uint)stage);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GOlympicStageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GOlympicStageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gOlympicStage");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		stage=stream.readInt();

		functionId=stream.readInt();

		needScore=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(stage);

		stream.writeInt(functionId);

		stream.writeLong(needScore);

		stream.endWriteObj(_off);
	}
}
