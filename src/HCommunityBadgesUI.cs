/*
 * Lets the player build a community badge from three cyclable parts (border, icon, decor) and a
 * background colour, and previews each change in a CommunityBadgesView. init wires the buttons,
 * clones one colour toggle for each colour config entry and reads how many entries each part has.
 * onEnter loads the starting badge from the first show argument, or sets every part to 1. Arrow
 * clicks step a 1-based part id with wraparound and push it to both the side image and the badge
 * view. Save sends the chosen ids through CommunityControl and a BadgeChange event.
 */
using PeltaLor.Analysis;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using hotfix;

public class HCommunityBadgesUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;

	private UIModel_communityBadgesUI _model;
	private CommunityBadgesView _communityBadgesView;

	private CommunityBadgeData communityBadgeData;

	/// <summary>
	/// Current part ids are 1-based config ids, and each matching max is that config table's entry
	/// count, so Step keeps each id in 1..max.
	/// </summary>
	private int _frameStep;
	private int _frameMaxStep;

	private int _iconStep;
	private int _iconMaxStep;

	private int _bgStep;
	private int _bgMaxStep;

	/// <summary>
	/// Id of the chosen GCommunityBadgeBGColorConfig entry, set by the colour toggles and by
	/// onEnter.
	/// </summary>
	private int _bgColor;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_communityBadgesUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics ();
	}
	
	protected override void init()
	{
		base.init();
		_model.button_close.click=OnClose;
		_model.Button_save.click=OnClickSave;
		_model.frame.Button_left.click=()=>{OnClickFrame(true);};
		_model.frame.Button_right.click=()=>{OnClickFrame(false);};
		_model.icon.Button_left.click=()=>{OnClickIcon(true);};
		_model.icon.Button_right.click=()=>{OnClickIcon(false);};
		_model.bg.Button_left.click=()=>{OnClickBg(true);};
		_model.bg.Button_right.click=()=>{OnClickBg(false);};

		// Toggles are given ids i+1, 1..colorCount, so colour config ids are taken to run from 1
		// with no gaps.
		int colorCount = GCommunityBadgeBGColorConfig.getGDic().Count;
		for(int i=0;i<colorCount;i++)
		{
			GameObject toggleObject = GameObject.Instantiate(_model.Toggle.gameObject);
			InitToggle(toggleObject,i+1);
			GGameUtils.setCusParent(toggleObject.transform, _model.ToggleGroup.transform);
		}
		// The template toggle is only cloned and stays hidden.
		_model.Toggle.gameObject.SetActive(false);
		

		_frameMaxStep = GCommunityBadgeBorderConfig.getGDic().Count;
		_iconMaxStep = GCommunityBadgeIconConfig.getGDic().Count;
		_bgMaxStep = GCommunityBadgeDecorConfig.getGDic().Count;

		if(_communityBadgesView==null)
		{
			_communityBadgesView=new CommunityBadgesView(_model.communityBadgesView);
		}
		// Starts the preview and both swatches on colour 1 until a toggle or onEnter picks
		// another.
		_communityBadgesView.SetBgColor(1);
		SetImageColor(_model.icon_color.image, 1);
		SetImageColor(_model.bg_color.image, 1);
	}

	/// <summary>
	/// Loads the unselected and selected sprites for one colour and makes the toggle apply that
	/// colour to both swatches and the badge view when it turns on; turning off does nothing.
	/// </summary>
	private void InitToggle(GameObject obj,int index)
	{
		GCommunityBadgeBGColorConfig config = GCommunityBadgeBGColorConfig.getG(index);
		obj.transform.GetChild(0).GetComponent<ImageLoader>().load(config.unselect);
		obj.transform.GetChild(0).Find("Checkmark").GetComponent<ImageLoader>().load(config.select);
		obj.GetComponent<Toggle>().onValueChanged.AddListener((isOn)=>{
			if(isOn)
			{
				_bgColor = index;
				SetImageColor(_model.icon_color.image, _bgColor);
				SetImageColor(_model.bg_color.image, _bgColor);
				_communityBadgesView.SetBgColor(_bgColor);
			}
		});
	}


	private void OnClickSave()
	{
		// Must run before communityBadgeData is replaced, because CloseLog reads it as the
		// "before" state.
		CloseLog(true);
		communityBadgeData = new CommunityBadgeData();
		communityBadgeData.border = _frameStep;
		communityBadgeData.icon = _iconStep;
		communityBadgeData.decor = _bgStep;
		communityBadgeData.bgColor = _bgColor;
		Singleton<CommunityControl>.Instance.UpdateBadges(communityBadgeData,"");
		hme.dispatch(EventType.BadgeChange,communityBadgeData);
		hide();
	}

	/// <summary>
	/// Moves a 1-based id one place left or right with wraparound: with maxStep 5, step 1 going
	/// left gives 0, which becomes 0+5 = 5; step 5 going right gives 6, which becomes 6-5 = 1.
	/// </summary>
	private int Step(bool isLeft,int step,int maxStep)
	{
		int duanwei = step;
		if(isLeft)
		{
			duanwei = step-1;
		}
		else
		{
			duanwei = step+1;
		}

		if(duanwei>maxStep)
		{
			return duanwei-maxStep;
		}
		else if(duanwei<1)
		{
			return duanwei+maxStep;
		}
		return duanwei;
	}


	private void OnClickFrame(bool isLeft)
	{
		_frameStep = Step(isLeft,_frameStep,_frameMaxStep);
		SetFrame(_frameStep);
	}

	/// <summary>
	/// The side image changes only when the config exists and has a non-empty path, but the badge
	/// view always gets the id. SetIcon and SetBg below follow the same pattern.
	/// </summary>
	private void SetFrame(int step)
	{
		GCommunityBadgeBorderConfig config = GCommunityBadgeBorderConfig.getG(step);
		if(config!=null)
		{
			if(config.path.Length>0)
			{
				_model.frame.Image_mid.load(config.path);
			}
		}
		_communityBadgesView.SetBorder(step);
	}

	private void OnClickIcon(bool isLeft)
	{
		_iconStep = Step(isLeft,_iconStep,_iconMaxStep);
		SetIcon(_iconStep);
	}
	private void SetIcon(int step)
	{
		GCommunityBadgeIconConfig config = GCommunityBadgeIconConfig.getG(step);
		if(config!=null)
		{
			if(config.path.Length>0)
			{
				_model.icon.Image_mid.load(config.path);
			}
		}
		_communityBadgesView.SetIcon(step);
	}

	private void OnClickBg(bool isLeft)
	{
		_bgStep = Step(isLeft,_bgStep,_bgMaxStep);
		SetBg(_bgStep);
	}
	private void SetBg(int step)
	{
		GCommunityBadgeDecorConfig config = GCommunityBadgeDecorConfig.getG(step);
		if(config!=null)
		{
			if(config.path.Length>0)
			{
				_model.bg.Image_mid.load(config.path);
			}
		}
		_communityBadgesView.SetDecor(step);
	}

	/// <summary>
	/// A missing colour config is logged and leaves the image colour as it was; otherwise the
	/// config's HTML colour string is parsed and assigned.
	/// </summary>
	private void SetImageColor(Image img,int step)
	{
		GCommunityBadgeBGColorConfig config = GCommunityBadgeBGColorConfig.getG(step);
		if(config==null)
		{
			Ctrl.localLogError("配置未找到 GCommunityBadgeBGColorConfig id: " + step);
			return;
		}
		Color outColor;
		
		ColorUtility.TryParseHtmlString(config.color,out outColor);
		img.color = outColor;

	}


	protected override void onRefreshLanguage()
	{
		_model.frame.Text_title.setString(GTextEnum.Community_frame);
		_model.icon.Text_title.setString(GTextEnum.Community_pattern);
		_model.bg.Text_title.setString(GTextEnum.Community_model);
		_model.Button_save.setTextString(GTextEnum.Community_save);
	}
	
	
	protected override void dispose()
	{
		base.dispose();

		// Removes every toggle child's listener, since each one captures this UI instance.
		_communityBadgesView = null;
		
		if(_model!=null)
		{
			for(int i = 0;i < _model.ToggleGroup.transform.childCount;i++)
			{
				_model.ToggleGroup.transform.GetChild(i).gameObject.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
			}
			_model = null;
		}
	}

	protected override void onEnter()
	{
		base.onEnter();

		if(_showArgs!=null && _showArgs.Length>0)
		{
			// The first show argument is cast to CommunityBadgeData and becomes the saved state
			// that the logs report as "before".
			communityBadgeData = (CommunityBadgeData)_showArgs[0];
			_frameStep = communityBadgeData.border;
			_iconStep = communityBadgeData.icon;
			_bgStep = communityBadgeData.decor;
			_bgColor = communityBadgeData.bgColor;
		}
		else
		{
			// OpenLog and CloseLog read communityBadgeData, so it must exist even when no badge
			// was passed.
			if(communityBadgeData==null)
			{
				communityBadgeData = new CommunityBadgeData();
			}
			_frameStep = 1;
			_iconStep = 1;
			_bgStep = 1;
			_bgColor = 1;
		}
		SetFrame(_frameStep);
		SetIcon(_iconStep);
		SetBg(_bgStep);
		Ctrl.log(_model.ToggleGroup.transform.childCount);
		// Turns on the toggle whose child index equals _bgColor, which fires its listener and
		// reapplies the colour.
		for(int i = 0;i < _model.ToggleGroup.transform.childCount;i++)
		{
			if(_bgColor==i)
			{
				Ctrl.log(_bgColor);
				_model.ToggleGroup.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn = true;
			}
		}


		OpenLog();
	}

	private void OnClose()
	{
		CloseLog(false);
		hide();
	}


	protected override void onExit()
	{
		base.onExit();
	}

	/// <summary>
	/// The opening event is sent through both LogEvent and LogEventThinkData with the same before
	/// ids, ordered bgColor, border, decor, icon.
	/// </summary>
	private void OpenLog()
	{
		int[] szBeforeInfo = new int[] {communityBadgeData.bgColor,communityBadgeData.border,communityBadgeData.decor,communityBadgeData.icon};
		EventTracker.Instance().Add("badge_info_before",szBeforeInfo).LogEvent("communtiy_create_badge_open");
		EventTracker.Instance().Add("badge_info_before",szBeforeInfo).LogEventThinkData("communtiy_create_badge_open");
	}
	private void CloseLog(bool isSave)
	{
		int[] szBeforeInfo = new int[] {communityBadgeData.bgColor,communityBadgeData.border,communityBadgeData.decor,communityBadgeData.icon};
		// The after ids use the same order as the before ids, so each slot compares directly;
		// action is 1 for save and 0 for close.
		int[] szAfterInfo = new int[] {_bgColor,_frameStep,_bgStep,_iconStep};

		EventTracker.Instance().Add("action",isSave?1:0).Add("badge_info_before",szBeforeInfo).Add("badge_info_after",szAfterInfo).LogEvent("communtiy_create_badge_close");
		EventTracker.Instance().Add("action",isSave?1:0).Add("badge_info_before",szBeforeInfo).Add("badge_info_after",szAfterInfo).LogEventThinkData("communtiy_create_badge_close");
	}
}
