/*
 * A number card that carries a gold bonus. doInitCardFront rolls a gold amount from the level
 * config and attaches gold front and background prefabs in place of the standard front background.
 * On elimination, the card awards the gold multiplied by the player's enter rate, shows a reward
 * effect that is removed after 1400 ms, and hides the gold art. moveHandToDesktopFinished shows
 * the gold art again and hides the plain background.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using UnityEngine;
using DG.Tweening;
using Tripeaks.Utils;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class CardGoldNode : CardNumNode
{
    /// <summary>
    /// Anti-cheat obscured value, rolled again on every front initialisation.
    /// </summary>
    private ObscuredInt _gold;
    private GameObject _goldCardObj;
    private GameObject _goldCardBgObj;
    
    protected override void doInitCardFront()
    {
        base.doInitCardFront();
        var config = _scene.getGMapLevelConfig();
        // Element 1 is the lower argument and element 2 plus one the upper argument; element 0 is
        // not read.
        _gold = MathUtils.randomRange(config.goldCardCount[1], config.goldCardCount[2] + 1);
        _goldCardObj = LoadControl.getAsset(CardResource.GOLD_CARD_PREFABS_PATH_S);
        _goldCardBgObj = LoadControl.getAsset(CardResource.GOLD_CARD_BG_PREFABS_PATH_S);

        GGameUtils.setCusParent(_goldCardObj.transform, _animRootTransform);
        GGameUtils.setCusParent(_goldCardBgObj.transform, _animRootTransform);
        // Sibling order keeps the gold background behind everything, and the collect layer and
        // card back above the gold art.
        _goldCardBgObj.transform.SetAsFirstSibling();
        _collectTransform.transform.SetAsLastSibling();
        _cardBackTransform.transform.SetAsLastSibling();
        _frontBgImg.enabled = false;
    }

    protected override void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
    {
        base.doRefreshCardFront(roleSkinFront);
        if(_goldCardObj != null)
        {
            _goldCardBgObj.transform.SetAsFirstSibling();
            // The plain front background is shown only while the gold art is hidden.
            _frontBgImg.enabled = !_goldCardObj.activeSelf;
        }
        else
        {
            _frontBgImg.enabled = true;
        }
    }

    protected override void doEliminateOnce()
    {
        base.doEliminateOnce();

        var goldPos = transform.localPosition;

        // The obscured value is cast to int and multiplied by enterRate; for example, 20 gold at
        // rate 3 awards 60.
        int gold = (int)_gold * HGameC.player.hrole.getHPartData().enterRate;

        HGameUI.gameInner.onAddGold(goldPos, gold, "coinCard");

        // The effect loads asynchronously; goldPos and gold are captured, so the callback shows
        // the values from elimination time.
        LoadControl.loadOne(CardResource.GOLD_CARD_REWARD_PATH_S, () =>
        {
            GameObject _effectStarEliminate = LoadControl.getAsset(CardResource.GOLD_CARD_REWARD_PATH_S);
            _effectStarEliminate.transform.SetParent(_scene.desktopTrans);
            _effectStarEliminate.transform.localPosition = goldPos + new Vector3(0, -100);
            _effectStarEliminate.transform.localScale = Vector3.one * 1.5f;
            _effectStarEliminate.transform.Find("star/Text_num").GetComponent<Text>().text = "x" + gold;
            SpineUtils.SetLayer(_effectStarEliminate.transform, 200);

            // After 1400 ms the effect instance is destroyed and its asset unloaded.
            TimeDriver.instance.setTimeOut(() =>
            {
                Object.Destroy(_effectStarEliminate);
                LoadControl.unloadOne(CardResource.GOLD_CARD_REWARD_PATH_S);

            }, 1400);
        });

        // Hides the gold art and restores the plain background; moveHandToDesktopFinished reverses
        // both.
        if (_goldCardObj != null)
        {
            _goldCardObj.SetActive(false);
        }
        _frontBgImg.enabled = true;
    }

    protected override void moveHandToDesktopFinished()
    {
        base.moveHandToDesktopFinished();
        
        if(_goldCardObj != null)
        {
            _goldCardObj.SetActive(true);
        }

        _frontBgImg.enabled = (false);
    }

}
