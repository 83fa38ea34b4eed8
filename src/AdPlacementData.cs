/*
 * Holds one ad placement record: a single int array, compositeType, plus scalar fields of types
 * long, int, bool, string and float. It implements the BaseData hooks that serialize, copy,
 * compare, print and reset them. All four stream methods encode id, then compositeType as a
 * presence flag, a length and its ints, then the scalars in declaration order. The Full pair also
 * wraps the fields with startReadObj/startWriteObj and the matching end call. Reads rely only on
 * position, so adding, removing or retyping a field must be mirrored in the read and write methods
 * of both pairs and in every other hook.
 */
using System;
using ShineEngine;

/// <summary>
/// 广告位(auto gen by tools)
/// </summary>
public class AdPlacementData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6204;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 复合类型根据下面这个值决定显示不显示
	/// </summary>
	public int[] compositeType;

	/// <summary>
	/// 每日时长(暂时不用)
	/// </summary>
	public long dailyPlayTime;

	/// <summary>
	/// 冷却时长 
	/// </summary>
	public long coolTime;

	/// <summary>
	/// 激活等级
	/// </summary>
	public int activeLv;

	/// <summary>
	/// 是否打开
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// 广告类型0 none 1 max激励视频
	/// </summary>
	public int adType;

	/// <summary>
	/// 特定类型id（公式,年月日设置的几率，阿拉丁激励视频类型表的id）
	/// </summary>
	public int rewardId;

	/// <summary>
	/// 是否到达今日奖励最大值
	/// </summary>
	public bool isPlayMaxReward;

	/// <summary>
	/// 每日领取次数上限
	/// </summary>
	public int playMaxReward;

	/// <summary>
	/// 对应广告商ID
	/// </summary>
	public string placementId;

	/// <summary>
	/// 描述
	/// </summary>
	public string desc;

	/// <summary>
	/// 订阅月卡充值类型天数(只有这个月的充值满足之后开启广告否则开启下个月广告) (s)
	/// </summary>
	public long chargeThreshold;

	/// <summary>
	/// 账号开始天数(玩家创建时间+n天截至时间)
	/// </summary>
	public int aeoAcntDay;

	/// <summary>
	/// 广告倍数
	/// </summary>
	public int multiple;

	/// <summary>
	/// firebase ios环境id
	/// </summary>
	public string ftAdsIosId;

	/// <summary>
	/// firebase android环境id
	/// </summary>
	public string ftAdsAndroidId;

	/// <summary>
	/// 广告ecpm 系数调整个数值 1.5，1.9倍
	/// </summary>
	public float adEcpm;

	/// <summary>
	/// 额外奖励系数
	/// </summary>
	public float rewardFactor;

	/// <summary>
	/// (订阅) 按钮目前用于广告结算前按钮，文案
	/// </summary>
	public string specialdesc;

	/// <summary>
	/// 使用中ABTEST类型:0.不属于AB test 1.订阅去广告 2.积分墙
	/// </summary>
	public int abTestType;

	/// <summary>
	/// 热修复动态变化：1.动态读取公共广告配置,在data中修改(public)，2.动态读取点位广告设置在data中修改(sdk + DataLoad && sdk + DataLoad2 第二优先级) 特殊显示默认0 其余编號请新增
	/// </summary>
	public int placementType;

	/// <summary>
	/// 刷新缓冲总时间：单位s
	/// </summary>
	public int buffTime;

	/// <summary>
	/// 刷新缓冲携带的折扣：float * 1000再取整
	/// </summary>
	public int buffDiscount;

	/// <summary>
	/// 广告内部掉率 --控制广告是否播放完全部缓冲 0 全随机 1 现概率服务器加入调节池
	/// </summary>
	public int campaignType;

	/// <summary>
	/// 是否开启IDFA广告
	/// </summary>
	public bool isIdfaOpen;


	/// <summary>
	/// Only _dataID is set. The strings stay null and the numbers 0 until a read or copy, whereas
	/// toRelease leaves the strings as "".
	/// </summary>
	public AdPlacementData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "AdPlacementData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// This pos must be passed back unchanged to endReadObj after the last field.
		int pos=stream.startReadObj();

		id=stream.readInt();

		// A false flag means a null compositeType and no length follows. True then length 0 yields
		// an empty array, which stays distinct from null.
		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			// A matching-length array is refilled in place, for example old length 4 and incoming
			// 4. A different length allocates a new array. Objects that share this array through
			// toShadowCopy see the overwrite.
			if(this.compositeType==null || this.compositeType.Length!=_len)
			{
				this.compositeType=new int[_len];
			}
			int[] values=this.compositeType;
			for(int _i=0;_i<_len;++_i)
			{
				int _v1;
				_v1=stream.readInt();
				values[_i]=_v1;
			}
		}
		else
		{
			this.compositeType=null;
		}

		// Each scalar must be read with the same width it was written with. dailyPlayTime,
		// coolTime and chargeThreshold are longs, and adEcpm and rewardFactor are floats.
		dailyPlayTime=stream.readLong();

		coolTime=stream.readLong();

		activeLv=stream.readInt();

		isOpen=stream.readBoolean();

		adType=stream.readInt();

		rewardId=stream.readInt();

		isPlayMaxReward=stream.readBoolean();

		playMaxReward=stream.readInt();

		placementId=stream.readUTF();

		desc=stream.readUTF();

		chargeThreshold=stream.readLong();

		aeoAcntDay=stream.readInt();

		multiple=stream.readInt();

		ftAdsIosId=stream.readUTF();

		ftAdsAndroidId=stream.readUTF();

		// The two floats sit between the two platform id strings and specialdesc. This position
		// must match writeFloat in toWriteBytesFull.
		adEcpm=stream.readFloat();

		rewardFactor=stream.readFloat();

		specialdesc=stream.readUTF();

		abTestType=stream.readInt();

		placementType=stream.readInt();

		buffTime=stream.readInt();

		buffDiscount=stream.readInt();

		campaignType=stream.readInt();

		// isIdfaOpen is the last field, so any new field goes after it in every stream method to
		// keep the order aligned.
		isIdfaOpen=stream.readBoolean();

		stream.endReadObj(pos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeInt(id);

		// A non-null compositeType writes true, its length and its ints, and null writes only
		// false.
		if(this.compositeType!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.compositeType;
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

		// The scalars are written in the same sequence that toReadBytesFull reads them.
		stream.writeLong(dailyPlayTime);

		stream.writeLong(coolTime);

		stream.writeInt(activeLv);

		stream.writeBoolean(isOpen);

		stream.writeInt(adType);

		stream.writeInt(rewardId);

		stream.writeBoolean(isPlayMaxReward);

		stream.writeInt(playMaxReward);

		stream.writeUTF(placementId);

		stream.writeUTF(desc);

		stream.writeLong(chargeThreshold);

		stream.writeInt(aeoAcntDay);

		stream.writeInt(multiple);

		stream.writeUTF(ftAdsIosId);

		stream.writeUTF(ftAdsAndroidId);

		stream.writeFloat(adEcpm);

		stream.writeFloat(rewardFactor);

		stream.writeUTF(specialdesc);

		stream.writeInt(abTestType);

		stream.writeInt(placementType);

		stream.writeInt(buffTime);

		stream.writeInt(buffDiscount);

		stream.writeInt(campaignType);

		stream.writeBoolean(isIdfaOpen);

		stream.endWriteObj(pos);
	}

	/// <summary>
	/// Decodes the same sequence as toReadBytesFull without the object bracket. It pairs only with
	/// toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		id=stream.readInt();

		if(stream.readBoolean())
		{
			int _len=stream.readLen();
			if(this.compositeType==null || this.compositeType.Length!=_len)
			{
				this.compositeType=new int[_len];
			}
			int[] values=this.compositeType;
			for(int _i=0;_i<_len;++_i)
			{
				int _v1;
				_v1=stream.readInt();
				values[_i]=_v1;
			}
		}
		else
		{
			this.compositeType=null;
		}

		dailyPlayTime=stream.readLong();

		coolTime=stream.readLong();

		activeLv=stream.readInt();

		isOpen=stream.readBoolean();

		adType=stream.readInt();

		rewardId=stream.readInt();

		isPlayMaxReward=stream.readBoolean();

		playMaxReward=stream.readInt();

		placementId=stream.readUTF();

		desc=stream.readUTF();

		chargeThreshold=stream.readLong();

		aeoAcntDay=stream.readInt();

		multiple=stream.readInt();

		ftAdsIosId=stream.readUTF();

		ftAdsAndroidId=stream.readUTF();

		adEcpm=stream.readFloat();

		rewardFactor=stream.readFloat();

		specialdesc=stream.readUTF();

		abTestType=stream.readInt();

		placementType=stream.readInt();

		buffTime=stream.readInt();

		buffDiscount=stream.readInt();

		campaignType=stream.readInt();

		isIdfaOpen=stream.readBoolean();
	}

	/// <summary>
	/// Writes the Full sequence without startWriteObj/endWriteObj.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);

		if(this.compositeType!=null)
		{
			stream.writeBoolean(true);
			int[] values=this.compositeType;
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

		stream.writeLong(dailyPlayTime);

		stream.writeLong(coolTime);

		stream.writeInt(activeLv);

		stream.writeBoolean(isOpen);

		stream.writeInt(adType);

		stream.writeInt(rewardId);

		stream.writeBoolean(isPlayMaxReward);

		stream.writeInt(playMaxReward);

		stream.writeUTF(placementId);

		stream.writeUTF(desc);

		stream.writeLong(chargeThreshold);

		stream.writeInt(aeoAcntDay);

		stream.writeInt(multiple);

		stream.writeUTF(ftAdsIosId);

		stream.writeUTF(ftAdsAndroidId);

		stream.writeFloat(adEcpm);

		stream.writeFloat(rewardFactor);

		stream.writeUTF(specialdesc);

		stream.writeInt(abTestType);

		stream.writeInt(placementType);

		stream.writeInt(buffTime);

		stream.writeInt(buffDiscount);

		stream.writeInt(campaignType);

		stream.writeBoolean(isIdfaOpen);
	}

	/// <summary>
	/// Shallow copy. The source's compositeType array instance becomes this object's too, so later
	/// element changes show in both. A source of another type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AdPlacementData))
		return;
		
		AdPlacementData mData=(AdPlacementData)data;
		
		id=mData.id;
		compositeType=mData.compositeType;
		dailyPlayTime=mData.dailyPlayTime;
		coolTime=mData.coolTime;
		activeLv=mData.activeLv;
		isOpen=mData.isOpen;
		adType=mData.adType;
		rewardId=mData.rewardId;
		isPlayMaxReward=mData.isPlayMaxReward;
		playMaxReward=mData.playMaxReward;
		placementId=mData.placementId;
		desc=mData.desc;
		chargeThreshold=mData.chargeThreshold;
		aeoAcntDay=mData.aeoAcntDay;
		multiple=mData.multiple;
		ftAdsIosId=mData.ftAdsIosId;
		ftAdsAndroidId=mData.ftAdsAndroidId;
		adEcpm=mData.adEcpm;
		rewardFactor=mData.rewardFactor;
		specialdesc=mData.specialdesc;
		abTestType=mData.abTestType;
		placementType=mData.placementType;
		buffTime=mData.buffTime;
		buffDiscount=mData.buffDiscount;
		campaignType=mData.campaignType;
		isIdfaOpen=mData.isIdfaOpen;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is AdPlacementData))
		return;

		AdPlacementData mData=(AdPlacementData)data;

		id=mData.id;
		// Copies the elements into this object's own compositeType, reusing it when the lengths
		// agree. A source of [1,2,3] over an existing length-3 array overwrites it in place, and
		// null makes this one null.
		if(mData.compositeType!=null)
		{
			int _len=mData.compositeType.Length;
			if(this.compositeType==null || this.compositeType.Length!=_len)
			{
				this.compositeType=new int[_len];
			}
			BytesControl.arrayCopy(mData.compositeType,this.compositeType,_len);
		}
		else
		{
			compositeType=null;
		}

		// Every remaining field is a value type or an immutable string, so plain assignment fully
		// copies it.
		dailyPlayTime=mData.dailyPlayTime;
		coolTime=mData.coolTime;
		activeLv=mData.activeLv;
		isOpen=mData.isOpen;
		adType=mData.adType;
		rewardId=mData.rewardId;
		isPlayMaxReward=mData.isPlayMaxReward;
		playMaxReward=mData.playMaxReward;
		placementId=mData.placementId;
		desc=mData.desc;
		chargeThreshold=mData.chargeThreshold;
		aeoAcntDay=mData.aeoAcntDay;
		multiple=mData.multiple;
		ftAdsIosId=mData.ftAdsIosId;
		ftAdsAndroidId=mData.ftAdsAndroidId;
		adEcpm=mData.adEcpm;
		rewardFactor=mData.rewardFactor;
		specialdesc=mData.specialdesc;
		abTestType=mData.abTestType;
		placementType=mData.placementType;
		buffTime=mData.buffTime;
		buffDiscount=mData.buffDiscount;
		campaignType=mData.campaignType;
		isIdfaOpen=mData.isIdfaOpen;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The argument must be an AdPlacementData. This cast throws InvalidCastException for any
		// other BaseData type.
		AdPlacementData mData=(AdPlacementData)data;

		if(id!=mData.id)
			return false;

		// The arrays are equal only if both are null, or if both have the same length and matching
		// elements. Null against an empty array is unequal.
		if(mData.compositeType!=null)
		{
			if(this.compositeType==null)
				return false;
			if(this.compositeType.Length!=mData.compositeType.Length)
				return false;
			int[] values=compositeType;
			int[] values2=mData.compositeType;

			for(int _i=values.Length-1;_i>=0;--_i)
			{
				int _value1=values[_i];
				int _value2=values2[_i];

				if(_value1!=_value2)
					return false;
			}
		}
		else if(compositeType!=null)
			return false;


		if(dailyPlayTime!=mData.dailyPlayTime)
			return false;

		if(coolTime!=mData.coolTime)
			return false;

		if(activeLv!=mData.activeLv)
			return false;

		if(isOpen!=mData.isOpen)
			return false;

		if(adType!=mData.adType)
			return false;

		if(rewardId!=mData.rewardId)
			return false;

		if(isPlayMaxReward!=mData.isPlayMaxReward)
			return false;

		if(playMaxReward!=mData.playMaxReward)
			return false;

		// String comparison is by content, not by instance.
		if(placementId!=mData.placementId)
			return false;

		if(desc!=mData.desc)
			return false;

		if(chargeThreshold!=mData.chargeThreshold)
			return false;

		if(aeoAcntDay!=mData.aeoAcntDay)
			return false;

		if(multiple!=mData.multiple)
			return false;

		if(ftAdsIosId!=mData.ftAdsIosId)
			return false;

		if(ftAdsAndroidId!=mData.ftAdsAndroidId)
			return false;

		// Floats are compared exactly, so 1.5f and 1.5000001f differ. A NaN never equals anything,
		// including itself, so an object holding NaN in adEcpm or rewardFactor compares unequal to
		// its own copy.
		if(adEcpm!=mData.adEcpm)
			return false;

		if(rewardFactor!=mData.rewardFactor)
			return false;

		if(specialdesc!=mData.specialdesc)
			return false;

		if(abTestType!=mData.abTestType)
			return false;

		if(placementType!=mData.placementType)
			return false;

		if(buffTime!=mData.buffTime)
			return false;

		if(buffDiscount!=mData.buffDiscount)
			return false;

		if(campaignType!=mData.campaignType)
			return false;

		if(isIdfaOpen!=mData.isIdfaOpen)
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
		writer.sb.Append("compositeType");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		if(this.compositeType!=null)
		{
			int[] values=this.compositeType;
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
		writer.sb.Append("dailyPlayTime");
		writer.sb.Append(':');
		writer.sb.Append(dailyPlayTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("coolTime");
		writer.sb.Append(':');
		writer.sb.Append(coolTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("activeLv");
		writer.sb.Append(':');
		writer.sb.Append(activeLv);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		// StringBuilder prints bools as True or False.
		writer.sb.Append(isOpen);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("adType");
		writer.sb.Append(':');
		writer.sb.Append(adType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isPlayMaxReward");
		writer.sb.Append(':');
		writer.sb.Append(isPlayMaxReward);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("playMaxReward");
		writer.sb.Append(':');
		writer.sb.Append(playMaxReward);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("placementId");
		writer.sb.Append(':');
		writer.sb.Append(placementId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("desc");
		writer.sb.Append(':');
		writer.sb.Append(desc);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("chargeThreshold");
		writer.sb.Append(':');
		writer.sb.Append(chargeThreshold);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("aeoAcntDay");
		writer.sb.Append(':');
		writer.sb.Append(aeoAcntDay);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("multiple");
		writer.sb.Append(':');
		writer.sb.Append(multiple);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("ftAdsIosId");
		writer.sb.Append(':');
		writer.sb.Append(ftAdsIosId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("ftAdsAndroidId");
		writer.sb.Append(':');
		writer.sb.Append(ftAdsAndroidId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("adEcpm");
		writer.sb.Append(':');
		// StringBuilder.Append(float) formats with the current culture, so 1.5 may appear as 1,5
		// under a culture that uses a comma decimal separator.
		writer.sb.Append(adEcpm);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rewardFactor");
		writer.sb.Append(':');
		writer.sb.Append(rewardFactor);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("specialdesc");
		writer.sb.Append(':');
		writer.sb.Append(specialdesc);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("abTestType");
		writer.sb.Append(':');
		writer.sb.Append(abTestType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("placementType");
		writer.sb.Append(':');
		writer.sb.Append(placementType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("buffTime");
		writer.sb.Append(':');
		writer.sb.Append(buffTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("buffDiscount");
		writer.sb.Append(':');
		writer.sb.Append(buffDiscount);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("campaignType");
		writer.sb.Append(':');
		writer.sb.Append(campaignType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isIdfaOpen");
		writer.sb.Append(':');
		writer.sb.Append(isIdfaOpen);
		writer.writeEnter();
	}

	/// <summary>
	/// Left empty, so no default is applied beyond what the constructor leaves.
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// Restores defaults, and the pool argument is unused. compositeType is dropped to null, so the
	/// next read carrying an array allocates a new one.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		id=0;
		compositeType=null;
		dailyPlayTime=0L;
		coolTime=0L;
		activeLv=0;
		isOpen=false;
		adType=0;
		rewardId=0;
		isPlayMaxReward=false;
		playMaxReward=0;
		// The strings reset to "" rather than null, so a released object differs from a fresh one
		// in toDataEquals.
		placementId="";
		desc="";
		chargeThreshold=0L;
		aeoAcntDay=0;
		multiple=0;
		ftAdsIosId="";
		ftAdsAndroidId="";
		adEcpm=0f;
		rewardFactor=0f;
		specialdesc="";
		abTestType=0;
		placementType=0;
		buffTime=0;
		buffDiscount=0;
		campaignType=0;
		isIdfaOpen=false;
	}
}
