using System;
using ShineEngine;

/// <summary>
/// fruitSlotsInfo表配置
/// </summary>
public class GFruitSlotsInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// accumulate1 num
	/// </summary>
	public int[] accumulate1Num;

	/// <summary>
	/// accumulate1 reward id
	/// </summary>
	public int[] accumulate1RewardID;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// hard reward slot
	/// </summary>
	public int hardRewardSlot;

	/// <summary>
	/// multiple cost
	/// </summary>
	public int multipleCost;

	/// <summary>
	/// multiple shop currency type
	/// </summary>
	public int multipleShopCurrencyType;

	/// <summary>
	/// multiple slot icon
	/// </summary>
	public string multipleSlotIcon;

	/// <summary>
	/// multiple times
	/// </summary>
	public int multipleTimes;

	/// <summary>
	/// normal reward slot
	/// </summary>
	public int normalRewardSlot;

	/// <summary>
	/// one cost
	/// </summary>
	public int oneCost;

	/// <summary>
	/// open multiple
	/// </summary>
	public bool openMultiple;

	/// <summary>
	/// shop currency type
	/// </summary>
	public int shopCurrencyType;

	/// <summary>
	/// slot icon
	/// </summary>
	public string slotIcon;

	/// <summary>
	/// super hard reward slot
	/// </summary>
	public int superHardRewardSlot;

	/// <summary>
	/// wardrobe item ids
	/// </summary>
	public int[] wardrobeItemIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFruitSlotsInfoConfig> _dic=new IntObjectMap<GFruitSlotsInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFruitSlotsInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFruitSlotsInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFruitSlotsInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFruitSlotsInfo");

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

		{
			int len1=stream.readLen();
			if(accumulate1Num==null || accumulate1Num.Length!=len1)
				accumulate1Num=new int[len1];
			int[] arr1=accumulate1Num;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(accumulate1RewardID==null || accumulate1RewardID.Length!=len1)
				accumulate1RewardID=new int[len1];
			int[] arr1=accumulate1RewardID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		functionID=stream.readInt();

		hardRewardSlot=stream.readInt();

		multipleCost=stream.readInt();

		multipleShopCurrencyType=stream.readInt();

		multipleSlotIcon=stream.readUTF();

		multipleTimes=stream.readInt();

		normalRewardSlot=stream.readInt();

		oneCost=stream.readInt();

		openMultiple=stream.readBoolean();

		shopCurrencyType=stream.readInt();

		slotIcon=stream.readUTF();

		superHardRewardSlot=stream.readInt();

		{
			int len1=stream.readLen();
			if(wardrobeItemIds==null || wardrobeItemIds.Length!=len1)
				wardrobeItemIds=new int[len1];
			int[] arr1=wardrobeItemIds;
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

		stream.writeInt(id);

		if(accumulate1Num!=null)
		{
			int[] arr1=accumulate1Num;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("accumulate1Num");
		}

		if(accumulate1RewardID!=null)
		{
			int[] arr1=accumulate1RewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("accumulate1RewardID");
		}

		stream.writeInt(functionID);

		stream.writeInt(hardRewardSlot);

		stream.writeInt(multipleCost);

		stream.writeInt(multipleShopCurrencyType);

		stream.writeUTF(multipleSlotIcon);

		stream.writeInt(multipleTimes);

		stream.writeInt(normalRewardSlot);

		stream.writeInt(oneCost);

		stream.writeBoolean(openMultiple);

		stream.writeInt(shopCurrencyType);

		stream.writeUTF(slotIcon);

		stream.writeInt(superHardRewardSlot);

		if(wardrobeItemIds!=null)
		{
			int[] arr1=wardrobeItemIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wardrobeItemIds");
		}

		stream.endWriteObj(_off);
	}
}
