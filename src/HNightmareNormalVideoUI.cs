/*
 * Runs a nightmare level mixed with a video. The intro video plays up to a configured pause point,
 * the card game is played over the paused frame, and clearing every desk card resumes the video. A
 * per-frame update watches the video time to start the game and to pause. Each card collected
 * through FlyToCollectBag moves a progress bar. Running out of playable cards reopens the level
 * entry, and the video's end finishes the game target once. The top and bottom panels start hidden
 * and slide in after the card intro event.
 */
using System;
using ShineEngine;
using DG.Tweening;
using Framework.Timeline;
using GamePlus.utils;
using Grow;
using Spine.Unity;
using Tripeaks.Utils;
using trip.weekend;
using UnityEngine;
using UnityEngine.UI;
using _HGame;
using TriPeaks.Gameplay;
using TriPeaks.Runtime;
using UnityEngine.Video;

public class HNightmareNormalVideoUI : HGameInnerUIBase
{
    public HPlayer hme = HGameC.player;

	private UIModel_nightmareNormalVideoUI _model;
    private GGameNightmareConfig _nightmareConfig;
    private MoveNightmareNormalVideoCardScene _scene;
    private VideoPlayTool _videoPlayTool;
    private int _cardCount;
    /// <summary>
    /// Width in UI units of the full progress bar; the mask width and the point's x are scaled to
    /// it.
    /// </summary>
    private const float SliderLength = 707;
    private bool _isStart;
    private bool _isGamePartComplete;
    /// <summary>
    /// Update handle; -1 means no update is registered.
    /// </summary>
    private int _videoUpdateIndex = -1;
    /// <summary>
    /// Handle of the fallback timer; while it is above zero no second timer is scheduled.
    /// </summary>
    private int _timeKey;
    /// <summary>
    /// Desk cards still to collect, set from the desk count when the game starts.
    /// </summary>
    private int _restCard = -1;
    private Vector2 _bottomPos;
    private Vector2 _topPos;

    protected override UIModel createModel()
    {
        return _model=new UIModel_nightmareNormalVideoUI();
    }

    protected override void registLogics()
    {
    }

    protected override void init()
    {
        base.init();
        // Event 689 arrives when the cards finish their intro animation, and it brings in the
        // panels.
        base.registPlayerEventListener(689, OnGameCardIntoAniEnd);

        _model.Button_close.click = OpenSet;
        InitAni();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _isStart = false;
        // Everything below needs the nightmare card scene; with any other scene the UI stays idle.
        if (HGameC.card.GetCardSceneBase() is MoveNightmareNormalVideoCardScene scene)
        {
            _scene= scene;
            _scene.SetNoUsefulCardCallback(OnNoUsefulCard);
            var nightmareId = CardConditionUtil.Instance.getNightmareId();
            _nightmareConfig = GGameNightmareConfig.getG(nightmareId);
            _videoPlayTool = _scene.VideoPlayTool;
            _videoPlayTool.PlayVideo(_nightmareConfig.startMV, false, OnComplete);
            if (_videoUpdateIndex > 0)
            {
                clearUpdate(_videoUpdateIndex);
            }
            
            // Times are compared in milliseconds. With mvPause 8000 the game starts at 7.0 s, so
            // cards deal during the last second, and the video pauses at 8.0 s. A frame that jumps
            // past 8 s still starts the game in the pause branch.
            _videoUpdateIndex = setUpdate(()=>
            {
                if (_videoPlayTool.Player.time*1000 >= _nightmareConfig.mvPause)
                {
                    clearUpdate(_videoUpdateIndex);
                    _videoUpdateIndex = -1;
                    _videoPlayTool.Player.Pause();
                    GMainC.audio.playSoundByID(274, true);
                    if (MainC.audio.musicSwitch)
                    {
                        GMainC.audio.pauseMusic(false);
                    }
                    if (!_isStart)
                    {
                        StartGame();
                    }
                }else if (_videoPlayTool.Player.time*1000 >= _nightmareConfig.mvPause-1000 && !_isStart)
                {
                    StartGame();
                }
            });
            
            PrepareAni();
            _isGamePartComplete = false;
        }
    }

    private void StartGame()
    {
        _isStart = true;
        _scene.allclickEnable(true, true);
        _scene.gameInnerCompleted();
        _scene.GameInitStart();
        _cardCount = _scene.getDeskCardCount();
        _restCard = _cardCount;
        // Equal counts draw an empty bar without a tween.
        RefreshProgress(_restCard, _restCard);
    }

