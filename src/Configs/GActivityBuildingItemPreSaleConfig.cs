using System;
using ShineEngine;

/// <summary>
/// activityBuildingItemPreSale表配置
/// </summary>
public class GActivityBuildingItemPreSaleConfig:BaseConfig
{
	/// <summary>
	/// bg path
	/// </summary>
	public string bgPath;

	/// <summary>
	/// building group skin id
	/// </summary>
	public int buildingGroupSkinId;

	/// <summary>
	/// buy score rate
	/// </summary>
	public int buyScoreRate;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is return encore
	/// </summary>
	public bool isReturnEncore;

	/// <summary>
	/// pass reward id
	/// </summary>
	public int passRewardID;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// score reward
	/// </summary>
	public DIntData[] scoreReward;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityBuildingItemPreSaleConfig> _dic=new IntObjectMap<GActivityBuildingItemPreSaleConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityBuildingItemPreSaleConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityBuildingItemPreSaleConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityBuildingItemPreSaleConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBuildingItemPreSale");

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
	public static IntObjectMap<GActivityBuildingItemPreSaleConfig> getGDic()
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

		bgPath=stream.readUTF();

		buildingGroupSkinId=stream.readInt();

		buyScoreRate=stream.readInt();

		id=stream.readInt();

		isReturnEncore=stream.readBoolean();

		passRewardID=stream.readInt();

		score=stream.readInt();

		{
			int len1=stream.readLen();
			if(scoreReward==null || scoreReward.Length!=len1)
				scoreReward=new DIntData[len1];
			DIntData[] arr1=scoreReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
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

		stream.writeUTF(bgPath);

		stream.writeInt(buildingGroupSkinId);

		stream.writeInt(buyScoreRate);

		stream.writeInt(id);

		stream.writeBoolean(isReturnEncore);

		stream.writeInt(passRewardID);

		stream.writeInt(score);

		if(scoreReward!=null)
		{
			DIntData[] arr1=scoreReward;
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
					nullObjError("scoreReward");
				}
			}
		}
		else
		{
			nullObjError("scoreReward");
		}

		stream.endWriteObj(_off);
	}
}
