/*
 * Holds one ad composite record (an id, two int arrays, a long, an int level, a text, a flag and
 * an int day count) and implements the BaseData hooks that serialize, copy, compare, print and
 * reset it. The Full and Simple stream pairs encode the same field sequence, but the Full pair
 * also brackets it with startReadObj/startWriteObj and the matching end call, so a Full read must
 * meet a Full write and a Simple read a Simple write. Each array goes on the wire as a presence
 * flag, a length and its ints, so null and an empty array stay distinct after a round trip.
 */
using System;
using ShineEngine;

/// <summary>
/// 广告复合数据(auto gen by tools)
/// </summary>
public class AdCompositeData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6203;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 子广告id 权重
	/// </summary>
	public int[] adCampaign;

	/// <summary>
	/// 广告类型：
	/// 1.播放广告 
	/// 2.插屎广告 
	/// 3 对战前奖励积分 
	/// 4 获取骰子特效广告
	/// 5 攻击加成广告
	/// 6 保护卡广告
	/// 7 增援广告 
	/// 8 闹钟增加时间广告
	/// 9 偷塔高奖励桎梏广告 
	/// 10 偷塔无保护卡广告 
	/// 11 偷塔低概率抵御广告保护卡广告 
	/// 12 减速骰子广告 
	/// 13 可收集攻击加成广告 
	/// 14 矿工2号可收集锤子广告 
	/// 15 股份广告
	/// 16 加速指针广告
	/// 17 刷新棋盘
	/// 18 黄色水晶广告
	/// 19 红色水晶广告
	/// 20 解锁骰子
	/// 21 颜色对战奖励双倍
	/// 22 颜色对战随机双倍广告
	/// 23 擂台赛随机双倍广告
	/// 24 抱宠物概率广告 
	/// 25 骰子无限时长 
	/// 26 轮盘增加概率广告 免费次数周期内增加次数
	/// 27 回归广告 
	/// 28 每日第一次获得积分10倍广告(弃用) 
	/// 29 消除特效10倍积分广告 
	/// 30 棋盘回合广告 8 倍积分广告
	/// 31 累计广告
	/// 32 引导前置广告(弃用) 
	/// 33 奶牛减速广告 
	/// 34 擂台赛撤离广告 
	/// 35 骰子监测服务器时间降低10%广告 充值黄金骰子 / 反监测骰子体积内广告
	/// 36 偷塔降低奇数速度广告 
	/// 37 棋盘回合结束获得随机特效广告 
	/// 38 增援转成亲密度双倍广告
	/// 39 擂台赛战斗直接胜利广告 
	/// 40 擂台赛看广告得骰子广告 
	/// 41 矿工2号获得的锤子伤害双倍广告 
	/// 42 偷塔无返回区域广告 
	/// 46 基础广告补偿 （所有无广告打开无法使用，广告表加上新类型，用来记录播放广告order.value就是所有该类型广告store_goods 
	/// &gt; compensatedCount需要补偿的广告次数，action 编号是1001,2001-2004 命令673） 
	/// 47 基础福袋抽钻石广告
	/// 48 刷新礼包广告
	/// 
	/// 1001 棋盘添加苍鸟免费骰子 
	/// 1002 偷塔破保护添加额外伤害广告 
	/// 1003 擂台赛石锤抵挡对手伤害广告 
	/// 1004 擂台赛承受被反击伤害减半广告 
	/// 1005 偷塔飞升无胜利阻挡广告 
	/// 1006 棋盘蛋广告 
	/// 1007 简易飞机广告 
	/// 1008 精致飞机广告 
	/// 1009 奖励双倍广告
	/// 1010 锤子伤害双倍广告
	/// 1011 胡萝卜增加广告次数
	/// 1012 偷塔渐变广告
	/// 1013 擂台赛渐变广告
	/// </summary>
	public int[] flavor;

	/// <summary>
	/// 订阅月卡充值类型天数(只有这个月的充值满足之后开启广告否则开启下个月广告,目前品类1,2,6用过) (ms)
	/// </summary>
	public long chargeThreshold;

	/// <summary>
	/// 对应关卡类型 0 默认生效 1 新手关 2 基础关 3 基础模式非新手关 4 除新手关外所有模式 5 对应租赁关 6 魔力对战关 7 流派对战关 8 擂台关 9 偷塔关
	/// </summary>
	public int level;

	/// <summary>
	/// 描述
	/// </summary>
	public string describe;

	/// <summary>
	/// 是否播放过（需要记录，和避免刚下载安装一开始是屏蔽所有广告的数据未下载完成，出现的状况）
	/// </summary>
	public bool isCharged;

	/// <summary>
	/// 账号开始天数(玩家创建时间+n天截至时间)
	/// </summary>
	public int accountDate;


	/// <summary>
	/// Only _dataID is set here. Every field keeps its C# default (0, null, false) until a read or
	/// copy fills it, so a fresh object has describe null while a released one has describe "".
	/// </summary>
	public AdCompositeData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AdCompositeData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The pos returned here must be handed unchanged to endReadObj at the end. The fields
		// between are read in exactly the order toWriteBytesFull writes them, because the format
		// carries no field names.
		int pos=stream.startReadObj();

		id=stream.readInt();

		// A false flag means the writer held null and nothing more follows for this array. True is
		// followed by a length and that many ints.
		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			// An existing array of matching length is overwritten in place instead of reallocated.
			// For example, an old adCampaign of length 3 that receives 3 values is reused, while
			// one of length 2 is replaced. Any other object that shares the old array through
			// toShadowCopy sees the new values.
			if(this.adCampaign==null || this.adCampaign.Length!=_len)
			{
				this.adCampaign=new int[_len];
			}
			int[] values=this.adCampaign;
			for(int _i=0;_i<_len;++_i)
			{
				int _v1;
				_v1=stream.readInt();
				values[_i]=_v1;
			}
		}
		else
		{
			this.adCampaign=null;
		}

		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			if(this.flavor==null || this.flavor.Length!=_len)
			{
				this.flavor=new int[_len];
			}
			int[] values=this.flavor;
			for(int _i=0;_i<_len;++_i)
			{
				int _v2;
				_v2=stream.readInt();
				values[_i]=_v2;
			}
		}
		else
		{
			this.flavor=null;
		}

		chargeThreshold=stream.readLong();

		level=stream.readInt();

		describe=stream.readUTF();

		isCharged=stream.readBoolean();

		accountDate=stream.readInt();

		stream.endReadObj(pos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeInt(id);

		// Mirrors the read. A non-null array writes true, its length and its elements, and an
		// empty one writes true and length 0. Null writes only false.
		if(this.adCampaign!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.adCampaign;
			stream.writeLen(values.Length);
			for(int _i_=0,_len_=values.Length;_i_<_len_;++_i_)
			{
				int _v1=values[_i_];
				stream.writeInt(_v1);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(this.flavor!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.flavor;
			stream.writeLen(values.Length);
			for(int _i_=0,_len_=values.Length;_i_<_len_;++_i_)
			{
				int _v2=values[_i_];
				stream.writeInt(_v2);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(chargeThreshold);

		stream.writeInt(level);

		stream.writeUTF(describe);

		stream.writeBoolean(isCharged);

		stream.writeInt(accountDate);

		stream.endWriteObj(pos);
	}

	/// <summary>
	/// Decodes the same sequence as toReadBytesFull but without the object bracket, so it pairs
	/// only with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();

		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			if(this.adCampaign==null || this.adCampaign.Length!=_len)
			{
				this.adCampaign=new int[_len];
			}
			int[] values=this.adCampaign;
			for(int _i=0;_i<_len;++_i)
			{
				int _v1;
				_v1=stream.readInt();
				values[_i]=_v1;
			}
		}
		else
		{
			this.adCampaign=null;
		}

		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			if(this.flavor==null || this.flavor.Length!=_len)
			{
				this.flavor=new int[_len];
			}
			int[] values=this.flavor;
			for(int _i=0;_i<_len;++_i)
			{
				int _v2;
				_v2=stream.readInt();
				values[_i]=_v2;
			}
		}
		else
		{
			this.flavor=null;
		}

		chargeThreshold=stream.readLong();

		level=stream.readInt();

		describe=stream.readUTF();

		isCharged=stream.readBoolean();

		accountDate=stream.readInt();
	}

	/// <summary>
	/// Writes the toWriteBytesFull sequence without startWriteObj/endWriteObj.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);

		if(this.adCampaign!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.adCampaign;
			stream.writeLen(values.Length);
			for(int _i_=0,_len_=values.Length;_i_<_len_;++_i_)
			{
				int _v1=values[_i_];
				stream.writeInt(_v1);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(this.flavor!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.flavor;
			stream.writeLen(values.Length);
			for(int _i_=0,_len_=values.Length;_i_<_len_;++_i_)
			{
				int _v2=values[_i_];
				stream.writeInt(_v2);
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(chargeThreshold);

		stream.writeInt(level);

		stream.writeUTF(describe);

		stream.writeBoolean(isCharged);

		stream.writeInt(accountDate);
	}

	/// <summary>
	/// Shallow copy. Afterwards both objects hold the very same adCampaign and flavor arrays, so an
	/// element change or in-place read on either one shows in the other. A source of another type
	/// is ignored and this object is left unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AdCompositeData))
		return;
		
		AdCompositeData mData=(AdCompositeData)data;
		
		id=mData.id;
		adCampaign=mData.adCampaign;
		flavor=mData.flavor;
		chargeThreshold=mData.chargeThreshold;
		level=mData.level;
		describe=mData.describe;
		isCharged=mData.isCharged;
		accountDate=mData.accountDate;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is AdCompositeData))
		return;

		AdCompositeData mData=(AdCompositeData)data;

		id=mData.id;
		// Unlike toShadowCopy, this copies elements into this object's own array, reusing it when
		// the lengths already match. A null source array makes this one null. The string describe
		// is immutable, so sharing its reference is harmless.
		if(mData.adCampaign!=null)
		{
			int _len=mData.adCampaign.Length;
			if(this.adCampaign==null || this.adCampaign.Length!=_len)
			{
				this.adCampaign=new int[_len];
			}
			BytesControl.arrayCopy(mData.adCampaign,this.adCampaign,_len);
		}
		else
		{
			adCampaign=null;
		}


		if(mData.flavor!=null)
		{
			int _len=mData.flavor.Length;
			if(this.flavor==null || this.flavor.Length!=_len)
			{
				this.flavor=new int[_len];
			}
			BytesControl.arrayCopy(mData.flavor,this.flavor,_len);
		}
		else
		{
			flavor=null;
		}

		chargeThreshold=mData.chargeThreshold;
		level=mData.level;
		describe=mData.describe;
		isCharged=mData.isCharged;
		accountDate=mData.accountDate;
	}

	/// <summary>
	/// The argument must be an AdCompositeData. This direct cast throws InvalidCastException for
	/// any other BaseData, unlike the type checks in the copy methods. The first differing field
	/// returns false.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AdCompositeData mData=(AdCompositeData)data;

		if(id!=mData.id)
			return false;

		// Two arrays are equal only if both are null, or if both have the same length and equal
		// elements. Null against an empty array counts as different. Scanning from the last index
		// down does not affect the result.
		if(mData.adCampaign!=null)
		{
			if(this.adCampaign==null)
				return false;
			if(this.adCampaign.Length!=mData.adCampaign.Length)
				return false;
			int[] values=adCampaign;
			int[] values2=mData.adCampaign;

			for(int _i=values.Length-1;_i>=0;--_i)
			{
				int _value1=values[_i];
				int _value2=values2[_i];

				if(_value1!=_value2)
					return false;
			}
		}
		else if(adCampaign!=null)
			return false;


		if(mData.flavor!=null)
		{
			if(this.flavor==null)
				return false;
			if(this.flavor.Length!=mData.flavor.Length)
				return false;
			int[] values=flavor;
			int[] values2=mData.flavor;

			for(int _i=values.Length-1;_i>=0;--_i)
			{
				int _value1=values[_i];
				int _value2=values2[_i];

				if(_value1!=_value2)
					return false;
			}
		}
		else if(flavor!=null)
			return false;


		if(chargeThreshold!=mData.chargeThreshold)
			return false;

		if(level!=mData.level)
			return false;

		// String != compares contents, so separate instances holding the same text are equal.
		if(describe!=mData.describe)
			return false;

		if(isCharged!=mData.isCharged)
			return false;

		if(accountDate!=mData.accountDate)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("adCampaign");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		if(this.adCampaign!=null)
		{
			int[] values=this.adCampaign;
			int _len=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				int _v=values[_i];
				writer.writeTabs();
				writer.sb.Append(_i);
				writer.sb.Append(':');
				writer.sb.Append(_v);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("flavor");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		if(this.flavor!=null)
		{
			int[] values=this.flavor;
			int _len=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				int _v=values[_i];
				writer.writeTabs();
				writer.sb.Append(_i);
				writer.sb.Append(':');
				writer.sb.Append(_v);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("chargeThreshold");
		writer.sb.Append(':');
		writer.sb.Append(chargeThreshold);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("describe");
		writer.sb.Append(':');
		writer.sb.Append(describe);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isCharged");
		writer.sb.Append(':');
		writer.sb.Append(isCharged);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("accountDate");
		writer.sb.Append(':');
		writer.sb.Append(accountDate);
		writer.writeEnter();
	}

	/// <summary>
	/// Left empty, so nothing beyond the constructor defaults is set.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// Resets every field, and the pool argument is not used. Arrays are dropped to null rather
	/// than cleared, so the next read that carries an array allocates a new one.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		adCampaign=null;
		flavor=null;
		chargeThreshold=0L;
		level=0;
		describe="";
		isCharged=false;
		accountDate=0;
	}
}
