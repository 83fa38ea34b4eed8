/*
 * Shows a gift-pack popup in two stages. In the first stage the player picks one of three
 * discounts; in the second, a reward view plays out in a set order of animations and offers a
 * purchase. onEnter resolves the pack config and shop id and marks the default discount. It then
 * plays an entry pose and opens the background "yun" animation after 1500 ms, or sooner when event
 * 625 fires. Choosing a discount copies it into a flying view and fills item elements from the
 * reward config. It then chains a white fade, the fly, a gold count-up and item pop-ins, disabling
 * touch during each stage. Receiving starts a purchase, and event 558 then closes the UI.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class HDegradedGiftPackUI : HGameUIBase
{
    /// <summary>
    /// Read once when the instance is built; every player call in this class goes through this
    /// reference.
    /// </summary>
    public HPlayer hme=HGameC.player;

    UIModel_degradedGiftPackUI _model;

    /// <summary>
    /// Index into _discountViews and discountArr (0 to 2); onEnter sets it from the config default,
    /// and -1 means no selection, which onExit sets.
    /// </summary>
    private int _cacheDiscountId = 0;
    private List<hotfix.DegradedGiftPackDiscountView> _discountViews = new List<hotfix.DegradedGiftPackDiscountView>();

    /// <summary>
    /// Copy of the chosen discount button that animates back to _discountViewFlyPos, which is its
    /// own anchored position recorded in init.
    /// </summary>
    private hotfix.DegradedGiftPackDiscountView _cacheFlyDiscountView = null;
    private Vector2 _discountViewFlyPos = Vector2.zero;

    protected override UIModel createModel()
    {
        return _model = new UIModel_degradedGiftPackUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    public void TestLog(string message,System.Action handle = null)
    {
    }

    private int _giftPackId = 0;
    private GDegradedGiftPackConfig _giftPackConfig;
    private int _rmbShopIndex;
    private int _rmbShopId;

    /** 点击计时器 */
    private TimePassData _clickTimePassData = TimePassData.createForOver(500);

    private Animator _animator;
    private Animator _animatorYun;

    private bool _isReceive = false;
    private bool _isOpen = false;

    /// <summary>
    /// Seconds for the first cloud scale-in after opening.
    /// </summary>
    private float _openYunDuration = 1f;

    private Sequence _openYunSequence;
    private Tweener _normalYunSequence;

    private StringBuilder _discountSB = new StringBuilder();
    private StringBuilder _goldSB = new StringBuilder();

    private Sequence _itemSequence;

    protected override void init()
    {
        base.init();
        registPlayerEventListener(558, OnAwesomeItemClose);
        registPlayerEventListener(625, OnUIHide);
        _model.Button_choose.click = OnButtonChooseClick;
        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_recive.click = OnButtonReceiveClick;
        // Views are added in order so list index i matches the index passed to RegisterLister and
        // the discountArr entry shown on it.
        _discountViews.Add(new hotfix.DegradedGiftPackDiscountView(_model.Btn_1));
        _discountViews.Add(new hotfix.DegradedGiftPackDiscountView(_model.Btn_2));
        _discountViews.Add(new hotfix.DegradedGiftPackDiscountView(_model.Btn_3));
        _cacheFlyDiscountView = new hotfix.DegradedGiftPackDiscountView(_model.Btn_cache);
        for (int i = 0; i < _discountViews.Count; i++)
        {
            _discountViews[i].RegisterLister(i, OnDiscountViewClick);
            _discountViews[i].SetSelectState(false);
        }
        // Captured before the fly view is ever moved, so later flights always end at the home
        // position.
        _discountViewFlyPos = _cacheFlyDiscountView.GetTrans.anchoredPosition;
        // Hidden template; CreateItemCommon3 clones it for each reward item.
        _model.itemCommon4.setActive(false);
        _animator = _model.animator.gameObject.GetComponent<Animator>();
        _animatorYun = _model.animatorYun.gameObject.GetComponent<Animator>();
    }

    protected override void dispose()
    {
        base.dispose();
        if (_discountViews != null)
        {
            for (int i = 0; i < _discountViews.Count; i++)
            {
                _discountViews[i].Dispose();
            }
            _discountViews.Clear();
        }
    }

    protected override void onEnter()
    {
        base.onEnter();
        bool isTest = false;
        // When present, the first show argument is cast to bool and selects test mode.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            isTest = (bool)_showArgs[0];
        }
        _isOpen = false;
        if (isTest)
        {
            // Test mode takes the first config in the dictionary's value list and shop index 0.
            var id = GDegradedGiftPackConfig.getGDic().getValues()[0].id;
            _giftPackId = id;
            _giftPackConfig = GDegradedGiftPackConfig.getG(_giftPackId);
            _rmbShopIndex = 0;
            _rmbShopId = _giftPackConfig.rmbShopIDs[_rmbShopIndex];
        }
        else
        {
            _giftPackId = hme.degradedGiftPack.GetGiftPackId();
            // -1 means there is no pack to offer, so the UI closes before any state is set.
            if (_giftPackId == -1)
            {
                hide();
                return;
            }
            _giftPackConfig = GDegradedGiftPackConfig.getG(_giftPackId);
            var user = hme.degradedGiftPack.GetGiftPackData(_giftPackConfig.functionID);
            TestLog($"id:{user.id}, showIndex:{user.showIndex}, showTime:{user.showTime}");
            // The shop slot is one past the stored showIndex, e.g. showIndex 0 selects
            // rmbShopIDs[1]; log calls pass _rmbShopIndex+1 as a one-based index.
            _rmbShopIndex = user.showIndex + 1;
            _rmbShopId =_giftPackConfig.rmbShopIDs[_rmbShopIndex];
        }

        _cacheDiscountId = _giftPackConfig.discountDefalutIndex;
        _cacheFlyDiscountView.SetActive(false);
        _model.selectView.setActive(true);
        _model.rewardView.setActive(false);
        _model.BG_2.setActive(false);
        _model.BG_white.setActive(false);
        // The select view sits at sibling 4 while choosing; OpenRewardViewAni lowers it to 2.
        _model.selectView.transform.SetSiblingIndex(4);
        for (int i = 0; i < _discountViews.Count; i++)
        {
            // Each label shows the raw config value, e.g. 30 becomes "30%".
            _discountViews[i].GetText.text = $"{_giftPackConfig.discountArr[i]}%";
            _discountViews[i].SetSelectState(_cacheDiscountId == i);
        }

        _isReceive = false;
        //播放一个看起来啥也不干的start动作，主要为了第一次开出来有一点弹窗的入场动作
        _animator.SetInteger("normal", 1);
        // Backgrounds start at 2.1 scale so OpenYunAni can shrink them to 1.
        _model.BG_3.transform.localScale = new Vector3(2.1f, 2.1f);
        _model.BG_4.transform.localScale = new Vector3(2.1f,2.1f);
        PlaySoundByID(306);
        hme.degradedGiftPack.logDegradedGiftPackOpen(_rmbShopIndex + 1);
        //延迟播放真实弹开动画
        setTimeOut(() => { OpenView(); }, 1500);
    }
    

    protected override void onExit()
    {
        base.onExit();
        // With -1, a choose click does nothing until a discount is clicked again, and
        // OnDiscountViewClick skips deselecting.
        _cacheDiscountId = -1;
        // Cloned item elements are destroyed, so the next OpenRewardView builds new ones.
        for (int i = 0; i < _itemCommon4s.Count; i++)
        {
            if(_itemCommon4s[i].gameObject != null)
                GameObject.Destroy(_itemCommon4s[i].gameObject);
        }
        _itemCommon4s.Clear();
        ClearYunTweener();
        PlaySoundByID(1);
    }

    private void OnDiscountViewClick(int index)
    {
        PlaySoundByID(307);
        // Re-clicking the selected discount only plays the sound.
        if (_cacheDiscountId == index)
        {
            return;
        }
        if (_cacheDiscountId != -1)
        {
            _discountViews[_cacheDiscountId].SetSelectState(false);
        }
        _discountViews[index].SetSelectState(true);
        _cacheDiscountId = index;
    }

    //点击选择
    private void OnButtonChooseClick()
    {
        PlaySoundByID(307);
        if (_cacheDiscountId < 0)
        {
            return;
        }
        var discountView = _discountViews[_cacheDiscountId];
        // The fly view takes the chosen button's sprite, text and position, so its flight starts
        // where the selection sits.
        _cacheFlyDiscountView.GetImage.sprite = discountView.GetImage.sprite;
        _cacheFlyDiscountView.GetText.text = discountView.GetText.text;
        _cacheFlyDiscountView.SetActive(true);
        _cacheFlyDiscountView.GetTrans.anchoredPosition = discountView.GetTrans.anchoredPosition;
        _cacheFlyDiscountView.SetSelectState(false);
        int value = _giftPackConfig.discountArr[_cacheDiscountId];
        hme.degradedGiftPack.logDiscountChoose(value, _rmbShopIndex + 1);
        OpenRewardView();
    }
    //点击关闭
    private void OnButtonCloseClick()
    {
        hme.degradedGiftPack.logDegradedGiftPackClose(_rmbShopIndex+1, _rmbShopId);
        hide();
    }

    private void SetScreenClickActive(bool active)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }

    //点击领取
    private void OnButtonReceiveClick()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        // If the online check fails, the method returns before _isReceive is set, so event 558
        // will not close the UI.
        if (!(hme.hsystem.checkOnline(true)))
            return;
        // Set before purchasing so the 558 event handler knows to hide.
        _isReceive = true;
        HGameC.purchase.Purchase(_rmbShopId, null, _giftPackConfig.functionID, 0, "", -1, -1, $"{_giftPackConfig.functionID}");
        hme.degradedGiftPack.logDegradedGiftPackBuy(_rmbShopIndex+1, _giftPackConfig.id, _rmbShopId);
    }

    //会弹出收集弹窗
    private void OnAwesomeItemClose()
    {
        // Only closes when the receive button was pressed during this showing.
        if (_isReceive)
        {
            hide();
        }
    }

    private void OnUIHide(object InId)
    {
        OpenView();
    }

    private void OpenView()
    {
        if (_isOpen)
        {
            return;
        }
        _isOpen = true;
        _animator.SetInteger("normal", 2);
        OpenYunAni(_openYunDuration);
    }

    private void ClearYunTweener()
    {
        // Only playing tweens are killed; Kill(false) does not jump to the end, so OnComplete
        // callbacks do not run, and OnKill clears the field.
        if (_openYunSequence != null && _openYunSequence.IsPlaying())
        {
            _openYunSequence.Kill(false);
        }
        if (_normalYunSequence != null && _normalYunSequence.IsPlaying())
        {
            _normalYunSequence.Kill(false);
        }
    }

    /// <summary>
    /// Resets UV offsets and the 2.1 scale, shrinks both backgrounds to 1 over the duration, and
    /// then starts the endless scroll.
    /// </summary>
    private void OpenYunAni(float duration)
    {
        ClearYunTweener();
        _openYunSequence = DOTween.Sequence();
        _model.BG_4.rawImage.uvRect = new Rect(0, 0, 1, 1f);
        _model.BG_3.rawImage.uvRect = new Rect(0, 0, 1, 1f);
        _model.BG_3.transform.localScale = new Vector3(2.1f, 2.1f);
        _model.BG_4.transform.localScale = new Vector3(2.1f,2.1f);
        _openYunSequence.Join(_model.BG_3.transform.DOScale(Vector3.one, duration));
        _openYunSequence.Join(_model.BG_4.transform.DOScale(Vector3.one, duration));
        _openYunSequence.OnComplete(() =>
        {
            NormalYunAni();
        }).OnKill(() =>
        {
            _openYunSequence = null;
        });
    }

    private void NormalYunAni()
    {
        _model.BG_3.rawImage.uvRect = new Rect(0, 0, 1, 1f);
        _model.BG_4.rawImage.uvRect = new Rect(0, 0, 1, 1f);
        float curValue = 0;
        float endValue = 1;
        // Tweens the UV x offset from 0 to 1 over 20 seconds, linearly, restarting forever, which
        // scrolls both background textures sideways.
        _normalYunSequence = DOTween.To(() => curValue, x => {
                curValue = x;
                _model.BG_3.rawImage.uvRect = new Rect(curValue, 0, 1, 1f);
                _model.BG_4.rawImage.uvRect = new Rect(curValue, 0, 1, 1f);
            }, endValue, 20f)
            .OnComplete(() =>
            {
                _model.BG_3.rawImage.uvRect = new Rect(endValue, 0, 1, 1f);
                _model.BG_4.rawImage.uvRect = new Rect(endValue, 0, 1, 1f);
            })
            .SetLoops(-1, LoopType.Restart)
            .SetEase(Ease.Linear);
    }

    /// <summary>
    /// Timeline for duration 1: touch is disabled, and the white overlay fades in for 0.5 s. At
    /// full white the views are swapped, then it fades out for 0.5 s. Meanwhile the fly view moves
    /// home over 1 s, then touch is re-enabled and the gold stage starts.
    /// </summary>
    private void OpenRewardViewAni(float duration)
    {
        PlaySoundByID(309);
        SetScreenClickActive(false);
        _model.selectView.transform.SetSiblingIndex(2);
        _model.BG_white.setActive(true);
        _model.Text_gold.transform.parent.gameObject.SetActive(false);
        _model.Button_recive.setActive(false);
        _model.BG_white.rawImage.color = new Color(1, 1, 1, 0);
        //折扣动画
        _cacheFlyDiscountView.GetTrans.DOAnchorPos(_discountViewFlyPos, duration).OnComplete(() =>
        {
            SetScreenClickActive(true);
            RewardViewGoldAni();
        });
        _model.BG_white.setActive(true);
        _model.BG_white.rawImage.DOFade(1, duration / 2).OnComplete(() =>
        {
            _model.selectView.setActive(false);
            _model.rewardView.setActive(true);
            _model.BG_2.setActive(true);
            _model.Text_gold.transform.parent.gameObject.SetActive(true);
            _model.Text_gold.setString(_giftPackConfig.defalutGoldNum.ToString());
            _model.Button_recive.setActive(true);
             _model.BG_white.rawImage.DOFade(0, duration / 2);
        });
    }

    private void RewardViewGoldAni()
    {
        SetScreenClickActive(false);
        if (_model.spine_baoxiang.skeleton.AnimationState.Data.SkeletonData.FindAnimation("baoxiang1") != null)
            _model.spine_baoxiang.skeleton.AnimationState.SetAnimation(0, "baoxiang1", false);
        _model.spine_baoxiang.skeleton.color = Color.white;
        float duration = 1f;
        // The first reward item is the gold amount, which OpenRewardView checks is currency 1; the
        // display counts up from defalutGoldNum to it over 1 s.
        int goldNum = rewardConfig.items[0].value;
        int curGoldNum = _giftPackConfig.defalutGoldNum;
        _model.Text_gold.setString(curGoldNum.ToString());
        PlaySoundByID(308);
        DOTween.To(() => curGoldNum, x =>
        {
            _goldSB.Clear();
            curGoldNum = x;
            SetGoldStr(curGoldNum);
            _model.Text_gold.setString(_goldSB.ToString());
        }, goldNum, duration).OnComplete(() =>
        {
            _goldSB.Clear();
            curGoldNum = goldNum;
            SetGoldStr(goldNum);
            _model.Text_gold.setString(_goldSB.ToString());
            SetScreenClickActive(true);
            RewardViewItemAni();
        });
        // Runs alongside the gold count, moving the fly text from discountAddArr[0] to
        // discountAddArr[1].
        DiscountAni(1, duration);
        // After 2000 ms the chest spine fades to transparent over 0.3 s.
        setTimeOut(() =>
        {
            _model.spine_baoxiang.skeleton.DOColor(new Color(1, 1, 1, 0), 0.3f);
        }, 2000);    }

    /// <summary>
    /// Items start at scale zero and pop in one after another, each after a 0.3 s delay. Each
    /// pop-in's start advances the discount from discountAddArr[itemIndex-1] to [itemIndex].
    /// itemIndex starts at 2 and rises on each completion, so discountAddArr needs at least item
    /// count + 2 entries.
    /// </summary>
    private void RewardViewItemAni()
    {
        SetScreenClickActive(false);
        for (int i = 0; i < _itemCommon4s.Count; i++)
        {
            _itemCommon4s[i].setActive(true);
            _itemCommon4s[i].transform.localScale = Vector3.zero;
        }
        _itemSequence = DOTween.Sequence();
        int itemIndex = 2;
        for (int i = 0; i < _itemCommon4s.Count; i++)
        {
            _itemSequence.Append(_itemCommon4s[i].transform.DOScale(Vector3.one, 0.3f).OnStart(() =>
            {
                PlaySoundByID(4);
                DiscountAni(itemIndex, 0.3f);
            }).OnComplete(() => { itemIndex++; }).SetDelay(0.3f));
        }
        
        _itemSequence.OnComplete(() =>
        {
            SetScreenClickActive(true);
        }).OnKill(() =>
        {
            _itemSequence = null;
        });
    }

    private void DiscountAni(int itemIndex, float duration)
    {
        // Indexes below 1 are ignored because the start value is read at itemIndex - 1.
        if (itemIndex < 1)
        {
            return;
        }
        int curValue = _giftPackConfig.discountAddArr[itemIndex - 1];
        int endValue = _giftPackConfig.discountAddArr[itemIndex];
        DOTween.To(() => curValue, x =>
        {
            _discountSB.Clear();
            curValue = x;
            _discountSB.Append(curValue.ToString());
            _discountSB.Append("%");
            _cacheFlyDiscountView.GetText.text = _discountSB.ToString();
        }, endValue, duration).OnComplete(() =>
        {
            _discountSB.Clear();
            _discountSB.Append(endValue .ToString());
            _discountSB.Append("%");
            _cacheFlyDiscountView.GetText.text = _discountSB.ToString();
        });
        
    }

    /// <summary>
    /// Inserts a comma before every digit that has a multiple of 3 digits after it, e.g. 1234567
    /// (length 7) gets commas at i=1 and i=4, giving "1,234,567"; up to 3 digits are written
    /// plainly.
    /// </summary>
    private void SetGoldStr(int gold)
    {
        _goldSB.Clear();
        var str = gold.ToString();
        var length = str.Length;
        if (length <= 3)
        {
            _goldSB.Append(gold.ToString());
        }
        else
        {
            for (int i = 0; i < length; i++)
            {
                if (i == 0)
                {
                    _goldSB.Append(str[i]);
                }
                else
                {
                    if ((length - i)%3 == 0)
                    {
                        _goldSB.Append(",");
                    }
                    _goldSB.Append(str[i]);
                }
            }
        }
    }

    /// <summary>
    /// Reusable elements; reward item i (i ≥ 1) uses slot i-1, because item 0 is the gold.
    /// </summary>
    private List<UIElement_itemCommon4> _itemCommon4s = new List<UIElement_itemCommon4>();

    private GRmbShopConfig rmbShopConfig;
    private RewardConfig rewardConfig;
    private void OpenRewardView()
    {
        rmbShopConfig = GRmbShopConfig.getG(_rmbShopId);
        rewardConfig = RewardConfig.get(rmbShopConfig.rewardID);
        // With no reward items, an error is logged and the view stays on the select stage.
        if (rewardConfig.items == null || rewardConfig.items.Length == 0)
        {
            Ctrl.localLogError($"降级礼包奖励没有配置物品rmbShop:{_rmbShopId}, rewardID:{rmbShopConfig.rewardID}");
            return;
        }
        var itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
        // The first reward must be currency 1 (gold); otherwise an error is logged and the method
        // returns.
        if (!itemConfig.isTargetCurrency(1))
        {
            Ctrl.errorLog("@策划，降级礼包,忘记奖励第一个是金币的约定了吗, reward id " + rmbShopConfig.rewardID);
            return;
        }
        FbEventLog.Instance.log_view_content(_rmbShopId);
        //创建item
        for (int i = 1; i < rewardConfig.items.Length; i++)
        {
            // A slot is missing when i exceeds Count, e.g. i=1 with an empty list, so a clone is
            // added.
            if (i > _itemCommon4s.Count)
            {
                _itemCommon4s.Add(CreateItemCommon3());
            }
            UIElement_itemCommon4 itemCommon3 = _itemCommon4s[i - 1];
            itemCommon3.setActive(true);
            itemConfig = GItemConfig.getG(rewardConfig.items[i].key);
            itemCommon3.Image_item.load(itemConfig.icon);
            if (itemConfig.isShopGiftTimeLimit())
            {
                itemCommon3.timeLimit.setActive(true);
                itemCommon3.downText.setActive(false);
                // The third value of the first use action is divided by 60. For example, 1800
                // becomes 30 and shows "30m", while 7200 becomes 120 and shows "2h".
                int timeLimit = itemConfig.useActions[0][2] / 60;
                if (timeLimit <= 60)
                {
                    itemCommon3.Text_time.text.text = timeLimit.ToString() + "m";
                }
                else
                {
                    itemCommon3.Text_time.text.text = (timeLimit / 60).ToString() + "h";
                }
            }
            else
            {
                itemCommon3.timeLimit.setActive(false);
                itemCommon3.downText.setActive(true);
                itemCommon3.downText.setString($"x{rewardConfig.items[i].value.ToString()}");
            }
        }
        // All slots are hidden again; RewardViewItemAni re-activates them at scale zero for the
        // pop-in.
        for (int i = 0; i < _itemCommon4s.Count; i++)
        {
            _itemCommon4s[i].setActive(false);
        }
        // The fly text starts at the first step of discountAddArr, which DiscountAni then counts
        // upward.
        _cacheFlyDiscountView.GetText.text = $"{_giftPackConfig.discountAddArr[0]}%";
        // Both animations run for 1 s, and the cloud animation restarts from 2.1 scale behind the
        // reward view.
        OpenRewardViewAni(1f);
        OpenYunAni(1f);
        hme.degradedGiftPack.ShowCompleteRequest(_giftPackConfig.functionID);
    }

    /// <summary>
    /// Clones the hidden template under the same parent, so clones share its layout.
    /// </summary>
    private UIElement_itemCommon4 CreateItemCommon3()
    {
        var element = new UIElement_itemCommon4(){name = "itemCommon3"};
        element.init(GameObject.Instantiate(_model.itemCommon4.gameObject, _model.itemCommon4.transform.parent));
        return element;
    }
    
}
