/*
 * Plays a reward reveal over a dimmed background. Each reward id becomes a row of item icons that
 * pop in one by one, then fly to the caller's gift positions while the background fades out.
 * onEnter reads the positions, reward ids and two optional callbacks from the show arguments.
 * RefreshUI builds one RewardItemView per reward, and PlayAni puts every tween on one DOTween
 * sequence. When that sequence completes, an effect spawns at each gift position and the gift
 * callback runs. After a delay the effects are destroyed, the hide callback runs and the panel
 * hides.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class HJoinActivityDisplayItemUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    List<Vector3> _giftPositions = new List<Vector3>() ;
    List<int> _rewardIds = new List<int>();
    List<RewardItemView> _rewardItemViews = new List<RewardItemView>();
    UIModel_joinActivityDisplayItemUI _model;
    Action _giftShowAction;
    Action _hideAction;
    protected override ShineEngine.UIModel createModel()
    {
	    return _model = new UIModel_joinActivityDisplayItemUI();
    }

    protected override void registLogics()
    {
	    base.registLogics();
    }
    /// <summary>
    /// Alpha the background image has in the prefab; every fade in this panel runs between 0 and
    /// this value, so the designed dim level is kept.
    /// </summary>
    float _maskAlpha;
    protected override void init()
    {
	    base.init();
	    _maskAlpha = _model.Image_Bg.image.color.a;
	    // Read before any clone is made, because AniPrepare sets each clone's scale to zero and
	    // the pop tween grows it back to this value.
	    _startItemScale = _model.itemCommon2.transform.localScale;
	    // The templates stay hidden; only the clones made by RewardItemView are shown.
	    _model.itemHorizontal.setActive(false);
        _model.itemCommon2.setActive(false);
    }

    protected override void dispose()
    {
	    base.dispose();
    }

    protected override void onEnter()
    {
	    base.onEnter();
	    // Positions and reward ids are both required; the third and fourth arguments, the
	    // gift-show and hide callbacks, are optional.
	    if (_showArgs.Length < 2)
	    {
		    hide();
		    return;
	    }

	    _giftPositions = (List<Vector3>)_showArgs[0];
	    _rewardIds = (List<int>)_showArgs[1];
	    _giftShowAction = _showArgs.Length > 2 ? (Action)_showArgs[2] : null;
	    _hideAction = _showArgs.Length > 3 ? (Action)_showArgs[3] : null;
	    RefreshUI() ;
    }

    protected override void onExit()
    {
	    base.onExit();
	    // Kills any running animation so its completion callbacks cannot fire after exit; then
	    // every row and item clone is destroyed.
	    _sequence?.Kill();
	    if(_rewardItemViews!=null){
		    
		    for (int i = 0; i < _rewardItemViews.Count; i++)
		    {
			    _rewardItemViews[i].Dispose();
		    }
		    _rewardItemViews.Clear();
	    }
    }

    void RefreshUI()
    {
        _model.Image_Bg.setAlpha(0);
        DOTween.To(() => { return 0f; }, x => { _model.Image_Bg.setAlpha(x); }, _maskAlpha, 0.3f);
        ClearGiftRoot();
        // Built in reverse, so _rewardItemViews[0] holds the last reward id; PlayAni undoes this
        // order when it picks positions.
        for (int i = _rewardIds.Count-1; i >= 0; i--)
        {
	        int rewardId = _rewardIds[i];
	        var rewardItemView = new RewardItemView(_model.itemHorizontal.gameObject,rewardId, _model.itemCommon2);
	        // Zero scale keeps the items invisible until their pop tween runs.
	        rewardItemView.AniPrepare() ;
	        _rewardItemViews.Add(rewardItemView);
        }

        PlayAni();
    }

    void PlayAni()
    {
        ClearSequenceState();
        _sequence = DOTween.Sequence();
        _sequence.Append(DOTween.To(() => { return 0f; }, x => { _model.Image_Bg.setAlpha(x); }, _maskAlpha, 0.3f));
        // Each item pops 0.1 after the previous one, and rows are a further 0.4 apart. Example
        // with rows of 2 and 3 items: pops start at 0.3, 0.4, 0.9, 1.0 and 1.1, and timePoint ends
        // at 1.2. The fly-out below then starts at 1.6, just as the last 0.5 pop ends.
        float timePoint = 0.3f;//秒矩
	    for (int i = 0; i < _rewardItemViews.Count; i++)
	    {
		    var rewardItemView = _rewardItemViews[i];
		    for (int j = 0; j < rewardItemView.GetItemCommon2s().Count ; j++)
		    {
			    var uiElementItemCommon2 = rewardItemView.GetItemCommon2s()[j];
			    var model = uiElementItemCommon2.gameObject;
			    _sequence.Insert(timePoint, model.transform.DOScale(_startItemScale, 0.5f));
			    timePoint += 0.1f;
		    }
		    // There is no gap after the last row; the 0.4 added after the loop is the pause before
		    // the fly-out.
		    if (i < _rewardItemViews.Count-1)
		    {
			    timePoint += 0.4f;
		    }
	    }
	    timePoint += 0.4f;
        _sequence.Insert(timePoint, DOTween.To(() => { return _maskAlpha; }, x => { _model.Image_Bg.setAlpha(x); }, 0, 0.3f));
        for (int i = 0; i < _rewardItemViews.Count; i++)
        {
	        var rewardItemView = _rewardItemViews[i];
	        // Reverses the build order so each row flies to the position with its reward id's
	        // index. With 3 rewards, view 0 (reward index 2) goes to _giftPositions[2].
	        // _giftPositions needs at least as many entries as there are rewards.
	        Vector3 pos = _giftPositions[_rewardItemViews.Count-1-i];
	        for (int j = 0; j < rewardItemView.GetItemCommon2s().Count; j++)
	        {
		        var uiElementItemCommon2 = rewardItemView.GetItemCommon2s()[j];
		        var model = uiElementItemCommon2.gameObject;
		        _sequence.Insert(timePoint, model.transform.DOMove(pos, 0.3f));
		        // Items shrink to half size while flying, and all rows move at the same moment.
		        _sequence.Insert(timePoint, model.transform.DOScale(0.5f, 0.3f));
	        }
        }
        _sequence.onComplete += (() =>
        {
            List<GameObject> effects = new List<GameObject>();
            // Effects are spawned for each gift position, not for each reward row.
            for (int i = 0; i < _giftPositions.Count; i++)
            {
                Vector3 position = _giftPositions[i];
                GameObject effect = UnityEngine.GameObject.Instantiate(_model.FX_ui_jiesuo.gameObject, _model.transform);
                effect.transform.position = position;
                effect.transform.localScale = Vector3.one;
                effect.SetActive(true);
                effects.Add(effect);
            }
            _giftShowAction?.Invoke();
            // Cleared so the callback runs at most once for this show.
            _giftShowAction = null;

            // The effects stay visible for the delay; then they are destroyed, the hide callback
            // runs once and the panel hides.
            setTimeOut(() =>
            {
                for (int i = 0; i < effects.Count; i++)
                {
                    GameObject.Destroy(effects[i].gameObject);
                }

                effects = null;
                _hideAction?.Invoke();
                _hideAction = null;
                hide();
            }, 500);
        });
        // Drops the reference whenever the sequence is killed, so later null checks skip a dead
        // sequence.
        _sequence.OnKill(() =>
        {
            _sequence = null;
        });

    }
    void ClearSequenceState()
    {
        // Only a playing sequence is killed; a paused or finished one is left as it is.
        if (_sequence != null && _sequence.IsPlaying())
        {
            _sequence.Kill();
        }
    }

    void ClearGiftRoot()
    {
        int i = _model.giftRoot.transform.childCount - 1;
        for (; i >= 0; i--)
        {
            GameObject.Destroy(_model.giftRoot.transform.GetChild(i).gameObject);
        }
    }
    
    Sequence _sequence = null;
    /// <summary>
    /// 起始缩放
    /// </summary>
    Vector3 _startItemScale;
    /// <summary>
    /// 单个奖励物品视图
    /// </summary>
    class RewardItemView
    {
	    GameObject _itemHorizontal;
	    RewardConfig _rewardConfig;
	    List<UIElement_itemCommon2> _itemCommon2s;
	    GameObject _itemCommon2Prefab;
	    /// <summary>
	    /// Clones the row template beside it and fills the clone with one item element per entry in
	    /// the reward's config.
	    /// </summary>
	    public RewardItemView( GameObject prefab, int rewardId,  UIElement_itemCommon2 itemCommon2)
	    {
		    _rewardConfig = RewardConfig.get(rewardId);
		    _itemHorizontal = UnityEngine.Object.Instantiate(prefab, prefab.transform.parent);
		    _itemHorizontal.SetActive(true);
		    _itemCommon2s = new List<UIElement_itemCommon2>();
		    _itemCommon2Prefab = itemCommon2.gameObject;
		    ShowItems();
	    }
	    public void ShowItems()
	    {
		    // Each call appends new elements. The entry key picks the ItemConfig icon, and the
		    // value is shown formatted as the count text.
		    for (int i = 0; i < _rewardConfig.items.Length; i++)
		    {
			    var dIntData = _rewardConfig.items[i];
			    var itemCommon2 = new UIElement_itemCommon2();
			    itemCommon2.init(UnityEngine.Object.Instantiate(_itemCommon2Prefab, _itemHorizontal.transform));
			    itemCommon2.setActive(true);
			    _itemCommon2s.Add(itemCommon2);
			    var config = ItemConfig.get(dIntData.key);
			    itemCommon2.downText.setString($"x{GGameUtils.FormatCoinShow(dIntData.value)}");
			    itemCommon2.prop_Image_item.load(config.icon);
			    itemCommon2.upText.setActive(false);
			    itemCommon2.downText.setActive(true);
		    }
	    }

	    public List<UIElement_itemCommon2> GetItemCommon2s()
	    {
		    return _itemCommon2s;
	    }

	    public void AniPrepare()
	    {
		    for (int i = 0; i < _itemCommon2s.Count; i++)
		    {
			    _itemCommon2s[i].transform.localScale = Vector3.zero;
		    }
	    }

	    /// <summary>
	    /// Destroys the item clones before the row that parents them and nulls each entry, so a
	    /// second call skips those items.
	    /// </summary>
	    public void Dispose()
	    {
		    if (_itemCommon2s != null)
		    {
			    for (int i = 0; i < _itemCommon2s.Count; i++)
			    {
				    if (_itemCommon2s[i] != null)
				    {
					    UnityEngine.Object.Destroy(_itemCommon2s[i].gameObject);
					    _itemCommon2s[i] = null;
				    }
			    }
		    }
		    if (_itemHorizontal != null)
		    {
			    UnityEngine.Object.Destroy(_itemHorizontal);
		    }
	    }
    }
}
