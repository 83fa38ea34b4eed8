/*
 * A panel for visiting another player's community home. It shows the owner's name, head, like
 * count and a beautification score summed from the decorations. SetPlayerData must run before
 * opening, because onEnter reads _showData and _decorateDoMap. Likes build up locally with each
 * click and are sent as one batch in onExit. For robot owners the panel shows an infinity sign and
 * the configured NPC name and head, and never sends likes.
 */
using ShineEngine;
using Tripeaks.Framework.Utility;
using UnityEngine;

public class HCommunityVisitUI : HGameUIBase
{
	/** 客户端player */
	public HPlayer hme = HGameC.player;
	/** ui model */
	private UIModel_communityVisitUI _model;
    private long _playerId;
    int _likeNum;
    int _lastLikeNum;
    private HRoleShowData _showData;
    /// <summary>
    /// The like effect plays for this many milliseconds after the last click.
    /// </summary>
    private int _effTime = 3000;
    private ParticleSystem _particle;
    /** 定时，赞超时定时 */
    private int _timerId;

    private IntObjectMap<DecorateData> _decorateDoMap;

    private bool isRobot;

    protected override UIModel createModel()
    {
	    return _model = new UIModel_communityVisitUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
	    base.init();

        _model.Button_close.click = Close;
		_model.Button_like.click = OnClickLike;
		_particle = _model.Effect_like.transform.GetComponent<ParticleSystem>();
    }

    protected override void onEnter()
    {
        base.onEnter();
	    _model.Text_beautification.setString(NumberUtil.SimplifyNumberLength(GetBeautification())); 
	    isRobot = BaseGameUtils.isRobot(_showData.playerID);
        if (isRobot)
        {
	        // A robot's like count is always shown as a large infinity sign.
	        _model.Text_like.setString("<size=72>∞</size>");
            GCommunityConfig config = GCommunityConfig.getG(1);
            _model.Text_name.setString(config.npcName);
            _model.Image_head.load(config.headPath);
            return;
        }
        _model.Text_name.setString(_showData.name);
        _model.Text_like.setString(NumberUtil.SimplifyNumberLength(_lastLikeNum));
        SetHead();
    }

	private void Close()
	{
		// Closing goes through CommunityControl.QuitScene, which is given hide as its callback.
		Singleton<CommunityControl>.Instance.QuitScene(hide);
	}
	
	private void OnClickLike()
	{
		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}
		// Each click restarts the 3000 ms timer, so the particles stop 3 s after the last click,
		// not the first.
		clearTimeOut(_timerId);
		_timerId = setTimeOut(() =>
		{
			_particle.Stop();
		}, _effTime);
		if (!_particle.isPlaying)
		{
			_particle.Play();
		}
		_likeNum++;
		// The label shows the server count plus local clicks, e.g. 40 + 3 = 43.
		_model.Text_like.setString(isRobot? "<size=72>∞</size>": (_lastLikeNum + _likeNum).ToString());
	}
	
	private void SendLikeToServer()
	{
		// Nothing is sent when there were no clicks or the owner is a robot.
		if(_likeNum <= 0 || isRobot)
		{
			return;
		}
		LikeCommunityHomeRequest.create(_showData.playerID,_likeNum).send();
	}
	
	public HCommunityVisitUI SetPlayerData(RoleSocialData roleSocial, IntObjectMap<DecorateData> decorateDoMap, int likeNum)
	{
		_decorateDoMap = decorateDoMap;
		_showData = (HRoleShowData)roleSocial.showData;
		_playerId = roleSocial.showData.playerID;
		
		// Local clicks restart from 0 for each visit, and likeNum is the count the server already
		// holds.
		this._likeNum = 0;
		this._lastLikeNum = likeNum;
		return this;
	}

	private void SetHead()
	{
		if (_showData != null)
		{
			HGameC.playerUtil.SetHeadImg(_model.Image_head.imageLoader, _showData,new Vector2(108,108));
			_model.Image_border.load(GRoleSkinConfig.getG(GRoleSkinConfig.TYPE_BORDER,_showData.frameID).iconPath);
		}
	}

	private int GetBeautification()
	{
		int beautification = 0;
		// Adds up the beautification of each placed item across all decorations, and items with no
		// config add nothing.
		foreach (var VARIABLE in _decorateDoMap)
		{
			foreach (var item in VARIABLE.itemInfos)
			{
				GDecorateItemConfig config = GDecorateItemConfig.getG(item.itemId);
				if(config != null)
				{
					beautification += config.beautification;
				}
			}
		}
		return beautification;
	}

	protected override void onExit()
	{
		base.onExit();
		SendLikeToServer();
	}
	
	protected override void dispose()
	{
		base.dispose();
       
	}
}
