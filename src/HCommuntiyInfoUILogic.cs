/*
 * Fills the scrolling member list inside the main community panel. RefreshDataList runs on enter
 * and on CommunityChange and PlayerChanged events. It sorts members by levelLevel descending, then
 * playerID, and stores robots first and real players after. OnDataAction draws each row, choosing
 * the self or the other layout. Robots get a configured name, head and computed level with no
 * rank. Real players get rank badges counted from after the robots, using _npcTotal.
 */
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;

/// <summary>
/// 社区信息列表
/// </summary>
public class HCommuntiyInfoUILogic:HGameUILogicBase
{
	public HPlayer hme=HGameC.player;

	private UIModel_communityInfoUILogic _model;

	/// <summary> 数据index </summary>
	private SList<CommunityMemberData> _dataList=new SList<CommunityMemberData>();

	private int _playerId;

	/// <summary>
	/// Number of robot rows at the top, subtracted from a row index to get a real player's rank.
	/// </summary>
	private int _npcTotal;

	public static HCommuntiyInfoUILogic create()
	{
		HCommuntiyInfoUILogic logic=new HCommuntiyInfoUILogic();
		logic.construct(UILogicType.CommunityInfoUILogic);
		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_communityInfoUILogic();
	}

	// 初始化面板
	protected override void initModelObject()
	{
		// Attached under the community panel's background, keeping local coordinates and centred
		// at its origin.
		_modelObject.transform.SetParent(HGameUI.community.getModel().bg.transform,false);
		_modelObject.transform.localPosition=UnityEngine.Vector3.zero;
		base.initModelObject();
	}

	protected override void init()
	{
		base.init();
		_model.scrollview.setDataActionWithIndex(OnDataAction);
		_model.Button_Info.click=OnClickInfo;
		registPlayerEventListener(GameEventType.CommunityChange,OnRefreshDataList);
		// 数据变化回调
		registPlayerEventListener(GameEventType.PlayerChanged,OnRefreshDataList);
	}

	protected override void onEnter()
	{
		base.onEnter();
		RefreshDataList();
	}

	private void OnDataAction(UIElement_communityInfoItem element,int index)
	{
		var data=_dataList[index];
		var showData=(HRoleShowData)data.socialData.showData;
		//自己
		var isSelf=showData.playerID==hme.hrole.playerID;
		element.other.setActive(!isSelf);
		element.self.setActive(isSelf);
		// For example, with 2 robots, index 2 becomes rank 0 (first badge) and index 5 becomes
		// rank 3, which shows the number "4".
		var i=index-_npcTotal;
		if(isSelf)
		{
			element.Button_head.click=()=>OnClickHead(showData.playerID);
			element.Button_visit.click=()=>OnClickVisit(showData);
			SetHead(element,showData);

			element.Text_name.setString(showData.name);
			element.Image_leader.setActive(data.title==1);
			element.Text_help_val.setString(data.helpTimes.ToString());
			// The local player's level comes from hrole, not from the member's show data.
			element.Text_level_val.setString(hme.hrole.getNormalLeveLevel().ToString());
			element.Button_visit.setActive(false);
			//自己排名
			element.Image_number1.setActive(false);
			element.Image_number2.setActive(false);
			element.Image_number3.setActive(false);
			element.Image_number4.setActive(false);
			switch(i)
			{
				case 0:
					element.Image_number1.setActive(true);
					break;
				case 1:
					element.Image_number2.setActive(true);
					break;
				case 2:
					element.Image_number3.setActive(true);
					break;
				default:
					element.Image_number4.setActive(true);
					element.Text_index.setString((i+1).ToString());
					break;
			}
		}
		else
		{
			element.Button_head_other.click=()=>OnClickHead(showData.playerID);
			element.Button_visit.click=()=>OnClickVisit(showData);
			element.Image_leader.setActive(data.title==1);
			element.Button_visit.setActive(true);
			element.Text_help_val_other.setString(data.helpTimes.ToString());

			//机器人排名
			element.Image_number1_other.setActive(false);
			element.Image_number2_other.setActive(false);
			element.Image_number3_other.setActive(false);
			element.Image_number4_other.setActive(false);
			//机器人
			if(BaseGameUtils.isRobot(showData.playerID))
			{
				var _level=0;
				GMapLevelConfig.getGDic(hme.hrole.getNewAbnTestType())
					.forEach((key,val)=>{if(val.useType==1) _level++;});

				element.Text_level_val_other.setString(_level.ToString());
				// Robot name and head always come from community config id 1.
				var gConfig=GCommunityConfig.getG(1);
				element.Text_name_other.setString(gConfig.npcName);
				element.Image_head_other.load(gConfig.headPath);
				element.Text_index_other.setString("");
			}else
			{
				element.Text_level_val_other.setString(showData.levelLevel.ToString());
				element.Text_name_other.setString(showData.name);
				SetHead(element,showData);
				switch(i)
				{
					case 0:
						element.Image_number1_other.setActive(true);
						break;
					case 1:
						element.Image_number2_other.setActive(true);
						break;
					case 2:
						element.Image_number3_other.setActive(true);
						break;
					default:
						element.Image_number4_other.setActive(true);
						element.Text_index_other.setString((i+1).ToString());
						break;
				}
			}


		}
	}

