using System;
using ShineEngine;

/// <summary>
/// community表配置
/// </summary>
public class GCommunityConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// be kick join cd
	/// </summary>
	public int beKickJoinCD;

	/// <summary>
	/// box icons
	/// </summary>
	public string[] boxIcons;

	/// <summary>
	/// box open icons
	/// </summary>
	public string[] boxOpenIcons;

	/// <summary>
	/// card back path
	/// </summary>
	public string cardBackPath;

	/// <summary>
	/// card front path
	/// </summary>
	public string cardFrontPath;

	/// <summary>
	/// chat max count
	/// </summary>
	public int chatMaxCount;

	/// <summary>
	/// chat max length
	/// </summary>
	public int chatMaxLength;

	/// <summary>
	/// chat req max count
	/// </summary>
	public int chatReqMaxCount;

	/// <summary>
	/// chat wait
	/// </summary>
	public int chatWait;

	/// <summary>
	/// community reward icon
	/// </summary>
	public string communityRewardIcon;

	/// <summary>
	/// create cost
	/// </summary>
	public DIntData createCost;

	/// <summary>
	/// exit join cd
	/// </summary>
	public int exitJoinCD;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// grade interval
	/// </summary>
	public int gradeInterval;

	/// <summary>
	/// have item max count
	/// </summary>
	public int haveItemMaxCount;

	/// <summary>
	/// have ticket max count
	/// </summary>
	public int haveTicketMaxCount;

	/// <summary>
	/// head path
	/// </summary>
	public string headPath;

	/// <summary>
	/// item id
	/// </summary>
	public int[] itemId;

	/// <summary>
	/// join tip icon
	/// </summary>
	public string joinTipIcon;

	/// <summary>
	/// level up exp reward
	/// </summary>
	public DIntData[] levelUpExpReward;

	/// <summary>
	/// level up icon
	/// </summary>
	public string levelUpIcon;

	/// <summary>
	/// max num
	/// </summary>
	public int maxNum;

	/// <summary>
	/// name char limit
	/// </summary>
	public int nameCharLimit;

	/// <summary>
	/// notice char limit
	/// </summary>
	public int noticeCharLimit;

	/// <summary>
	/// npc des
	/// </summary>
	public string npcDes;

	/// <summary>
	/// npc name
	/// </summary>
	public string npcName;

	/// <summary>
	/// receive gift reward
	/// </summary>
	public int receiveGiftReward;

	/// <summary>
	/// req item cd
	/// </summary>
	public int reqItemCD;

	/// <summary>
	/// req ticket cd
	/// </summary>
	public int reqTicketCD;

	/// <summary>
	/// reward keep cd
	/// </summary>
	public int rewardKeepCD;

	/// <summary>
	/// search char limit
	/// </summary>
	public int searchCharLimit;

	/// <summary>
	/// socre reward ids
	/// </summary>
	public DIntData[] socreRewardIds;

	/// <summary>
	/// ticket id
	/// </summary>
	public int ticketId;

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
	private static IntObjectMap<GCommunityConfig> _dic=new IntObjectMap<GCommunityConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCommunityConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCommunityConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCommunityConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCommunity");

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
	public static IntObjectMap<GCommunityConfig> getGDic()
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
			tool.InitOneConfig(FunctionConfig.Community_team_treasure,v.scoreSectionRewards);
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

		beKickJoinCD=stream.readInt();

		{
			int len1=stream.readLen();
			if(boxIcons==null || boxIcons.Length!=len1)
				boxIcons=new string[len1];
			string[] arr1=boxIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(boxOpenIcons==null || boxOpenIcons.Length!=len1)
				boxOpenIcons=new string[len1];
			string[] arr1=boxOpenIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		cardBackPath=stream.readUTF();

		cardFrontPath=stream.readUTF();

		chatMaxCount=stream.readInt();

		chatMaxLength=stream.readInt();

		chatReqMaxCount=stream.readInt();

		chatWait=stream.readInt();

		communityRewardIcon=stream.readUTF();

		createCost=new DIntData();
		createCost.readBytesFull(stream);

		exitJoinCD=stream.readInt();

		functionId=stream.readInt();

		gradeInterval=stream.readInt();

		haveItemMaxCount=stream.readInt();

		haveTicketMaxCount=stream.readInt();

		headPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(itemId==null || itemId.Length!=len1)
				itemId=new int[len1];
			int[] arr1=itemId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		joinTipIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(levelUpExpReward==null || levelUpExpReward.Length!=len1)
				levelUpExpReward=new DIntData[len1];
			DIntData[] arr1=levelUpExpReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		levelUpIcon=stream.readUTF();

		maxNum=stream.readInt();

		nameCharLimit=stream.readInt();

		noticeCharLimit=stream.readInt();

		npcDes=stream.readUTF();

		npcName=stream.readUTF();

		receiveGiftReward=stream.readInt();

		reqItemCD=stream.readInt();

		reqTicketCD=stream.readInt();

		rewardKeepCD=stream.readInt();

		searchCharLimit=stream.readInt();

		{
			int len1=stream.readLen();
			if(socreRewardIds==null || socreRewardIds.Length!=len1)
				socreRewardIds=new DIntData[len1];
			DIntData[] arr1=socreRewardIds;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		ticketId=stream.readInt();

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

		stream.writeInt(beKickJoinCD);

		if(boxIcons!=null)
		{
			string[] arr1=boxIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("boxIcons");
		}

		if(boxOpenIcons!=null)
		{
			string[] arr1=boxOpenIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("boxOpenIcons");
		}

		stream.writeUTF(cardBackPath);

		stream.writeUTF(cardFrontPath);

		stream.writeInt(chatMaxCount);

		stream.writeInt(chatMaxLength);

		stream.writeInt(chatReqMaxCount);

		stream.writeInt(chatWait);

		stream.writeUTF(communityRewardIcon);

		if(createCost!=null)
		{
			createCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("createCost");
		}

		stream.writeInt(exitJoinCD);

		stream.writeInt(functionId);

		stream.writeInt(gradeInterval);

		stream.writeInt(haveItemMaxCount);

		stream.writeInt(haveTicketMaxCount);

		stream.writeUTF(headPath);

		if(itemId!=null)
		{
			int[] arr1=itemId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemId");
		}

		stream.writeUTF(joinTipIcon);

		if(levelUpExpReward!=null)
		{
			DIntData[] arr1=levelUpExpReward;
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
					nullObjError("levelUpExpReward");
				}
			}
		}
		else
		{
			nullObjError("levelUpExpReward");
		}

		stream.writeUTF(levelUpIcon);

		stream.writeInt(maxNum);

		stream.writeInt(nameCharLimit);

		stream.writeInt(noticeCharLimit);

		stream.writeUTF(npcDes);

		stream.writeUTF(npcName);

		stream.writeInt(receiveGiftReward);

		stream.writeInt(reqItemCD);

		stream.writeInt(reqTicketCD);

		stream.writeInt(rewardKeepCD);

		stream.writeInt(searchCharLimit);

		if(socreRewardIds!=null)
		{
			DIntData[] arr1=socreRewardIds;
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
					nullObjError("socreRewardIds");
				}
			}
		}
		else
		{
			nullObjError("socreRewardIds");
		}

		stream.writeInt(ticketId);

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
