/*
 * Runs the spare-card bomb sequence. When a spare-card reward is in progress, the request is only
 * flagged in waitBomb, and checkBomb retries it later. Otherwise operations are cleared, clicks
 * are disabled and exploded bomb nodes are told to move to the spare area. After a delay, up to
 * GGlobal.spareBombCount cards drop from the front of SpareList. Each fall reports to
 * spareBombOver, which counts the reports. When the last one arrives, it disposes the dropped
 * nodes, shifts the remaining spare cards, re-enables clicks, resets state and fires the one-shot
 * callback from setBombOver. init must run before any other call.
 */
using System;
using ShineEngine;
using UnityEngine;
using hotfix;

public class CardBombPart
{

    /// <summary>
    /// Scene cached by init; every method here dereferences it without a null check.
    /// </summary>
    private CardSceneBase _scene;

    /// <summary>
    /// Nodes dropped by the current bomb, held after their removal from the scene so spareBombOver
    /// can dispose them once every fall has finished.
    /// </summary>
    private SList<CardBaseNode> spareFallList;

    /// <summary>
    /// Count of fall animations that have reported completion; compared against spareFallList.Count
    /// and reset to 0 when the batch ends.
    /// </summary>
    private int curSpareFallCount = 0;

    /// <summary>
    /// Set true once cards are dropped and cleared only in spareBombOver; while true, the timeout
    /// skips bombCardOver and the effect.
    /// </summary>
    public bool isBombing = false;

    /// <summary>
    /// Set when spareBomb is deferred because a spare-card reward is running; checkBomb retries
    /// only while it is set.
    /// </summary>
    private bool waitBomb;

    private GameObject bombEff;

    /// <summary>
    /// One-shot callback from setBombOver, invoked and cleared when a batch of falls finishes.
    /// </summary>
    private Action bombOver;

    public void init()
    {
        _scene = HGameC.card.GetCardSceneBase();
        curSpareFallCount = 0;
        spareFallList = new SList<CardBaseNode>();
    }

    public void spareBomb()
    {
        if (HGameC.card.GetGameInnerUI().rewardLogic.isRewardingSpareCard)
        {
            waitBomb = true;
            return;
        }
        waitBomb = false;

        _scene.clearOperate();
        if (_scene.SpareList.Count > 0)
        {
            _scene.allclickEnable(false, false);

            bombMoveToSpare();

            // Runs 1000 ms after bombMoveToSpare; clicks stay disabled from here until
            // spareBombOver re-enables them.
            TimeDriver.instance.setTimeOut(() =>
            {
                if (!isBombing)
                {
                    bombCardOver();

                    //播放特效
                    if (bombEff == null)
                    {
                        // The effect prefab is loaded once and parented to the spare area; later
                        // bombs restart it by toggling it off and on.
                        LoadControl.loadOne(CardResource.BOMB_PREFABS_PATH_S, () =>
                        {
                            bombEff = LoadControl.getAsset(CardResource.BOMB_PREFABS_PATH_S);
                            GGameUtils.setCusParent(bombEff.transform, _scene.spareTrans);
                            bombEff.transform.localPosition = CardResource.SPARE_NODE_CENTER_VECTOR3;
                        });
                    }
                    else
                    {
                        bombEff.SetActive(false);
                        bombEff.SetActive(true);
                    }
                }

                // Drops at most spareBombCount cards; e.g. with a count of 3 and two spare cards,
                // two fall and the third pass does nothing.
                for (int i = 0; i < GGlobal.spareBombCount; i++)
                {
                    if (_scene.SpareList.Count > 0)//spare
                    {
                        // The node is fetched before its id leaves SpareList and the scene map,
                        // and spareFallList keeps it until spareBombOver disposes it.
                        CardBaseNode toNode = _scene.getCardNode(_scene.SpareList[0]);
                        toNode.fallMovement(spareBombOver);
                        spareFallList.add(toNode);
                        _scene.SpareList.remove(0);
                        _scene.removeCardNode(toNode.instanceID);
                    }
                }
                _scene.SpareListCountChange();
                isBombing = true;
            }, 1000);
        }
        else
        {
            // With no spare cards nothing falls, so exploded bombs are finished directly and no
            // fall callback will run.
            bombCardDirectOver();
        }
    }

