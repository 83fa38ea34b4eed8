/*
 * Shows the box-collection summary panel for one function ID: which box slots the player has
 * filled, the collect reward for the player's level, a claim button, and a world-wide progress bar
 * with one reward marker per milestone. init wraps the children under itemRoot and rewarditemRoot
 * into element lists once. onEnter caches the player's BoxCollectData and main config for _funcID,
 * and RefreshUI redraws everything from those two objects. Claims are only sent to hme.boxCollect
 * and the panel does not redraw itself after sending them; redraws come from onEnter and from the
 * BoxCollect_Rfresh_UI player event. Milestone markers are instantiated once into _giftList and
 * destroyed in dispose.
 */
using System.Collections.Generic;
using Firebase.Analytics;
using ShineEngine;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

public class HBoxCollectDisplayUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
    private UIModel_boxCollectDisplayUI _model;
    private List<UIElement_boxCollectDisplayItem> _collectElementList;
    private List<UIElement_boxCollectDisplayRewardItem> _rewardElementList;
    private BoxCollectData _boxCollectData;
    private GBoxCollectMainConfig _boxCollectMainConfig;
    /// <summary>
    /// Tint applied to the reward icon of a world milestone that has already been claimed.
    /// </summary>
    private Color _grayColor = new Color(0.8f, 0.8f, 0.8f);


    private List<UIElement_boxCollectProgressItem> _giftList; //世界进度奖励的元素列表

    protected override UIModel createModel()
    {
        return _model = new UIModel_boxCollectDisplayUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        
        registPlayerEventListener(EventType.BoxCollect_Rfresh_UI,RefreshBoxCollectDisplay);
        
        _model.Button_close.click = OnClickBtnClose;
        _model.Button_collect.click = OnClickBtnCollect;
        _model.Button_collect_gray.click = OnClickBtnCollect;
        // One element per child of itemRoot, in child order; RefreshUI maps list index i to box
        // config index i + 1, so the child count sets how many boxes are shown.
        _collectElementList = new List<UIElement_boxCollectDisplayItem>(_model.itemRoot.transform.childCount);
        for (int i = 0; i < _model.itemRoot.transform.childCount; i++)
        {
            var child = _model.itemRoot.transform.GetChild(i);
            UIElement_boxCollectDisplayItem element = new UIElement_boxCollectDisplayItem();
            element.init(child.gameObject);
            _collectElementList.Add(element);
        }

        // The number of children under rewarditemRoot caps how many collect reward items can be
        // shown.
        _rewardElementList = new List<UIElement_boxCollectDisplayRewardItem>(_model.rewarditemRoot.transform.childCount);
        for (int i = 0; i < _model.rewarditemRoot.transform.childCount; i++)
        {
            var child = _model.rewarditemRoot.transform.GetChild(i);
            UIElement_boxCollectDisplayRewardItem element = new UIElement_boxCollectDisplayRewardItem();
            element.init(child.gameObject);
            _rewardElementList.Add(element);
        }
    }

    protected override void dispose()
    {
        base.dispose();
        // The markers are clones made in RefreshWorldReward, so they are destroyed here; nulling
        // the list makes a later RefreshWorldReward build a fresh set.
        if (_giftList!=null)
        {
            for(int i=0;i<_giftList.Count;i++)
            {
                GameObject.Destroy(_giftList[i].gameObject);
            }
            _giftList = null;
        }
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Either lookup can give null, and RefreshUI then draws nothing; both are re-read only on
        // each onEnter.
        _boxCollectData = hme.boxCollect.getHPartData().funcMap.get(_funcID);
        _boxCollectMainConfig = GBoxCollectMainConfig.getG(_funcID);
        
        RefreshUI();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();

        _model.Text_title.setString(GTextEnum.Newchest_collect_desc_12);
        _model.Text_desc.setString(GTextEnum.Newchest_collect_desc_17);
        _model.Text_world.setString(GTextEnum.Newchest_collect_desc_15);
        _model.Button_collect.setTextString(GTextEnum.Receive);
        _model.Button_collect_gray.setTextString(GTextEnum.Receive);
    }

    private void RefreshUI()
    {
        // Everything below, including the world progress and marker methods, relies on both the
        // data and the config being present.
        if (_boxCollectData == null || _boxCollectMainConfig == null)
        {
            return;
        }

        for (int i = 0; i < _collectElementList.Count; i++)
        {
            // Box configs use a 1-based index, so slot 0 shows box 1; the icon is shown only when
            // that box's id is in collectBoxIds.
            GBoxCollectBoxConfig config = GBoxCollectBoxConfig.getG(_funcID, i + 1);
            if (_boxCollectData.collectBoxIds.contains(config.id))
            {
                _collectElementList[i].Image_icon.setActive(true);
                _collectElementList[i].Image_icon.load(ItemConfig.get(config.itemId).icon);
            }
            else
            {
                _collectElementList[i].Image_icon.setActive(false);
            }
        }

        // The collect reward is chosen by the player's level through GetCollectReward, so the same
        // panel can show different items at different levels.
        int level = hme.hrole.getHPartData().levelLevel;
        var rewardItems = RewardConfig.get(_boxCollectMainConfig.GetCollectReward(level)).getShowItems();
        for (int i = 0; i < _rewardElementList.Count; i++)
        {
            // Slots past the end of the show list are hidden; with 3 items and 5 slots, slots 3
            // and 4 are turned off.
            if (rewardItems.size() > i)
            {
                _rewardElementList[i].setActive(true);
                _rewardElementList[i].Image_icon.load(ItemConfig.get(rewardItems[i].id).icon);
                _rewardElementList[i].Text_reward.setString(string.Format("x{0}", rewardItems[i].num));
            }
            else
            {
                _rewardElementList[i].setActive(false);
            }
        }

        // Three states: already claimed shows only the tick; fewer collected boxes than
        // BoxTypeCount shows the gray button; otherwise the active button shows. Both buttons use
        // OnClickBtnCollect, so the gray one still sends the claim.
        if (_boxCollectData.gotCollectBoxReward)
        {
            _model.Button_collect.setActive(false);
            _model.Button_collect_gray.setActive(false);
            _model.Image_ok.setActive(true);
        }
        else
        {
            _model.Image_ok.setActive(false);
            if (_boxCollectData.collectBoxIds.size() < hme.boxCollect.BoxTypeCount)
            {
                _model.Button_collect.setActive(false);
                _model.Button_collect_gray.setActive(true);
            }
            else
            {
                _model.Button_collect.setActive(true);
                _model.Button_collect_gray.setActive(false);
            }
        }

        RefreshWorldProgress();
        RefreshWorldReward();
    }

    private void RefreshWorldProgress()
    {
        _model.Text_world_num.setString(hme.boxCollect.BoxCollectGlobalNum.ToString());

        float progress = 0;
        // Each milestone owns an equal share of the bar. Reached milestones add a full share; the
        // first unreached one adds its share scaled by how far the count sits between the previous
        // key and its own, then the loop stops. With keys 100, 300, 600 and a count of 400: 2/3
        // for the first two, plus 1/3 × 100 / 300 = 1/9, about 0.78.
        float stage = 1.0f / _boxCollectMainConfig.globalReward.Length;
        for (int i = 0; i < _boxCollectMainConfig.globalReward.Length; i++)
        {
            if (hme.boxCollect.BoxCollectGlobalNum >= _boxCollectMainConfig.globalReward[i].key)
            {
                progress += stage;
            }
            else
            {
                if(i > 0)
                {
                    progress += stage * (hme.boxCollect.BoxCollectGlobalNum - _boxCollectMainConfig.globalReward[i-1].key) / (_boxCollectMainConfig.globalReward[i].key - _boxCollectMainConfig.globalReward[i-1].key);
                }
                else
                {
                    // Below the first key the bar is a fraction of the first share, for example 50
                    // of 100 gives half of 1/3.
                    progress = stage * hme.boxCollect.BoxCollectGlobalNum / _boxCollectMainConfig.globalReward[i].key;
                }

                break;
            }
        }

        _model.slider_worldCollect.value = progress;
    }

    private void RefreshWorldReward()
    {
        // Markers are built only once per lifetime of the list, so their count is fixed by
        // globalReward.Length at the first refresh.
        if (_giftList == null)
        {
            _giftList = new List<UIElement_boxCollectProgressItem>(_boxCollectMainConfig.globalReward.Length);
            for (int i = 0; i < _boxCollectMainConfig.globalReward.Length; i++)
            {
                // Each marker is a clone of the boxCollectProgressItem template placed under
                // progressItems.
                GameObject item = GameObject.Instantiate(_model.boxCollectProgressItem.gameObject, _model.progressItems.transform);
                UIElement_boxCollectProgressItem element = new UIElement_boxCollectProgressItem();
                element.init(item);
                element.setActive(true);

                _giftList.Add(element);
            }
        }
        // Markers are spaced evenly by container height and measured from its centre: with height
        // 600 and 3 milestones the spacing is 200 and the markers sit at -100, 100 and 300, so the
        // last one is at the top edge.
        float distance = _model.progressItems.transform.sizeDelta.y / _boxCollectMainConfig.globalReward.Length;
        for (int i = 0; i < _boxCollectMainConfig.globalReward.Length; i++)
        {
            UIElement_boxCollectProgressItem element = _giftList[i];
            float pos = distance * (i + 1) - _model.progressItems.transform.sizeDelta.y / 2;
            element.transform.localPosition = new Vector3(0, pos);
            // Copied into locals so each click closure keeps this milestone's key and reward id
            // instead of the loop variable.
            var cur = _boxCollectMainConfig.globalReward[i].key;
            var rewardId = _boxCollectMainConfig.globalReward[i].value;
            // The handler is replaced on every refresh; it needs an online check before sending
            // the milestone key and reward id for the claim.
            element.Image_bg.click = () => 
            {
                if (!hme.hsystem.checkOnline(true))
                {
                    return;
                }

                hme.boxCollect.GotGlobalReward(_funcID, cur, rewardId);
            };
            element.Text_score.setString(cur.ToString());
            // Animation and scale are reset first so that only reached, unclaimed markers end up
            // animated below.
            element.Image_bg.transform.GetComponent<Animator>().enabled = false;
            element.Image_bg.transform.localScale = Vector3.one;

            var reward = RewardConfig.get(rewardId).getShowItems();
            // When the reward has no show items, the icon, count and state images keep whatever
            // they had before.
            if(reward!=null&&reward.size()>0)
            {
                element.Image_reward.load(GItemConfig.getG(reward[0].id).icon);
                element.Text_reward.setString("x"+NumberUtil.SimplifyNumberLength(reward[0].num));
                // Claimed: gray icon and check. Not claimed but the global count has reached the
                // key: light and animation on. Otherwise no light.
                if (_boxCollectData.gotGlobalRewardSet.contains(cur))
                {
                    element.Image_reward.image.color = _grayColor;
                    element.Image_check.setActive(true);
                    element.Image_light.setActive(false);
                }else
                {
                    element.Image_reward.image.color = Color.white;
                    element.Image_check.setActive(false);
                    if (hme.boxCollect.BoxCollectGlobalNum >= cur)
                    {
                        element.Image_light.setActive(true);
                        element.Image_bg.transform.GetComponent<Animator>().enabled = true;
                    }else
                    {
                        element.Image_light.setActive(false);
                    }
                }
            }
        }
    }

    private void OnClickBtnClose()
    {
        hide();
    }

    /// <summary>
    /// The claim goes out only when online; the panel waits for the refresh event to show the
    /// result.
    /// </summary>
    private void OnClickBtnCollect()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        hme.boxCollect.GotCollectReward(_funcID);
    }
    
    /// <summary>
    /// The event payload is ignored; the whole panel is redrawn from the cached data.
    /// </summary>
    private void RefreshBoxCollectDisplay(object obj)
    {
        RefreshUI();
    }
}
