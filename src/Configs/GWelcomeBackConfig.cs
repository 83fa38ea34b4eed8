using System;
using ShineEngine;

/// <summary>
/// welcomeBack表配置
/// </summary>
public class GWelcomeBackConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// delay time
	/// </summary>
	public int delayTime;

	/// <summary>
	/// gift ids
	/// </summary>
	public int[] giftIDs;

	/// <summary>
	/// gift last time
	/// </summary>
	public int giftLastTime;

	/// <summary>
	/// level level times
	/// </summary>
	public int levelLevelTimes;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWelcomeBackConfig> _dic=new IntObjectMap<GWelcomeBackConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GWelcomeBackConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWelcomeBackConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWelcomeBackConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWelcomeBack");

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

		delayTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(giftIDs==null || giftIDs.Length!=len1)
				giftIDs=new int[len1];
			int[] arr1=giftIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		giftLastTime=stream.readInt();

		levelLevelTimes=stream.readInt();

		rewardID=stream.readInt();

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

		stream.writeInt(delayTime);

		if(giftIDs!=null)
		{
			int[] arr1=giftIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftIDs");
		}

		stream.writeInt(giftLastTime);

		stream.writeInt(levelLevelTimes);

		stream.writeInt(rewardID);

		stream.endWriteObj(_off);
	}
}
