using System;
using ShineEngine;

/// <summary>
/// item表配置
/// </summary>
public class GItemConfig:ItemConfig
{
	/// <summary>
	/// 道具类型
	/// </summary>
	public const int TYPE_PROP=2;

	/// <summary>
	/// 宝箱类型
	/// </summary>
	public const int TYPE_BOX=3;

	/// <summary>
	/// bag sort index
	/// </summary>
	public int bagSortIndex;

	/// <summary>
	/// enable time
	/// </summary>
	public string enableTime;

	/// <summary>
	/// enable time t
	/// </summary>
	public TimeExpression enableTimeT;

	/// <summary>
	/// function id
	/// </summary>
	public int[] functionId;

	/// <summary>
	/// icon big
	/// </summary>
	public string iconBig;

	/// <summary>
	/// is client dont show
	/// </summary>
	public bool isClientDontShow;

	/// <summary>
	/// limit game level
	/// </summary>
	public int limitGameLevel;

	/// <summary>
	/// pre prop show type
	/// </summary>
	public int prePropShowType;

	/// <summary>
	/// sell price
	/// </summary>
	public int sellPrice;

	/// <summary>
	/// show type
	/// </summary>
	public int showType;

	/// <summary>
	/// unlock reward num
	/// </summary>
	public int unlockRewardNum;

	/// <summary>
	/// is shop time limit
	/// </summary>
	public bool isShopTimeLimit;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GItemConfig> _dic=new IntObjectMap<GItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gItem");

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
	public static IntObjectMap<GItemConfig> getGDic()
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

		bagSortIndex=stream.readInt();

		enableTime=stream.readUTF();

		{
			int len1=stream.readLen();
			if(functionId==null || functionId.Length!=len1)
				functionId=new int[len1];
			int[] arr1=functionId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		iconBig=stream.readUTF();

		isClientDontShow=stream.readBoolean();

		limitGameLevel=stream.readInt();

		prePropShowType=stream.readInt();

		sellPrice=stream.readInt();

		showType=stream.readInt();

		unlockRewardNum=stream.readInt();

		isShopTimeLimit=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(bagSortIndex);

		stream.writeUTF(enableTime);

		if(functionId!=null)
		{
			int[] arr1=functionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("functionId");
		}

		stream.writeUTF(iconBig);

		stream.writeBoolean(isClientDontShow);

		stream.writeInt(limitGameLevel);

		stream.writeInt(prePropShowType);

		stream.writeInt(sellPrice);

		stream.writeInt(showType);

		stream.writeInt(unlockRewardNum);

		stream.writeBoolean(isShopTimeLimit);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		enableTimeT=new TimeExpression(enableTime);
	}

	/// <summary>
	/// 第一个使用动作是否为该类型
	/// </summary>
	public bool isActionType(int type)
	{
		return useActions!=null && useActions.Length>0 && useActions[0].Length>0 && useActions[0][0]==type;
	}

	/// <summary>
	/// 是否为该货币的物品(使用动作为[加货币,货币id,数量])
	/// </summary>
	public bool isTargetCurrency(int currencyType)
	{
		return isActionType(ItemConfig.TYPE_CURRENCY) && useActions[0].Length>1 && useActions[0][1]==currencyType;
	}

	/// <summary>
	/// 商店礼包是否限时(限时的物品在useActions[0][2]填秒数)
	/// </summary>
	public bool isShopGiftTimeLimit()
	{
		return isShopTimeLimit;
	}

	/// <summary>
	/// 寻宝双倍卡的时长(秒,useActions[0][2];没有为0)
	/// </summary>
	public int getTreasureHuntDoubleBuffTime()
	{
		if(useActions==null || useActions.Length==0 || useActions[0].Length<3)
			return 0;

		return useActions[0][2];
	}
}
