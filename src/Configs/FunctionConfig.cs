using System;
using ShineEngine;

/// <summary>
/// function表配置
/// </summary>
public class FunctionConfig:BaseConfig
{
	/// <summary>
	/// 奥运主功能
	/// </summary>
	public const int OLYMPIC_MAIN=1;

	/// <summary>
	/// 新棋盘游戏
	/// </summary>
	public const int FUNCTION_ID_BOARDGAME_NEW=2;

	/// <summary>
	/// 接龙
	/// </summary>
	public const int FUNCTION_ID_CARD_SOLITAIRE=357;

	/// <summary>
	/// 收藏
	/// </summary>
	public const int FUNCTION_ID_COLLECTION=90;

	/// <summary>
	/// 社区
	/// </summary>
	public const int FUNCTION_ID_COMMUNITY=698;

	/// <summary>
	/// 装修
	/// </summary>
	public const int FUNCTION_ID_DECORATE=606;

	/// <summary>
	/// 换肤
	/// </summary>
	public const int FUNCTION_ID_STICKER=7;

	/// <summary>
	/// 长期活动奖励
	/// </summary>
	public const int FUNCTION_Lte_Fb=88;

	/// <summary>
	/// 背景3活动组
	/// </summary>
	public const int FunEventGroupOfBACKGROUND3=9;

	/// <summary>
	/// 成长基金
	/// </summary>
	public const int GrowthFoundType_Function=10;

	/// <summary>
	/// 社区团队宝藏
	/// </summary>
	public const int Community_team_treasure=704;

	/// <summary>
	/// 每日挑战
	/// </summary>
	public const int DailyChallenge=12;

	/// <summary>
	/// 日记每日
	/// </summary>
	public const int DiaryDaily=13;

	/// <summary>
	/// 漂流瓶
	/// </summary>
	public const int DriftingBottle=14;

	/// <summary>
	/// 闪购
	/// </summary>
	public const int FUNCTION_Award_Time=15;

	/// <summary>
	/// 庆典dlc
	/// </summary>
	public const int FUNCTION_ID_CELEBRATION_DLC=218;

	/// <summary>
	/// 邮件
	/// </summary>
	public const int FUNCTION_ID_EMAIL=17;

	/// <summary>
	/// 新赛车活动
	/// </summary>
	public const int FUNCTION_ID_EVENT_CARDRIVING_NEW=18;

	/// <summary>
	/// 额外位置
	/// </summary>
	public const int FUNCTION_ID_EXTRASPOT=19;

	/// <summary>
	/// 繁荣度
	/// </summary>
	public const int FUNCTION_ID_PROSPERITY=259;

	/// <summary>
	/// 新城镇
	/// </summary>
	public const int FUNCTION_New_Town=946;

	/// <summary>
	/// 快速任务
	/// </summary>
	public const int FUNCTION_QUICK_TASK=22;

	/// <summary>
	/// 城建套装收益
	/// </summary>
	public const int Function_BuildingSuitIncome=23;

	/// <summary>
	/// 组合礼包
	/// </summary>
	public const int Function_Combination_Package=24;

	/// <summary>
	/// 朋友圈
	/// </summary>
	public const int Function_Moment=25;

	/// <summary>
	/// 月卡
	/// </summary>
	public const int Function_Month_Card_Hot=26;

	/// <summary>
	/// 个人探险
	/// </summary>
	public const int Function_PersonalAdventure=27;

	/// <summary>
	/// npc互动
	/// </summary>
	public const int NPCInteractive=28;

	/// <summary>
	/// npc换装
	/// </summary>
	public const int NPC_CHANGE=29;

	/// <summary>
	/// npc支线
	/// </summary>
	public const int NpcBranch=30;

	/// <summary>
	/// 通行证pro变体
	/// </summary>
	public const int FUNCTION_ID_946_BATTLE_PASS_PRO_VARIATION=946;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// open conditions
	/// </summary>
	public int[][] openConditions;

	/// <summary>
	/// show name
	/// </summary>
	public string showName;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<FunctionConfig> _dic=new IntObjectMap<FunctionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static FunctionConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<FunctionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<FunctionConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("function");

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
	public static IntObjectMap<FunctionConfig> getDic()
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

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(openConditions==null || openConditions.Length!=len1)
				openConditions=new int[len1][];
			int[][] arr1=openConditions;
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

		showName=stream.readUTF();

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

		if(openConditions!=null)
		{
			int[][] arr1=openConditions;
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
					nullObjError("openConditions");
				}
			}
		}
		else
		{
			nullObjError("openConditions");
		}

		stream.writeUTF(showName);

		stream.endWriteObj(_off);
	}
}
