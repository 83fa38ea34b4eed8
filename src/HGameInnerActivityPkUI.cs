/*
 * Plays a short versus banner for function 989 that compares the player's current round score with
 * the robot's. onEnter reads the player's pk data and level config, fills both sides, slides them
 * in from their start markers and hides the UI after 1200.
 */
using UnityEngine;
using ShineEngine;
using DG.Tweening;
public class HGameInnerActivityPkUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	
	private UIModel_gameInnerActivityPkUI _model;

	private PkData pkData;
	private GPkLevelConfig levelConfig;

	private long robotScore;
	private int offect;

	private Vector3 leftEndPos;
	private Vector3 rightEndPos;
	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerActivityPkUI();
	}
	
	/** 注册逻辑处理 */
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		// End positions are read from the layout once, so PlayAnim can reset both sides to the
		// start markers on every entry and slide them back over 0.3.
		leftEndPos = _model.left.transform.localPosition;
		rightEndPos = _model.right.transform.localPosition;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		efq = 989;
		pkData = hme.pk.getHPartData().funcMap[989];
		levelConfig = GPkLevelConfig.getG(989,pkData.level);

		_model.spine.PlayAnim("pk1",false);
		RushLeft();
		RushRight();

		setTimeOut(hide,1200);

		PlayAnim();
	}

	private void PlayAnim()
	{
		_model.left.transform.localPosition = _model.leftStart.transform.localPosition;
		_model.right.transform.localPosition = _model.rightStart.transform.localPosition;

		_model.left.transform.DOLocalMove(leftEndPos, 0.3f);

		_model.right.transform.DOLocalMove(rightEndPos, 0.3f);
	}

	private void RushLeft()
	{
		HGameC.playerUtil.SetHeadImg(_model.leftIcon.imageLoader, _model.leftIcon.transform.sizeDelta);
		_model.leftName.setString(GGameUtils.SubName(hme.role.name));
		_model.leftScore.setString(pkData.currRoundScore.ToString());
		// The crown goes only to a strictly higher score; on a tie neither side shows one, because
		// RushRight uses the opposite strict comparison.
		_model.leftking.setActive(pkData.currRoundScore > hme.pk.GetRobotScore());
	}

	private void RushRight()
	{
		GRobotRankConfig rankConfig=GRobotRankConfig.getG(GPkRobotConfig.getG(pkData.robotId).robtRankID);
		_model.rightIcon.load(rankConfig.avatar);
		_model.rightName.setString(rankConfig.name);
		_model.rightScore.setString(hme.pk.GetRobotScore().ToString());
		_model.rightking.setActive(pkData.currRoundScore < hme.pk.GetRobotScore());
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
