using System;
using ShineEngine;

/// <summary>
/// dreamFloristMain表配置
/// </summary>
public class GDreamFloristMainConfig:BaseConfig
{
	/// <summary>
	/// actvity open dialog
	/// </summary>
	public int actvityOpenDialog;

	/// <summary>
	/// final reward close icon
	/// </summary>
	public string finalRewardCloseIcon;

	/// <summary>
	/// final reward open icon
	/// </summary>
	public string finalRewardOpenIcon;

	/// <summary>
	/// final reward small spine
	/// </summary>
	public string finalRewardSmallSpine;

	/// <summary>
	/// final reward small spine animation
	/// </summary>
	public string finalRewardSmallSpineAnimation;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is bp
	/// </summary>
	public bool isBp;

	/// <summary>
	/// no order player icon
	/// </summary>
	public string noOrderPlayerIcon;

	/// <summary>
	/// order max num
	/// </summary>
	public int orderMaxNum;

	/// <summary>
	/// order scoure item
	/// </summary>
	public int orderScoureItem;

	/// <summary>
	/// refresh order consumables
	/// </summary>
	public DIntData refreshOrderConsumables;

	/// <summary>
	/// reward close icon
	/// </summary>
	public string rewardCloseIcon;

	/// <summary>
	/// reward open icon
	/// </summary>
	public string rewardOpenIcon;

	/// <summary>
	/// sack
	/// </summary>
	public DIntData[] sack;

	/// <summary>
	/// water drop expedite time
	/// </summary>
	public int waterDropExpediteTime;

	/// <summary>
	/// water drop item id
	/// </summary>
	public int waterDropItemId;

	/// <summary>
	/// water drop recover max
	/// </summary>
	public int waterDropRecoverMax;

	/// <summary>
	/// water drop recover time
	/// </summary>
	public int waterDropRecoverTime;

	/// <summary>
	/// score section rewards
	/// </summary>
	public int[][] scoreSectionRewards;

	/// <summary>
	/// 分数段工具(功能id->分数->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDreamFloristMainConfig> _dic=new IntObjectMap<GDreamFloristMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDreamFloristMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDreamFloristMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDreamFloristMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDreamFloristMain");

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
	public static IntObjectMap<GDreamFloristMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		ScoreSectionTool tool=new ScoreSectionTool();

		_dic.forEachValue(v=>
		{
			tool.InitOneConfig(v.id,v.scoreSectionRewards);
		});

		tool.MakeSectionTool();
		scoreSectionTool=tool;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		actvityOpenDialog=stream.readInt();

		finalRewardCloseIcon=stream.readUTF();

		finalRewardOpenIcon=stream.readUTF();

		finalRewardSmallSpine=stream.readUTF();

		finalRewardSmallSpineAnimation=stream.readUTF();

		id=stream.readInt();

		isBp=stream.readBoolean();

		noOrderPlayerIcon=stream.readUTF();

		orderMaxNum=stream.readInt();

		orderScoureItem=stream.readInt();

		refreshOrderConsumables=new DIntData();
		refreshOrderConsumables.readBytesFull(stream);

		rewardCloseIcon=stream.readUTF();

		rewardOpenIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(sack==null || sack.Length!=len1)
				sack=new DIntData[len1];
			DIntData[] arr1=sack;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		waterDropExpediteTime=stream.readInt();

		waterDropItemId=stream.readInt();

		waterDropRecoverMax=stream.readInt();

		waterDropRecoverTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(scoreSectionRewards==null || scoreSectionRewards.Length!=len1)
				scoreSectionRewards=new int[len1][];
			int[][] arr1=scoreSectionRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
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

		stream.writeInt(actvityOpenDialog);

		stream.writeUTF(finalRewardCloseIcon);

		stream.writeUTF(finalRewardOpenIcon);

		stream.writeUTF(finalRewardSmallSpine);

		stream.writeUTF(finalRewardSmallSpineAnimation);

		stream.writeInt(id);

		stream.writeBoolean(isBp);

		stream.writeUTF(noOrderPlayerIcon);

		stream.writeInt(orderMaxNum);

		stream.writeInt(orderScoureItem);

		if(refreshOrderConsumables!=null)
		{
			refreshOrderConsumables.writeBytesFull(stream);
		}
		else
		{
			nullObjError("refreshOrderConsumables");
		}

		stream.writeUTF(rewardCloseIcon);

		stream.writeUTF(rewardOpenIcon);

		if(sack!=null)
		{
			DIntData[] arr1=sack;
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
					nullObjError("sack");
				}
			}
		}
		else
		{
			nullObjError("sack");
		}

		stream.writeInt(waterDropExpediteTime);

		stream.writeInt(waterDropItemId);

		stream.writeInt(waterDropRecoverMax);

		stream.writeInt(waterDropRecoverTime);

		if(scoreSectionRewards!=null)
		{
			int[][] arr1=scoreSectionRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("scoreSectionRewards");
				}
			}
		}
		else
		{
			nullObjError("scoreSectionRewards");
		}

		stream.endWriteObj(_off);
	}
}
