/*
 * Shows the player's current community and lets its leader edit the open or closed type, the
 * minimum join level, the notice text and the badges. Button handlers are wired once in init. Each
 * onEnter reads a fresh CommunityData from CommunityControl and redraws the whole panel. Type and
 * join-level edits stay in _isOpen and _joinLevel until Save sends them with the notice in one
 * UpdateCommunityCommunityInfoRequest. Quitting sends ExitCommunityRequest after one confirmation,
 * or two for the leader. Badge-change and exp-level-up player events redraw only the affected
 * parts while the panel exists.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.GamePlus.utils;
using EngineCore;
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using src.hotfix.component;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 社区信息界面
/// </summary>
public class HCommunityInfoUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;

	private UIModel_communityInfoUI _model;

	private int _playerId;

	private bool _isOpen;

	private bool _isLeader;

	private bool _isVisit;

	private int _joinLevel;

	private int _levelStep;

	private CommunityBadgesView _communityBadgesView;

	private CommunityActiveView _communityActiveView;

	private CommunityData _communityData;

	private GCommunityConfig _communityConfig;

	private InputTextAutoLayout _autoLayout;

	/// <summary>
	/// Gate for OnCopyCommunityId: a tap is ignored until the interval given to createForOver has
	/// passed since the last accepted copy.
	/// </summary>
	private TimePassData _passData=TimePassData.createForOver(1000);

	protected override UIModel createModel()
	{
		return _model=new UIModel_communityInfoUI();
	}

	protected override void registLogics()
	{
		
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		registPlayerEventListener(GameEventType.CommunityBadgeChange,OnRefreshBadgeData);
		_model.button_close.click=hide;

		// 按钮回调
		_model.Button_quit.click=OnClickQuit;
		_model.Button_save.click=OnSaveCommunity;
		_model.Button_head.click=OnClickBadges;
		_model.Button_id.click=OnCopyCommunityId;
		// 社区类型
		_model.communtiy_type.Button_left.click=OnChangeCommunityType;
		_model.communtiy_type.Button_right.click=OnChangeCommunityType;

		// 社区等级
		_model.communtiy_level.Button_left.click=()=>OnChangeCommunityLevel(true);
		_model.communtiy_level.Button_right.click=()=>OnChangeCommunityLevel(false);

		// 输入框修改文字回调
		_model.InputField.inputField.onEndEdit.AddListener(OnChangeDesc);
		var inputField=_model.InputField.inputField;
		// Runs on every typed character before it is inserted, while OnChangeDesc runs once when
		// editing ends.
		inputField.onValidateInput+=ValidateLength;
		// Only the first community config entry is read. maxNum, gradeInterval, noticeCharLimit,
		// the level-up tables and icons all come from it.
		_communityConfig=GCommunityConfig.getGDic().FirstOrDefault();

		// 经验升级事件回调
		registPlayerEventListener(GameEventType.CommunityExpLevelUp,OnExpChange);

		_model.reward.click=OnClickLevelReward;
	}

	protected override void dispose()
	{
		base.dispose();
		_model.InputField.inputField.onEndEdit.RemoveAllListeners();
		_communityBadgesView=null;
		_communityActiveView=null;
		_autoLayout=null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Makes sure the layout component exists on the input field before the notice text is set
		// during the refresh.
		_autoLayout=GameObjectUtil.GetOrAddComponent<InputTextAutoLayout>(_model.InputField.gameObject);
		OnRefreshCommunityInfo();
		// Reset after the refresh, so a visit flag set through IsVisit before showing affects only
		// this opening's quit button.
		_isVisit=false;
	}

	private void OnRefreshCommunityInfo()
	{
		_communityData=Singleton<CommunityControl>.Instance.GetCommunityData();
		// With no community data there is nothing to show, so the panel closes at once.
		if(_communityData==null)
		{
			hide();
			return;
		}

		// The badge view is built on the first refresh and reused afterwards, so
		// OnRefreshBadgeData can update it later.
		if(_communityBadgesView==null)
		{
			_communityBadgesView=new CommunityBadgesView(_model.communityBadgesView,_communityData.communityBadge);
		}
		else
		{
			_communityBadgesView.UpdateBadges(_communityData.communityBadge);
		}

		// Local copies that the type and level buttons edit. Leaving without saving discards the
		// edits, because the next refresh overwrites them.
		_isOpen=_communityData.isOpen;
		_joinLevel=_communityData.joinLevel;
		_model.Text_id.setString("ID "+GGameUtils.getPlayerGameID(_communityData.communityID));
		_model.Text_tile.setString(_communityData.name);
		// 扣除机器人计算人数
		var robotCount=0;
		foreach(var memberData in _communityData.memberDataList)
		{
			if(BaseGameUtils.isRobot(memberData.playerID)) robotCount++;
		}
		// For example, 8 member entries of which 3 are robots shows "5/" followed by the config's
		// maxNum.
		var realCount=_communityData.memberDataList.Count-robotCount;
		_model.Text_capacity_val.setString(realCount+"/"+_communityConfig.maxNum);
		_model.InputField.setString(_communityData.notice);
		_model.communtiy_level.Text_context.setString(_joinLevel.ToString());
		SetCommunityType(_isOpen);
		//社区团队
		var playerId=hme.hrole.playerID;
		// Leadership is decided from the local player's id, not from whoever owns the shown data.
		_isLeader=Singleton<CommunityControl>.Instance.IsLeader(playerId);
		//社区队长
		SetLeader(_isLeader);
		//今日活跃值
		SetActivation(_communityData.todayActivation);
		//社区等级 升级
		RushCommunityLevel();
		RushCommunityExp();
	}

	private void SetActivation(int activeNum)
	{
		if(_communityActiveView==null)
		{
			_communityActiveView=new CommunityActiveView(_model.communityActiveView,activeNum);
		}else
		{
			_communityActiveView.Update(activeNum);
		}

	}

	/// <summary>
	/// Chainable setter, to be called before show so the quit button visibility in SetLeader picks
	/// it up.
	/// </summary>
	public HCommunityInfoUI IsVisit(bool isVisit)
	{
		_isVisit=isVisit;
		return this;
	}

	private void SetLeader(bool isLeader)
	{
		_model.Button_head.setActive(isLeader);
		_model.communtiy_type.Button_left.setActive(isLeader);
		_model.communtiy_type.Button_right.setActive(isLeader);
		_model.communtiy_level.Button_left.setActive(isLeader);
		_model.communtiy_level.Button_right.setActive(isLeader);
		_model.Button_save.setActive(isLeader);
		// The quit button depends on the visit flag, not on leadership, so leaders can quit too.
		_model.Button_quit.setActive(!_isVisit);
		// 设置是否可以输入
		_model.InputField.inputField.readOnly=!isLeader;
		_model.InputField.inputField.interactable=isLeader;
	}

	/// <summary>
	/// 改变社区类型
	/// </summary>
	private void OnChangeCommunityType()
	{
		// Every action that talks to the server first checks that the player is online and
		// otherwise does nothing.
		if(!hme.hsystem.checkOnline())
			return;
		_isOpen=!_isOpen;
		SetCommunityType(_isOpen);
	}

	/// <summary>
	/// 设置社区类型UI
	/// </summary>
	/// <param name="isOpen"></param>
	private void SetCommunityType(bool isOpen)
	{
		// The label follows the _isOpen field.
		string content=_isOpen?"OPEN":"CLOSE";
		_model.communtiy_type.Text_context.setString(content);
	}
	//改变社区等级
	private void OnChangeCommunityLevel(bool isLeft)
	{
		// The step is taken from the config's gradeInterval on the first press and kept
		// afterwards.
		if(_levelStep<=0) _levelStep=_communityConfig.gradeInterval;
		if(isLeft)
		{
			_joinLevel-=_levelStep;
		}else
		{
			// Raising is undone if it would pass the player's own level. For example, step 5,
			// level 10 and player level 12 gives 15, which is reverted to 10.
			_joinLevel+=_levelStep;
			if(_joinLevel>hme.hrole.getNormalLeveLevel())
			{
				_joinLevel-=_levelStep;
			}
		}

		// Lowering is bounded only here. For example, 0 minus 5 is clamped back to 0.
		_joinLevel=Mathf.Clamp(_joinLevel,0,99999);
		_model.communtiy_level.Text_context.setString(_joinLevel.ToString());
	}

	private void OnChangeDesc(string text)
	{
		// 半角问题繁体输入问题,添加到支持半角数量
		var count=0;
		// Counts printable ASCII characters (codes 33 to 126). Every other character, spaces
		// included, is treated as double width.
		foreach(var c in text)
		{
			if((c>=33)&&(c<=126))
			{
				count++;
			}
		}

		// This equals noticeCharLimit minus the number of wide characters. For example, with a
		// limit of 50, "ab中文" (length 4, 2 ASCII) gives 48, so each wide character costs one extra
		// slot.
		_model.InputField.inputField.characterLimit=_communityConfig.noticeCharLimit+count-text.Length;

		// \p{Cs} matches UTF-16 surrogate halves, that is characters outside the Basic
		// Multilingual Plane such as most emoji.
		var sensitiveText=new Regex(@"\p{Cs}").Match(text);
		if(sensitiveText.Success)
		{
			HGameUI.getTips().showText(GTextEnum.Community_tips_des_sensitive_vocabulary);
		}
		#region 敏感词检测
		//非法字符串替换成*
		var resultStr=Regex.Replace(text,@"\p{Cs}","*");
		if(BaseGameUtils.hasSensitiveWord(resultStr))
		{
			HGameUI.getTips().showText(GTextEnum.Community_tips_des_sensitive_vocabulary);
		}


		// 屏蔽敏感词汇
		var newText=BaseGameUtils.replaceSensitiveWord(resultStr);

		// The filtered text replaces what the user typed, and Save later reads it back from the
		// input field.
		_model.InputField.setString(newText);
		#endregion
	}

	/// <summary>
	/// 改变描述 限制输入长度
	/// </summary>
	/// <param name="text"></param>
	/// <param name="charIndex"></param>
	/// <param name="charToValidate"></param>
	/// <returns></returns>
	private char ValidateLength(string text,int charIndex,char charToValidate)
	{
		var half=0;
		foreach(var c in text)
		{
			if((c>=33)&&(c<=126))
			{
				half++;
			}
		}

		// Weighted length counts ASCII as 1 and other characters as 2. For example, with
		// playerSignatureLength 20 and a weight of 19, a typed CJK character returns '\0', which
		// the input field drops, while an ASCII character is still accepted.
		if(half+(text.Length-half)*2==GGlobal.playerSignatureLength-1&&(charToValidate<33||charToValidate>126))
		{
			return '\0';
		}

		return charToValidate;
	}

	/// <summary>
	/// 点击退出社区
	/// </summary>
	private void OnClickQuit()
	{
		if(!hme.hsystem.checkOnline()) return;

		// Quitting is refused while the community is in an activity.
		if(Singleton<CommunityControl>.Instance.CheckInActivity())
		{
			HGameUI.getTips().showText(GTextEnum.Teamtreasure_tips_leave);
			return;
		}
		// 社区队长 退出
		if(_isLeader)
		{
			// A leader must confirm twice. The second dialog is opened on a 100 delay from the
			// first dialog's OK. Only its confirm logs the dismiss event and leaves.
			HGameUI.alert2.showAlert2(string.Empty,GTextEnum.Community_leader_quit,GTextEnum.Ok,()=>
			{
				setTimeOut(()=>
				{
					HGameUI.alert2.showAlertEx(GTextEnum.Community_tips_quit,GTextEnum.Community_leader_quit,GTextEnum.Ok,GTextEnum.Cancel,()=>
					{
						CommunityDismissLog();
						OnQuitCommunity();
					},null);
				},100);
			},()=>{},"");


		}
		else
		{
			// An ordinary member confirms once, then the quit is logged before the exit request.
			HGameUI.alert2.showAlert2(string.Empty,GTextEnum.Community_normal_quit,GTextEnum.Ok,()=>
			{
				CommunityQuit();
				OnQuitCommunity();
			},()=>
			{
			},GTextEnum.Cancel);
		}
	}

	/// <summary>
	/// The exit request is sent without waiting for a reply. This panel and the main community
	/// panel close right away.
	/// </summary>
	private void OnQuitCommunity()
	{
		ExitCommunityRequest.create().send();
		Ctrl.localLog("已成功退出社区");
		hide();
		HGameUI.community.hide();
	}

	/// <summary>
	/// 点击保存社区设置
	/// </summary>
	private void OnSaveCommunity()
	{
		if(!hme.hsystem.checkOnline()) return;
		// When the community has no badge yet, an empty badge object is sent instead of null.
		var communityBadge=_communityData.communityBadge;
		if(communityBadge==null)
		{
			communityBadge=new CommunityBadgeData();
		}
		// Reads the notice as last rewritten by OnChangeDesc.
		var intro=_model.InputField.inputField.text;
		UpdateCommunityCommunityInfoRequest.create(communityBadge,_isOpen,intro,_joinLevel).send();
		hide();
	}

	private void OnClickBadges()
	{
		if(!hme.hsystem.checkOnline()) return;
		HGameUI.communityBadges.show(_communityData.communityBadge);
	}

	private void OnRefreshBadgeData(object obj)
	{
		// The event payload is the new badge data. It updates the view built in
		// OnRefreshCommunityInfo.
		var cb=(CommunityBadgeData)obj;
		_communityBadgesView.UpdateBadges(cb);
	}

	/// <summary>
	/// 复制社区ID
	/// </summary>
	private void OnCopyCommunityId()
	{
		if(!_passData.isOver()) return;
		_passData.reStart();
		HGameUI.getTips().showText(GTextEnum.Id_copy_suc);
		var gameID=GGameUtils.getPlayerGameID(_communityData.communityID);
		Ctrl.localLog("CommunityId "+_communityData.communityID);
		Ctrl.localLog("GameID "+gameID);
		NativeUtils.CopyText(gameID);
	}

	protected override void onRefreshLanguage()
	{
		_model.Text_quit.setString(GTextEnum.BtnQuit);
		_model.Text_save.setString(GTextEnum.Text_save);
		_model.Text_desc.setString(GTextEnum.Community_desc);
		_model.Text_active.setString(GTextEnum.Community_active);
		_model.Text_capacity.setString(GTextEnum.Community_capacity);
		_model.Text_badges.setString(GTextEnum.Community_btn_badges);
		_model.Text_placeholder.setString(GTextEnum.Community_input_des);
		_model.communtiy_type.Text_title.setString(GTextEnum.Community_type);
		_model.communtiy_level.Text_title.setString(GTextEnum.Community_level);
		// Re-set because language refreshes redraw text, and the join level is a plain number held
		// locally.
		_model.communtiy_level.Text_context.setString(_joinLevel.ToString());
	}

	private void RushCommunityLevel()
	{
		_model.curr_level.setString(string.Format(GTextEnum.EmigratedCompetition_group,_communityData.level));
		// At max level the next-level label is hidden, otherwise it shows level + 1.
		if(Singleton<CommunityControl>.Instance.IsCommunityMaxLevel())
		{
			_model.to_level.setActive(false);
		}else
		{
			_model.to_level.setActive(true);
			_model.to_level.setString(string.Format(GTextEnum.EmigratedCompetition_group,_communityData.level+1));
		}
	}

	private void OnExpChange(object isChangeLevel)
	{
		// The event payload is a bool that is true when the level itself changed, and only then is
		// the level label redrawn.
		if((bool)isChangeLevel)
		{
			RushCommunityLevel();
		}
		RushCommunityExp();
	}


	private void RushCommunityExp()
	{

		float ratio=Singleton<CommunityControl>.Instance.GetExpSliderRat();
		_model.exp.SetManualValue(ratio);
		if(Singleton<CommunityControl>.Instance.IsCommunityMaxLevel())
		{
			_model.expCount.setString("");
		}else
		{
			// The table is indexed by level - 1 and its key is the exp needed. For example, level
			// 3 reads entry 2 and shows "exp/key".
			var reward=_communityConfig.levelUpExpReward[_communityData.level-1];
			_model.expCount.setString($"{_communityData.exp}/{reward.key}");
		}

		_model.icon.load(_communityConfig.levelUpIcon);
	}

	private void OnClickLevelReward()
	{
		// The same entry's value is the reward id whose items are shown as tips.
		var config=_communityConfig.levelUpExpReward[_communityData.level-1];
		if(config!=null)
		{
			var reward=RewardConfig.get(config.value);
			HGameUI.itemTips.showTips(this,reward.getShowItems(),_model.tipsRoot.gameObject,true,false,GTextEnum.Community_level_tips);
		}
	}


	protected override void onExit()
	{
		base.onExit();
	}
	private void CommunityDismissLog()
	{
		// The same three fields are logged twice, the second time with the community id as a
		// string and through LogEventThinkData.
		EventTracker.Instance().Add("community_id",_communityData.communityID).Add("community_level",_communityData.level).Add("community_active_value",_communityData.todayActivation).LogEvent("communtiy_dismiss");
		EventTracker.Instance().Add("community_id",_communityData.communityID.ToString()).Add("community_level",_communityData.level).Add("community_active_value",_communityData.todayActivation).LogEventThinkData("communtiy_dismiss");
	}
	private void CommunityQuit()
	{
		EventTracker.Instance().Add("community_id",_communityData.communityID).Add("community_level",_communityData.level).Add("community_active_value",_communityData.todayActivation).LogEvent("communtiy_quit");
		EventTracker.Instance().Add("community_id",_communityData.communityID.ToString()).Add("community_level",_communityData.level).Add("community_active_value",_communityData.todayActivation).LogEventThinkData("communtiy_quit");

	}
}
