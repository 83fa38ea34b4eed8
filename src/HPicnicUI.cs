/*
 * Shows the kite activity popup. init fills up to three reward rows from GActivityKiteConfig.
 * onEnter starts a one-second countdown to the activity end, highlights one of three link images
 * chosen by the show arguments, and logs an enter_function tracking event. The highlight is a
 * self-restarting alpha tween built by ChangeColor and targeted at the image's GameObject, so
 * onExit can kill it along with the countdown interval. The collect button hides the popup, but
 * first shows an activity-ended alert when KiteFlyActivityManager reports the activity closed.
 */
using DG.Tweening;
using Facebook.Unity;
using GamePlus.Analysis;
using ShineEngine;
using Spine;
using Spine.Unity;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TriPeaks.Card.Node.Tripeaks;  using TriPeaks.Global;  using src.hotfix.component.Tripeaks.Activity.Dd;  using src.hotfix.component.Tripeaks.Part;  using TriPeaks.Skeleton.Role;  using TriPeaks.Task;  using TriPeaks.Ligthup;  using TriPeaks.Component.Utils;  using TriPeaks.Feature.TriPeaks.InstantReward;  using TriPeaks.Activity.Event;  using TriPeaks.Card.Config.Tripeaks;  using TriPeaks.PathFinding;  using TriPeaks.Chapter;  using TriPeaks;    using TriPeaks.Game.Tripeaks;  using TriPeaks.Game.Group;  using TriPeaks.Coin.adapt;  using src.hotfix.component.Tripeaks.Activity.Notification;  using Sylalio.Event;  using Game.Tripeaks;  using Newtonsoft.Json;  using GameChart.Cache;  using Feature;  using StarTrek;  using TriPeaks.Card.Node;  using switchScene = TriPeaks.Card.Node.switchScene;  using src.core.ui;  using Game.Core.Manager;  using Spine.Core.Runtime;  using spine.core.impl;  using src.hotfix.component.Tripeaks.Achievement;  using Impl;  using Sylalio.Network;  using Feature.MiniGame;  using AKit.TelemetrySystem;  using TriPeaks.Store.fsm.Tripeaks.State; using Tripeaks.Framework.CoroutineHelper;  using TriPeaks.Store.fsm.Tripeaks;      using Feature.MiniGame.BonusPopup;    using Impl.Rollover;    using Feature.TelescopicSalon;   using Feature.Base;    using TriPeaks.Factory.impl.Tripeaks;    using Feature.Chest;   using Sylalio.Effect.impl;    using Feature.Interface;    using Feature.LostConnection;

/// <summary>
/// UI脚本 对应UI  picnicUI
/// </summary> 

public class HPicnicUI:HGameUIBase
{
    UIModel_picnicUI _model;
    protected override UIModel createModel() {return _model = new UIModel_picnicUI();}
    /// <summary>
    /// Config entries with an index above MAXSIZE are skipped. Row N needs at least N reward items
    /// and shows the icons of the first N.
    /// </summary>
    private const int MAXSIZE = 3;
	public HPlayer hme=HGameC.player;
    /// <summary>
    /// A value of -1 means no countdown interval is running.
    /// </summary>
    int m_timeIndex = -1;
    private long m_endTime;

    string spritelinkPath = "uiTexture/picnic/kite_link.png";
    string spritelink1Path = "uiTexture/picnic/kite_link_1.png";

    bool fromActivity;
    protected override void registLogics()
    {
        base.registLogics();

        // 自定义逻辑

        // 自定义逻辑结束
    }

    protected override void init()
    {
        base.init();

        _model.Button_collect.click = OnCollect;
        _model.Text_word.setString(GTextEnum.Kite_desc);
        _model.colletText.setString(GTextEnum.Text_awesome);
        // 初始化UI数据
        IntObjectMap<GActivityKiteConfig> map = GActivityKiteConfig.getGDic();
        // With no kite config, the item rows keep whatever active state they have in the layout.
        if (map == null) return;
        map.forEach((index, config) =>
        {
            if (index <= MAXSIZE)
            {
                RewardConfig rewardConfig = RewardConfig.get(config.rewardId);
                // This return leaves only the current lambda call. A missing reward config
                // therefore skips that row, and the loop continues with the next index.
                if (rewardConfig == null) return;
                if (index == 1)
                {
                    if (rewardConfig.items.Length > 0)
                    {
                        var itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
                        _model.item1_Image0.load(itemConfig.icon);
                        _model.item1.setActive(true);
                    }
                    else
                    {
                        _model.item1.setActive(false);
                    }
                }
                else if (index == 2)
                {
                    // Row 2 needs two items. A config at index 2 with only one item hides the
                    // whole row instead of showing one icon.
                    if (rewardConfig.items.Length > 1)
                    {
                        var itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
                        _model.item2_Image0.load(itemConfig.icon);

                       
                        var itemConfig1 = GItemConfig.getG(rewardConfig.items[1].key);
                        _model.item2_Image1.load(itemConfig1.icon);
                        _model.item2.setActive(true);
                    }
                    else
                    {
                        _model.item2.setActive(false);
                    }
                }
                else if (index == 3)
                {
                    if (rewardConfig.items.Length > 2)
                    {
                        var itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
                        _model.item3_Image0.load(itemConfig.icon);

                        var itemConfig1 = GItemConfig.getG(rewardConfig.items[1].key);
                        _model.item3_Image1.load(itemConfig1.icon);

                        var itemConfig2 = GItemConfig.getG(rewardConfig.items[2].key);
                        _model.item3_Image2.load(itemConfig2.icon);
                        _model.item3.setActive(true);
                    }
                    else
                    {
                        _model.item3.setActive(false);
                    }
                }
            }
        });
    }