	private void SetHead(UIElement_communityInfoItem element,HRoleShowData showData)
	{
		if(showData!=null)
		{
			UnityEngine.Vector2 showDataScaleSize=new UnityEngine.Vector2(108,108);
			// Players bound to Facebook with portrait 0 first get the default skin icon and a 75
			// size instead of 108. SetHeadImg is still called afterwards.
			if(showData.isBindFb&&showData.portraitID==0)
			{
				showDataScaleSize=new UnityEngine.Vector2(75,75);
				if(showData.playerID==hme.hrole.playerID) element.Image_head.load(GRoleSkinConfig.getG(1,0).iconPath);
				else element.Image_head_other.load(GRoleSkinConfig.getG(1,0).iconPath);
			}
			if(showData.playerID==hme.hrole.playerID)
			{
				HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader,showData,showDataScaleSize);
				element.Image_border.load(GRoleSkinConfig.getG(2,showData.frameID).iconPath);
			}else
			{
				HGameC.playerUtil.SetHeadImg(element.Image_head_other.imageLoader,showData,showDataScaleSize);
				element.Image_border_other.load(GRoleSkinConfig.getG(2,showData.frameID).iconPath);
			}
		}
	}

	/// <summary>
	/// 点击头像
	/// </summary>
	private void OnClickHead(long playerId)
	{
		// 点击自己头像不打开界面
		if(hme.hrole.playerID==playerId) return;
		if(!hme.hsystem.checkOnline()) return;
		HGameUI.communityPlayerInfo.Open(false,playerId);
	}

	/// <summary>
	/// 点击拜访社区
	/// </summary>
	private void OnClickVisit(HRoleShowData data)
	{
		if(!hme.hsystem.checkOnline()) return;
		Singleton<CommunityControl>.Instance.EnterScene(data);
	}


	private void LockScrollView(int count)
	{
		_model.scrollview.scrollView.lockScroll=_model.scrollview.gridSize>count-1;
	}

	private void OnClickInfo()
	{
		var communityData=Singleton<CommunityControl>.Instance.GetCommunityData();
		if(communityData==null) return;
		if(!hme.hsystem.checkOnline()) return;
		HGameUI.communityInfo.show();
	}

	protected override void onRefreshLanguage()
	{
		_model.Text_info.setString(GTextEnum.Community_btn_info);
	}



	/// <summary>
	/// 刷新数据列表
	/// </summary>
	// 数据变化回调
	private void OnRefreshDataList(object obj)
	{
		RefreshDataList();
	}

	private void RefreshDataList()
	{
		var memberDataList=Singleton<CommunityControl>.Instance.GetMemberDataList();
		if(memberDataList==null) return;
		//刷新机器人总数量
		_npcTotal=0;
		// For example, levels 30, 30 and 12 with ids 9, 4 and 7 sort to ids 4, 9, 7.
		var dataList=memberDataList.OrderByDescending(m=>((HRoleShowData)m.socialData.showData).levelLevel).ThenBy(n=>n.playerID).ToList();

		_dataList.clear();
		// Two passes over the sorted list place robots first. _npcTotal is reset above so counts
		// don't accumulate across refreshes.
		foreach(var data in dataList)
		{
			if(BaseGameUtils.isRobot(data.playerID))
			{
				_npcTotal++;
				_dataList.add(data);
			}
		}

		foreach(var data in dataList)
		{
			if(!BaseGameUtils.isRobot(data.playerID))
			{
				_dataList.add(data);
			}
		}

		_model.scrollview.setDataList(_dataList);
	}


	protected override void onExit()
	{
		base.onExit();
		// Emptied on exit, so the list is rebuilt from CommunityControl on the next enter.
		_dataList.clear();
	}

	protected override void dispose()
	{
		base.dispose();
	}

}
