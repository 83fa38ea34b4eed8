using System;
using ShineEngine;

/// <summary>
/// miniGameRetry表配置
/// </summary>
public class GMiniGameRetryConfig:BaseConfig
{
	/// <summary>
	/// defeat type
	/// </summary>
	public int defeatType;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// revive rmb shop id
	/// </summary>
	public int reviveRmbShopId;

	/// <summary>
	/// revive show tips
	/// </summary>
	public string reviveShowTips;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMiniGameRetryConfig> _dic=new LongObjectMap<GMiniGameRetryConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMiniGameRetryConfig getG(int funcId,int defeatType)
	{
		return _dic.get((long)funcId<<32 | (uint)defeatType);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMiniGameRetryConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMiniGameRetryConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMiniGameRetry");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GMiniGameRetryConfig> getGDic()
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

		defeatType=stream.readInt();

		funcId=stream.readInt();

		reviveRmbShopId=stream.readInt();

		reviveShowTips=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(defeatType);

		stream.writeInt(funcId);

		stream.writeInt(reviveRmbShopId);

		stream.writeUTF(reviveShowTips);

		stream.endWriteObj(_off);
	}
}
