using System;
using ShineEngine;

/// <summary>
/// excavateRewardMain表配置
/// </summary>
public class GExcavateRewardMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// add phy enter level
	/// </summary>
	public bool addPhyEnterLevel;

	/// <summary>
	/// cell count
	/// </summary>
	public int cellCount;

	/// <summary>
	/// cell path
	/// </summary>
	public string cellPath;

	/// <summary>
	/// energy cost
	/// </summary>
	public int[] energyCost;

	/// <summary>
	/// energy currency
	/// </summary>
	public int energyCurrency;

	/// <summary>
	/// final reward close icon
	/// </summary>
	public string finalRewardCloseIcon;

	/// <summary>
	/// final reward finish spine animation
	/// </summary>
	public string finalRewardFinishSpineAnimation;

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
	/// nor reward finish spine animation
	/// </summary>
	public string norRewardFinishSpineAnimation;

	/// <summary>
	/// nor reward small spine
	/// </summary>
	public string norRewardSmallSpine;

	/// <summary>
	/// nor reward small spine animation
	/// </summary>
	public string norRewardSmallSpineAnimation;

	/// <summary>
	/// reward close icon
	/// </summary>
	public string rewardCloseIcon;

	/// <summary>
	/// reward open icon
	/// </summary>
	public string rewardOpenIcon;

	/// <summary>
	/// usd item id
	/// </summary>
	public int usdItemId;

	/// <summary>
	/// usd to ratio
	/// </summary>
	public int[][] usdToRatio;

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
	private static IntObjectMap<GExcavateRewardMainConfig> _dic=new IntObjectMap<GExcavateRewardMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExcavateRewardMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GExcavateRewardMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GExcavateRewardMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExcavateRewardMain");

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
	public static IntObjectMap<GExcavateRewardMainConfig> getGDic()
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

		id=stream.readInt();

		addPhyEnterLevel=stream.readBoolean();

		cellCount=stream.readInt();

		cellPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(energyCost==null || energyCost.Length!=len1)
				energyCost=new int[len1];
			int[] arr1=energyCost;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		energyCurrency=stream.readInt();

		finalRewardCloseIcon=stream.readUTF();

		finalRewardFinishSpineAnimation=stream.readUTF();

		finalRewardOpenIcon=stream.readUTF();

		finalRewardSmallSpine=stream.readUTF();

		finalRewardSmallSpineAnimation=stream.readUTF();

		norRewardFinishSpineAnimation=stream.readUTF();

		norRewardSmallSpine=stream.readUTF();

		norRewardSmallSpineAnimation=stream.readUTF();

		rewardCloseIcon=stream.readUTF();

		rewardOpenIcon=stream.readUTF();

		usdItemId=stream.readInt();

		{
			int len1=stream.readLen();
			if(usdToRatio==null || usdToRatio.Length!=len1)
				usdToRatio=new int[len1][];
			int[][] arr1=usdToRatio;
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

		stream.writeInt(id);

		stream.writeBoolean(addPhyEnterLevel);

		stream.writeInt(cellCount);

		stream.writeUTF(cellPath);

		if(energyCost!=null)
		{
			int[] arr1=energyCost;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("energyCost");
		}

		stream.writeInt(energyCurrency);

		stream.writeUTF(finalRewardCloseIcon);

		stream.writeUTF(finalRewardFinishSpineAnimation);

		stream.writeUTF(finalRewardOpenIcon);

		stream.writeUTF(finalRewardSmallSpine);

		stream.writeUTF(finalRewardSmallSpineAnimation);

		stream.writeUTF(norRewardFinishSpineAnimation);

		stream.writeUTF(norRewardSmallSpine);

		stream.writeUTF(norRewardSmallSpineAnimation);

		stream.writeUTF(rewardCloseIcon);

		stream.writeUTF(rewardOpenIcon);

		stream.writeInt(usdItemId);

		if(usdToRatio!=null)
		{
			int[][] arr1=usdToRatio;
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
					nullObjError("usdToRatio");
				}
			}
		}
		else
		{
			nullObjError("usdToRatio");
		}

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