    protected override void dispose()
    {
        base.dispose();

        // 自定义代码


        // 自定义代码结束
    }

    protected override void onEnter()
    {
        base.onEnter();
        // _showArgs must be an object[]. Its first element, when present, is unboxed as an int, so
        // a value of any other type throws here.
        fromActivity = ((object[])_showArgs).Length >= 1 && (int)((object[])_showArgs)[0] == 10;
        m_endTime = KiteFlyActivityManager.Instance.GetEndTime();
        // Any interval still running from an earlier show is cleared first, so two timers never
        // drive the same label.
        if (m_timeIndex >= 0)
        {
            this.clearInterval(m_timeIndex);
        }
        if (m_endTime > 0)
        {

            // Calling UpdateTime once right away fills the label before the first tick, which
            // comes a second later.
            UpdateTime(0);
            m_timeIndex = setInterval(UpdateTime, 1000);
        }
        else
        {
            // An end time of 0 or less shows "--" and starts no timer.
            _model.timeText.setString("--");
        }
        // With no arguments, all three links get the plain sprite. With a first argument of 1, 2
        // or 3, that link gets the kite_link_1 sprite and a pulse, and the other two get the plain
        // sprite.
        if (((object[])_showArgs).Length == 0)
        {
            _model.link1_Image1.load(spritelinkPath);
            _model.link2_Image2.load(spritelinkPath);
            _model.link3_Image3.load(spritelinkPath);
        }
        else
        {
            // Any other first argument, such as 10, loads no sprite and starts no pulse, so the
            // links keep the sprites from their last load.
            var type = (int)((object[])_showArgs)[0];
            if (type == 1)
            {
                _model.link1_Image1.load(spritelink1Path);
                _model.link2_Image2.load(spritelinkPath);
                _model.link3_Image3.load(spritelinkPath);
                ChangeColor(_model.link1_Image1.gameObject, 0.3f, 1, 2);
            }
            else if (type == 2)
            {
                _model.link2_Image2.load(spritelink1Path);
                _model.link1_Image1.load(spritelinkPath);
                _model.link3_Image3.load(spritelinkPath);
                ChangeColor(_model.link2_Image2.gameObject, 0.3f, 1, 2);
            }
            else if (type == 3)
            {
                _model.link3_Image3.load(spritelink1Path);
                _model.link1_Image1.load(spritelinkPath);
                _model.link2_Image2.load(spritelinkPath);
                ChangeColor(_model.link3_Image3.gameObject, 0.3f, 1, 2);
            }
        }
        // This event is logged on every show, with functionid 94 and secondary_ID -1.
        EventTracker.Instance()
            .Add("functionid", 94)
            .Add("secondary_ID", -1)
            .LogEvent("enter_function");
    }

    
    /// <summary>
    /// Pulses the Image alpha back and forth. The tween runs on a local copy of the color, and each
    /// onUpdate copies that color onto the Image. With the arguments 0.3, 1 and 2, the alpha goes
    /// from 0.3 to 1 over 2 seconds, then from 1 back to 0.3, and so on.
    /// </summary>
    private void ChangeColor(GameObject go, float fromValue, float toValue, float duration)
    {
        Color temColor = go.GetComponent<Image>().color;
        temColor.a = fromValue;
        Tween tween = DOTween.ToAlpha(() => temColor, x => temColor = x, toValue, duration).SetTarget(go);

        // The tween is killed in onExit. The isShow check only stops it from writing the color
        // while the screen is hidden.
        tween.onUpdate = () =>
        {
            if (!isShow)
            {
                return;
            }
            go.GetComponent<Image>().color = temColor;
        };
        tween.onComplete = () =>
        {
            // Each completion starts a new tween with the two ends swapped, again targeted at go,
            // so killing by that target in onExit ends the chain.
            ChangeColor(go, toValue, fromValue, duration);
        };
    }

    protected override void onExit()
    {
        base.onExit();

        if (m_timeIndex > 0)
        {
            clearInterval(m_timeIndex);
        }
        // The index is reset so the next onEnter sees no running interval.
        m_timeIndex = -1;
        DOTween.Kill(_model.link1_Image1.gameObject);
        DOTween.Kill(_model.link2_Image2.gameObject);
        DOTween.Kill(_model.link3_Image3.gameObject);
    }

    protected override void onResize()
    {
        base.onResize();

        // 自定义代码


        // 自定义代码结束
    }

    // 自定义方法

    private void OnClose()
    {
        hide();
    }

    void OnCollect()
    {
        if (KiteFlyActivityManager.Instance.ActivityIsOpen())
        {
            hide();
        }
        else
        {
            // The alert title is empty and the button label is the literal "Confirm". The popup
            // hides only once the alert is confirmed.
            HGameUI.alert2.showAlert1(string.Empty,GTextEnum.Activity_end, "Confirm", () =>
            {
                hide();

            });
        }

    }
    void UpdateTime(int time)
    {
        // Remaining milliseconds are the end time minus the player clock, and the tick argument is
        // ignored. Once the end time passes, the label stops updating and keeps its last text.
        var count = m_endTime - hme.getTimeMillis();
        if (count < 0)
        {
            return;
        }
        _model.timeText.setString(TimeUtils.getDayOrTimeStringByMillis2(count));
    }
    // 自定义方法结束
}
