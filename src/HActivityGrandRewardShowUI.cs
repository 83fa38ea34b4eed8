/*
 * Shows an activity's grand-prize picture with an optional coin amount, through three RewardShow
 * entry points: a texture path alone, a texture with a reward id, or an activity function id with
 * an optional reward id. onEnter loads the picture and shows the coin badge only when the reward's
 * first item is currency 1. For function 715 it also shows a card-collection progress bar. Only
 * the function-id overload pauses the outer move control, while onExit always resumes it.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using UnityEngine.UI;
using Tripeaks.Framework.Utility;

public class HActivityGrandRewardShowUI : HGameUIBase
{
    private UIModel_activityGrandRewardShowUI _model;
    public HPlayer hme = HGameC.player;
    
    private int _rewardId = -1;
    
    private int _functionId;
    private string _imgShowPath;
    
    private Vector2 _rewardPos;
    private float _rewardScale;
    protected override UIModel createModel()
    {
        return _model = new UIModel_activityGrandRewardShowUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.btnClose.click = hide;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.imgShow.load(_imgShowPath);
	    _model.Text_tittle.setString(GTextEnum.PuzzleGameGrandPrize);
	    
        // The coin badge stays hidden when there is no reward id, no config, no items, or a first
        // item that is not currency 1.
        if (_rewardId <= 0 || RewardConfig.get(_rewardId) == null) _model.coin.gameObject.SetActive(false);
	    else {
        RewardConfig config = RewardConfig.get(_rewardId);
        if (config.items.Length <= 0)
        {
        _model.coin.gameObject.SetActive(false);
        Ctrl.localLog("@策划，没有副本大奖, reward id " + _rewardId);
        }
        else
        {
         GItemConfig item = GItemConfig.getG(config.items[0].key);
         if (!item.isTargetCurrency(1))
         {
            _model.coin.gameObject.SetActive(false);
            Ctrl.localLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + _rewardId);
            }
            else
            {
                _model.coin.gameObject.SetActive(true);
                _model.coin.transform.anchoredPosition = _rewardPos;
                _model.coin.transform.localScale = Vector3.one * _rewardScale;

                var simplifyNumberLength = NumberUtil.SimplifyNumberLength(config.items[0].value);
                _model.txtCoin.setString(simplifyNumberLength);
            }
        }
	    }

        // The slider is hidden by default and shown only for function 715 when CountCardNumber
        // returns true.
        _model.cardCollectSlider.setActive(false);
        // 卡片合成独有的显示
        if (_functionId == 715 &&
            hme.cardCollect.CountCardNumber(_functionId, out var maxNum, out var nowNum))
        {
            _model.cardCollectSlider.setActive(true);
            _model.Text_cardCollectSlider.setString($"{nowNum}/{maxNum}");
            // The mask width is the filled fraction of the image width. For example, 3 of 12 cards
            // gives 0.25, a quarter of the full bar; the value is clamped to the 0 to 1 range.
            float fillPercentage = MathUtils.clamp(nowNum / (float)maxNum, 0, 1);
            _model.Mask_cardCollectSlider.transform.sizeDelta = new Vector2(fillPercentage * _model.Image_cardCollectSlider.transform.sizeDelta.x, _model.Mask_cardCollectSlider.transform.sizeDelta.y);
            _model.Text_cardCollect.setString(GTextEnum.Cardcollect_new_1);
	    }
    }

    protected override void onExit()
    {
        base.onExit();
        HGameUI.gameOuter.MoveCtrlPause(false);
    }

    /// <summary>
    /// Clears the reward and function ids, so no coin badge and no card slider appear. An empty
    /// path returns before show().
    /// </summary>
    public void RewardShow(string texturePath)
    {
        _rewardId = -1;
        _functionId = 0;

        if (string.IsNullOrEmpty(texturePath))
        {
            return;
        }

        _imgShowPath = texturePath;
        show();
    }
    
    /// <summary>
    /// Resets the position and scale to their defaults so a coin shown through this overload does
    /// not inherit values from an earlier function-id call.
    /// </summary>
    public void RewardShow(string texturePath, int rewardId)
    {
        _rewardId = -1;
        _functionId = 0;
        _rewardPos = Vector2.zero;
        _rewardScale = 1.2f;

        if (string.IsNullOrEmpty(texturePath))
        {
            return;
        }

        _imgShowPath = texturePath;
        _rewardId = rewardId;
        show();
    }

    /// <summary>
    /// _rewardId is assigned only after a valid config is found, so a bad function id leaves it at
    /// -1. The default argument of -1 shows no coin.
    /// </summary>
    public void RewardShow(int pfunctionId, int rewardId = -1)
    {
        _functionId = pfunctionId;
        _rewardId = -1;
        _rewardPos = Vector2.zero;
        _rewardScale = 1.2f;
        // These returns happen after _functionId is stored, but the panel is not shown.
        if (pfunctionId <= 0) return;
        GActivityGrandRewardConfig config = GActivityGrandRewardConfig.getG(pfunctionId);
        if (config == null) return;
        _imgShowPath = config.bgPath;
        _rewardId = rewardId;

        if (config.posArr != null && config.posArr.Length != 0)
        {
            _rewardPos = new Vector2(config.posArr[0], config.posArr[1]);
        }

        // The scale stays at 1.2 unless the config gives a positive value.
        if (config.scale > 0)
            _rewardScale = config.scale;

        HGameUI.gameOuter.MoveCtrlPause(true);
        show();
    }
}