    private void bombMoveToSpare()
    {
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardBombNode moveNode = _scene.getCardNode(instanceId) as CardBombNode;
            if (moveNode != null && moveNode.AlreadyBomb)
            {
                moveNode.bombMoveToSpare();
            }
        });
    }

    private void bombCardOver()
    {
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardBombNode moveNode = _scene.getCardNode(instanceId) as CardBombNode;
            if (moveNode != null && moveNode.AlreadyBomb)
            {
                moveNode.bombOver();
            }
        });
    }

    private void bombCardDirectOver()
    {
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardBombNode moveNode = _scene.getCardNode(instanceId) as CardBombNode;
            // Skips nodes already marked BombOver, so each bomb is finished at most once here.
            if (moveNode != null && moveNode.AlreadyBomb && !moveNode.BombOver)
            {
                moveNode.bombCardDirectOver();
            }
        });
    }

    public void checkBomb()
    {
        if (waitBomb)
        {
            spareBomb();
        }
    }

    private void spareBombOver()
    {
        curSpareFallCount++;
        // Partial completions only count; the cleanup runs when the last dropped node reports.
        if (curSpareFallCount == spareFallList.Count)
        {
            for (int i = 0; i < spareFallList.Count; i++)
            {
                spareFallList[i].dispose();
            }
            if (_scene.IsHandCardFold)
            {
                for (int i = 0; i != curSpareFallCount; i++)
                {
                    _scene.AddFoldCard(false);
                }
            }

            // fallCount shrinks near the fold limit: with HandCardMaxFoldNum 5 and two fallen
            // cards, spare indices 0 to 2 get 2, index 3 gets 1 and index 4 gets 0.
            int fallCount = curSpareFallCount;
            for (int i = 0; i < _scene.SpareList.Count; i++)
            {
                if (_scene.IsHandCardFold)
                {
                    if (i >= _scene.HandCardMaxFoldNum - fallCount)
                    {
                        fallCount--;
                    }
                    _scene.getCardNode(_scene.SpareList[i])
                        .moveCloseToMain(fallCount, i, null);
                }
                else
                {
                    _scene.getCardNode(_scene.SpareList[i]).moveCloseToMain(curSpareFallCount, i, null);
                }
            }
            if (_scene.SpareList.Count > 0)
            {
                // Only the front spare card is made clickable again.
                _scene.getCardNode(_scene.SpareList[0]).setClickRayCast(true);
            }
            _scene.checkSpareMoreCard(true);
            _scene.checkEndBtnState(true);
            _scene.allclickEnable(true, true);
            isBombing = false;
            spareFallList.clear();
            curSpareFallCount = 0;

            if (bombOver != null)
            {
                bombOver();
                bombOver = null;
            }
        }
    }

    public void setBombOver(Action overAction)
    {
        this.bombOver = overAction;
    }

    public void useAddTimeBombProp()
    {
        // Adds time to every top-layer time bomb on the desktop; other node kinds are ignored.
        _scene.DesktopSets.forEach((instanceID) =>
        {
            CardBaseNode node = _scene.getCardNode(instanceID);

            if (node != null && node.isTop())
            {
                if (node is CardTimeBombNode timeBombNode)
                {
                    timeBombNode.addCardTime();
                }
            }
        });
    }

    public void useAddStepBombProp()
    {
        // Same pass as the time prop, but adds steps to top-layer step bombs.
        _scene.DesktopSets.forEach((instanceID) =>
        {
            CardBaseNode node = _scene.getCardNode(instanceID);

            if (node != null && node.isTop())
            {
                if (node is CardStepBombNode stepBombNode)
                {
                    stepBombNode.addCardStep();
                }
            }
        });
    }

    public void dispose()
    {
        // Unloads and destroys the effect only if a bomb ever loaded it.
        if (bombEff != null)
        {
            LoadControl.unloadOne(CardResource.BOMB_PREFABS_PATH_S);
            UnityEngine.Object.Destroy(bombEff);
            bombEff = null;
        }
    }
}
