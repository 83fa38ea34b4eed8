using System;
using ShineEngine;

/// <summary>
/// activityAddCardNumPortal表配置
/// </summary>
public class GActivityAddCardNumPortalConfig:BaseConfig
{
	/// <summary>
	/// add card num
	/// </summary>
	public int addCardNum;

	/// <summary>
	/// can buy add five num
	/// </summary>
	public int canBuyAddFiveNum;

	/// <summary>
	/// daily open limit
	/// </summary>
	public int dailyOpenLimit;

	/// <summary>
	/// fail reduce card num
	/// </summary>
	public int failReduceCardNum;

	/// <summary>
	/// has add five num
	/// </summary>
	public int hasAddFiveNum;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is not use once agin condition
	/// </summary>
	public bool isNotUseOnceAginCondition;

	/// <summary>
	/// level fail num
	/// </summary>
	public DIntData levelFailNum;

	/// <summary>
	/// level winning num
	/// </summary>
	public DIntData levelWinningNum;

	/// <summary>
	/// once again open level
	/// </summary>
	public int onceAgainOpenLevel;

	/// <summary>
	/// once agine open cd
	/// </summary>
	public long onceAgineOpenCD;

	/// <summary>
	/// portal time
	/// </summary>
	public long portalTime;

	/// <summary>
	/// unlock layer
	/// </summary>
	public int[] unlockLayer;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityAddCardNumPortalConfig> _dic=new IntObjectMap<GActivityAddCardNumPortalConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityAddCardNumPortalConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityAddCardNumPortalConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityAddCardNumPortalConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityAddCardNumPortal");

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
	public static IntObjectMap<GActivityAddCardNumPortalConfig> getGDic()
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

		addCardNum=stream.readInt();

		canBuyAddFiveNum=stream.readInt();

		dailyOpenLimit=stream.readInt();

		failReduceCardNum=stream.readInt();

		hasAddFiveNum=stream.readInt();

		id=stream.readInt();

		isNotUseOnceAginCondition=stream.readBoolean();

		levelFailNum=new DIntData();
		levelFailNum.readBytesFull(stream);

		levelWinningNum=new DIntData();
		levelWinningNum.readBytesFull(stream);

		onceAgainOpenLevel=stream.readInt();

		onceAgineOpenCD=stream.readLong();

		portalTime=stream.readLong();

		{
			int len1=stream.readLen();
			if(unlockLayer==null || unlockLayer.Length!=len1)
				unlockLayer=new int[len1];
			int[] arr1=unlockLayer;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(addCardNum);

		stream.writeInt(canBuyAddFiveNum);

		stream.writeInt(dailyOpenLimit);

		stream.writeInt(failReduceCardNum);

		stream.writeInt(hasAddFiveNum);

		stream.writeInt(id);

		stream.writeBoolean(isNotUseOnceAginCondition);

		if(levelFailNum!=null)
		{
			levelFailNum.writeBytesFull(stream);
		}
		else
		{
			nullObjError("levelFailNum");
		}

		if(levelWinningNum!=null)
		{
			levelWinningNum.writeBytesFull(stream);
		}
		else
		{
			nullObjError("levelWinningNum");
		}

		stream.writeInt(onceAgainOpenLevel);

		stream.writeLong(onceAgineOpenCD);

		stream.writeLong(portalTime);

		if(unlockLayer!=null)
		{
			int[] arr1=unlockLayer;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unlockLayer");
		}

		stream.endWriteObj(_off);
	}
}
