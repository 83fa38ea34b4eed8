using System;
using ShineEngine;

/// <summary>
/// prerogativeGift表配置
/// </summary>
public class GPrerogativeGiftConfig:BaseConfig
{
	/// <summary>
	/// 玩家特权功能
	/// </summary>
	public const int PLAYER_PREROGATIVE_FUNCTION_ID=1;

	/// <summary>
	/// con ad count
	/// </summary>
	public int conAdCount;

	/// <summary>
	/// con second
	/// </summary>
	public long conSecond;

	/// <summary>
	/// day reward
	/// </summary>
	public int dayReward;

	/// <summary>
	/// end day
	/// </summary>
	public int endDay;

	/// <summary>
	/// free ad
	/// </summary>
	public bool freeAd;

	/// <summary>
	/// free ad icon
	/// </summary>
	public string freeAdIcon;

	/// <summary>
	/// good id
	/// </summary>
	public int goodId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is open
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// lucky reward count
	/// </summary>
	public DIntData luckyRewardCount;

	/// <summary>
	/// lucky reward icon
	/// </summary>
	public string luckyRewardIcon;

	/// <summary>
	/// one day win pop count
	/// </summary>
	public int oneDayWinPopCount;

	/// <summary>
	/// show time
	/// </summary>
	public long showTime;

	/// <summary>
	/// show tip ad count
	/// </summary>
	public int showTipAdCount;

	/// <summary>
	/// turnplate count
	/// </summary>
	public DIntData[] turnplateCount;

	/// <summary>
	/// turnplate icon
	/// </summary>
	public string turnplateIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPrerogativeGiftConfig> _dic=new IntObjectMap<GPrerogativeGiftConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPrerogativeGiftConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPrerogativeGiftConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPrerogativeGiftConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPrerogativeGift");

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
	public static IntObjectMap<GPrerogativeGiftConfig> getGDic()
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

		conAdCount=stream.readInt();

		conSecond=stream.readLong();

		dayReward=stream.readInt();

		endDay=stream.readInt();

		freeAd=stream.readBoolean();

		freeAdIcon=stream.readUTF();

		goodId=stream.readInt();

		id=stream.readInt();

		isOpen=stream.readBoolean();

		luckyRewardCount=new DIntData();
		luckyRewardCount.readBytesFull(stream);

		luckyRewardIcon=stream.readUTF();

		oneDayWinPopCount=stream.readInt();

		showTime=stream.readLong();

		showTipAdCount=stream.readInt();

		{
			int len1=stream.readLen();
			if(turnplateCount==null || turnplateCount.Length!=len1)
				turnplateCount=new DIntData[len1];
			DIntData[] arr1=turnplateCount;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		turnplateIcon=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(conAdCount);

		stream.writeLong(conSecond);

		stream.writeInt(dayReward);

		stream.writeInt(endDay);

		stream.writeBoolean(freeAd);

		stream.writeUTF(freeAdIcon);

		stream.writeInt(goodId);

		stream.writeInt(id);

		stream.writeBoolean(isOpen);

		if(luckyRewardCount!=null)
		{
			luckyRewardCount.writeBytesFull(stream);
		}
		else
		{
			nullObjError("luckyRewardCount");
		}

		stream.writeUTF(luckyRewardIcon);

		stream.writeInt(oneDayWinPopCount);

		stream.writeLong(showTime);

		stream.writeInt(showTipAdCount);

		if(turnplateCount!=null)
		{
			DIntData[] arr1=turnplateCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("turnplateCount");
				}
			}
		}
		else
		{
			nullObjError("turnplateCount");
		}

		stream.writeUTF(turnplateIcon);

		stream.endWriteObj(_off);
	}
}