    /// <summary>
    /// Called when the video ends, played or skipped. It finishes the target now and arms the
    /// fallback timer if the end state is still None.
    /// </summary>
    private void OnComplete(bool isSuccess,bool isSkip)
    {
        GameTargetComplete();
        GameTargetCompleteTimeOut();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    private void OpenSet()
    {
        ((UILogicBase)HGameUI.nightmareEndGame).show(false);
    }

    private void OnGameCardIntoAniEnd()
    {
        PlayPropShowAni();
        PlayTopAni();
    }

    private void GameTargetCompleteTimeOut()
    {
        if (_timeKey > 0)
            return;
        if (_scene.GetGameTargetPart().curEndState == TriPeaks.EnumDeclare.EndState.None)
        {
            _timeKey=setTimeOut(GameTargetComplete, 5000);
        }
    }
    private void GameTargetComplete()
    {
        // Runs the game-over at most once, and not at all if the target part already has an end
        // state.
        if (_scene.GetGameTargetPart().curEndState != TriPeaks.EnumDeclare.EndState.None)
            return;
        if (_isGamePartComplete)
            return;
        _isGamePartComplete = true;
        _scene.GetGameTargetPart().doNightmareNormalVideoGameOver();
    }

    public override Transform GetUITransRoot()
    {
        return _model.transform;
    }

    public override void FlyToCollectBag(int functionID, Transform trans)
    {
        base.FlyToCollectBag(functionID, trans);
        // Redraws from the current remaining count to one less before decrementing. With 10 cards
        // and 4 left, the bar moves from 6/10 to 7/10.
        RefreshProgress(_restCard,_restCard-1);
        _restCard--;
        if (_restCard == 0)
        {
            GameComplete();
        }
        else
        {
            // Checked in a later call rather than now. With no spare cards left and no match on
            // the desk, the no-useful-card path runs.
            TimeDriver.instance.callLater(() =>
            {
                if (_scene.isSpareListEmpty() && !_scene.deskHasMatchedCard())
                {
                    OnNoUsefulCard();
                }
            });
        }
    }

    private void GameComplete()
    {
        _scene.handDisappear();
        _scene.spareDisappear();
        // After 500 ms the panel animator is switched off so it no longer drives the panels the
        // tweens move below, and the paused video resumes.
        setTimeOut(() =>
        {
            var animator = _model.animator.transform.GetComponent<Animator>();
            animator.enabled = false;
            if (MainC.audio.musicSwitch)
            {
                GMainC.audio.pauseMusic(true);
            }
            _videoPlayTool.Player.Play();
            var localPosT = _model.top.transform.localPosition;
            _model.top.transform.DOLocalMove(new Vector2(localPosT.x, localPosT.y + 200), 0.3f);
            var localPosB = _model.bottom.transform.localPosition;
            _model.bottom.transform.DOLocalMove(new Vector2(localPosB.x, localPosB.y - 200), 0.3f);
            // A copy of the progress image flies to aimPos in FlyLayer's local space over flyTime
            // milliseconds, turning to flyRotation degrees, and is destroyed on arrival. Fewer
            // than two aimPos values skip this.
            if (_nightmareConfig.aimPos.Length >= 2)
            {
                var go = UnityEngine.Object.Instantiate(_model.Image_progress.gameObject,
                    _model.FlyLayer.transform);
                go.transform.position = _model.Image_progress.transform.position;
                var targetPos = new Vector2(_nightmareConfig.aimPos[0], _nightmareConfig.aimPos[1]);
                go.transform.DOLocalMove( targetPos, _nightmareConfig.flyTime / 1000f).SetEase(Ease.InQuart).OnComplete(() =>
                {
                    UnityEngine.Object.Destroy(go);
                });
                go.transform.DORotate(new Vector3(0f,0f,_nightmareConfig.flyRotation), _nightmareConfig.flyTime / 1000f);
            }
        },500);
    }

    private void RefreshProgress(int prev,int now)
    {
        // Converts remaining counts to collected counts, so the bar fills as cards go. With 10
        // cards, prev 4 and now 3 become 6 and 7, so the bar jumps to 424.2 and tweens to 494.9
        // over 0.5 s.
        prev = _cardCount - prev;
        now=_cardCount - now;
        var size = _model.progress_mask.transform.sizeDelta;
        _model.progress_mask.transform.sizeDelta = new Vector2((float)prev/_cardCount*SliderLength, size.y);
        _model.progress_point.transform.localPosition = new Vector2((float)prev/_cardCount*SliderLength, 0);
        // Only growth is animated; equal values leave the bar where it was just set.
        if (now > prev)
        {
            DOTween.To(()=>(float)prev, v =>
            {
                _model.progress_mask.transform.sizeDelta = new Vector2(v / _cardCount * SliderLength, size.y);
                _model.progress_point.transform.localPosition = new Vector2(v / _cardCount * SliderLength, 0);
            }, now, 0.5f);
        }
    }

    private void OnNoUsefulCard()
    {
        // Waits one second, logs the end with 0, then reopens the level entry.
        setTimeOut(()=>
        {
            GamePlusLog.Instance.logNightmareNormalVideoEnd(0);
            HGameUI.nightmareEnterLevel.Open(false, true);
        },1000);
    }

    private void InitAni()
    {
        // Captures the designed panel positions once at init. Every later slide is measured from
        // them, so the ±200 move at game end does not add up across runs.
        _bottomPos = _model.bottom.transform.anchoredPosition;
        _topPos = _model.top.transform.anchoredPosition;
    }
    
    private void PrepareAni()
    {
        _scene.allclickEnable(false, false);

        // Hides the panels by offsetting them from the designed positions (bottom 366 down, top
        // 350 up) until the card intro ends; clicks stay off until StartGame.
        _model.bottom.transform.anchoredPosition = new Vector3(_bottomPos.x,_bottomPos.y - 366, 0);
        
        _model.top.transform.anchoredPosition = new Vector3(_topPos.x, _topPos.y + 350, 0);
    }

    private void PlayPropShowAni()
    {
        // Resetting to the hidden spot first makes the slide start there, whatever position the
        // panel had.
        _model.bottom.transform.anchoredPosition = new Vector3(_bottomPos.x,_bottomPos.y - 366, 0);

        _model.bottom.transform.DOAnchorPosY(_bottomPos.y, 0.8f);
    }
    
    private void PlayTopAni()
    {
        _model.top.transform.anchoredPosition = new Vector3(_topPos.x, _topPos.y + 350, 0);

        _model.top.transform.DOAnchorPosY(_topPos.y, 0.8f);
    }
}
