/*
 * Shows a collapsible rank list of the player and robots for one competition during a level.
 * CheckNewEmigratedCompetition shows the UI only on useType 1 levels, only when online, and only
 * when CheckHasNewLevelScore(4) returns a positive function id, which it passes as the show
 * argument. onEnter reads that id back, ranks the members and opens the list. The list button and
 * player event 402 slide the list open or shut, and both paths check
 * _isEmigratedCompetitionListShow as the single state.
 */
using UnityEngine;
using ShineEngine;
using DG.Tweening;

/// <summary>
/// 游戏内大逃杀竞赛UI
/// </summary>
public class HGameInnerEmigratedCompetitionUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	
	private UIModel_gameInnerEmigratedCompetitionUI _model;

	private bool _isEmigratedCompetitionListShow;

	private Tweener _emigratedCompetitionTweener;

	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerEmigratedCompetitionUI();
	}
	
	/** 注册逻辑处理 */
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		registPlayerEventListener(402,OnTouched);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		// A missing or non-int argument keeps the previous efq; a value of 0 or less closes the UI
		// at once.
		if (_showArgs!=null && _showArgs.Length>0 && _showArgs[0] is int)
		{
			efq = (int)_showArgs[0];
		}

		if (efq<=0)
		{
			hide();
			return;
		}

		InitNewEmigratedCompetition(efq);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void OnTouched(object obj)
	{
		// Event 402 only collapses the list, and only when its argument is true; it never opens
		// it.
		if((bool)obj && _isEmigratedCompetitionListShow)
		{
			PlayEmigratedCompetitionListAni(false);
		}
	}

	public void CheckNewEmigratedCompetition()
	{
		if (HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType!=1)
		{
			return;
		}

		if (!hme.hsystem.checkOnline(false))
		{
			return;
		}

		int fid=hme.emigratedCompetition.CheckHasNewLevelScore(4);
		
		if(fid<=0)
		{
			return;
		}

		show(fid);
	}

	private void InitNewEmigratedCompetition(int functionId)
	{
		_model.emigratedCompetitionRoot.setActive(true);

		// Ranks are computed before the data is fetched, so the bound memberList carries the
		// current rank values.
		hme.emigratedCompetition.CalculateMemberDataAndRank(functionId);

		EmigratedCompetitionData emigratedCompetitionData = hme.emigratedCompetition.GetEmigratedCompetitionData(functionId);

		_model.emigratedCompetitionRoot.setActive(true);
		_model.emigratedCompetitionHeadList.setDataAction(OnEmigratedCompetitionDataDisplay);
		_model.emigratedCompetitionHeadList.setDataList<EmigratedCompetitionMemberData>(emigratedCompetitionData.memberList);
		_model.emigratedCompetition_Button_list.click = OnEmigratedCompetitionButtonListClick;

		SetEmigratedCompetitionRootListStatus(true);
	}

	/// <summary>
	/// Sets the final open or closed pose instantly, without animation; the closed offset matches
	/// the target in PlayEmigratedCompetitionListAni, so the two must change together.
	/// </summary>
	private void SetEmigratedCompetitionRootListStatus(bool isShow)
	{
		if (isShow)
		{
			_isEmigratedCompetitionListShow = true;
			_model.emigratedCompetitionHeadList.setActive(true);
			_model.emigratedCompetition_root_list.transform.localPosition = Vector3.zero;
			_model.emigratedCompetition_Button_list.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		else
		{
			_isEmigratedCompetitionListShow = false;
			_model.emigratedCompetitionHeadList.setActive(false);
			_model.emigratedCompetition_root_list.transform.localPosition = new Vector2(-703f, 0);
			_model.emigratedCompetition_Button_list.transform.localEulerAngles =new Vector3(0, 0, 180);
		}
	}

	private void PlayEmigratedCompetitionListAni(bool isShow)
	{
		// A request for the state already shown is ignored. The flag flips at the start of the
		// slide, not at its end, so a second click mid-slide reverses direction.
		if (_isEmigratedCompetitionListShow == isShow)
		{
			return;
		}

		// A running slide is killed so two moves never compete for the position; its OnKill
		// handler clears the field.
		if (_emigratedCompetitionTweener != null && _emigratedCompetitionTweener.IsPlaying())
		{
			_emigratedCompetitionTweener.Kill();
		}

		if (isShow)
		{
			_isEmigratedCompetitionListShow = true;
			_model.emigratedCompetitionHeadList.setActive(true);
			_emigratedCompetitionTweener = _model.emigratedCompetition_root_list.transform.DOLocalMove(Vector3.zero, 0.3f).
				OnComplete(() =>
			{
				_model.emigratedCompetition_Button_list.transform.localEulerAngles = new Vector3(0, 0, 0);
			}).OnKill(() =>
			{
				_emigratedCompetitionTweener = null;
			});
		}
		else
		{
			_isEmigratedCompetitionListShow = false;
			// Closing keeps the list active until the slide ends so it stays visible while moving
			// out; opening activates it before moving.
			_emigratedCompetitionTweener = _model.emigratedCompetition_root_list.transform.DOLocalMove(new Vector2(-703f, 0), 0.3f).
				OnComplete(() =>
				{
					_model.emigratedCompetitionHeadList.setActive(false);
					_model.emigratedCompetition_Button_list.transform.localEulerAngles = new Vector3(0, 0, 180);
				}).OnKill(() =>
				{
					_emigratedCompetitionTweener = null;
				});
		}

	}
	
	private void OnEmigratedCompetitionButtonListClick()
	{
		if (_isEmigratedCompetitionListShow)
		{
			PlayEmigratedCompetitionListAni(false);
		}
		else
		{
			PlayEmigratedCompetitionListAni(true);
		}
	}

	private void OnEmigratedCompetitionDataDisplay(UIElement_newEmigratedCompetionHead uiElement, object arg2)
	{
		EmigratedCompetitionMemberData data = (EmigratedCompetitionMemberData)arg2;
		// Type 1 is the player, who gets their own head image and Image_border; other entries are
		// robots shown with other_Image_border.
		if (data.type == 1)
		{
			HGameC.playerUtil.SetHeadImg(uiElement.Image_head.imageLoader, new Vector2(110, 110));
			uiElement.Text_rank.setString(data.rank.ToString());
			uiElement.Image_border.setActive(true);
			uiElement.other_Image_border.setActive(false);
			return;
		}

		GRobotRankConfig gRobotRankConfig = GRobotRankConfig.getG(data.robotId);
		// An unknown robot id is logged and the element is left without being refreshed.
		if (gRobotRankConfig == null)
		{
			Ctrl.errorLog("机器人不存在： " + data.robotId);
			return;
		}
		uiElement.Image_head.load(gRobotRankConfig.avatar);
		uiElement.Text_rank.setString(data.rank.ToString());
		uiElement.Image_border.setActive(false);
		uiElement.other_Image_border.setActive(true);
	}
}
