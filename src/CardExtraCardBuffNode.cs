/*
 * A desktop card that, when eliminated, plays a shrink-and-fade animation and then asks the scene
 * to add `_addCardCount` cards to the spare pile. The count is chosen when the card front is
 * built. It comes from the node's first parameter, or otherwise a random value from the level
 * config, and a playback or restore record can override it. Non-random cards build their front in
 * doInit and, when flipped, eliminate themselves if on top, unless the tutorial is holding cards
 * back. Random cards build their front in doInitCardFront and are eliminated after the base flip
 * animation completes.
 */
using UnityEngine;
using ShineEngine;
using TriPeaks.Global;
using Coffee.UIExtensions.Old;
using DG.Tweening;
using System;
using TriPeaks;
using hotfix;

public class CardExtraCardBuffNode : CardBaseNode
{
    /// <summary>
    /// Cards to add to the spare pile on elimination; 0 means not chosen yet, which initAddCount
    /// and getAddCardCountTester treat as the signal to pick a value.
    /// </summary>
    private int _addCardCount = 0;
    /// <summary>
    /// Prefab instance parented under the prop transform by initCardFront; it stays null until
    /// then, which is why doEliminateOnce and dispose check it.
    /// </summary>
    private Transform extraCard;

    public int GetAddCardCount()
    {
        return _addCardCount;
    }

    /// <summary>
    /// Static wrapper so the OnComplete lambda in doEliminateOnce can remove the temporary Canvas
    /// and CanvasGroup components.
    /// </summary>
    private static void Destroy(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        // Non-random cards show their face at once; random cards wait for doInitCardFront.
        if (!_nodeData.isRandomCard)
        {
            initCardFront();
            _animTransform.localRotation = Quaternion.identity;
        }
    }

    private void initCardFront()
    {
        // Reuses the joker skeleton as the prop container and then hides all its animations, so
        // only the extra-card prefab is visible.
        _cardPropData = new CardPropData(_animRootTransform, CardResource.JOKER_SPINE_ANIM_CLIP_NAME_STRINGS, CardResource.JOKER_SKELE_SORTING_ORDER_I, 
            CardResource.JOKER_CARD_SKELETON_DATA_PATH_S);
        _cardPropData.propGameObj.SetActive(true);
        _cardPropData.hideAll();
        
        // The prefab's local transform is reset after parenting so it sits centred and unscaled on
        // the prop.
        extraCard = LoadControl.getAsset(CardResource.EXTRA_CARD_PREFABS_PATH_S).transform;
        extraCard.SetParent(_cardPropData.propTrans);
        extraCard.localPosition = Vector3.zero;
        extraCard.localRotation = Quaternion.identity;
        extraCard.localScale = Vector3.one;

        // The count is set in order: a parameter or random value first, then the playback record
        // overrides it unconditionally, then the restore record overrides it only when positive.
        initAddCount(_scene.getGMapLevelConfig());
        if (HGameC.cardRecord.IsPlayBack)
        {
            _addCardCount = HGameC.cardRecord.GetRecordNodeData(instanceID).originalNum;
        }
        if (HGameC.cardRestore.IsRestored)
        {
            // A restore record of 0 or less is ignored and the count chosen above is kept.
            if (HGameC.cardRestore.GetRecordNodeData(instanceID).originalNum>0)
            {
                _addCardCount = HGameC.cardRestore.GetRecordNodeData(instanceID).originalNum;
            }
        }

        // Only counts 1 to 5 get their own number image. A count such as 7 still shows the add1
        // image, while doEliminateOnce uses 7.
        if (_addCardCount<=5&&_addCardCount>=1)
        {
            extraCard.Find("num").GetComponent<ImageLoader>().load(string.Format("uiTexture/item/add{0}.png", _addCardCount));
        }
        else
        {
            extraCard.Find("num").GetComponent<ImageLoader>().load(string.Format("uiTexture/item/add{0}.png", 1));
        }
    }

    private void initAddCount(GMapLevelConfig config)
    {
        // The first node parameter wins; a parameter of 0 falls through to the random pick below.
        if (_nodeData.nodeParams != null && _nodeData.nodeParams.Count > 0)
        {
            this._addCardCount = _nodeData.nodeParams[0];
        }

        if (_addCardCount == 0)
        {
            // Element 1 is passed as the lower argument and element 2 plus one as the upper
            // argument, so [x, 2, 4] calls randomRange(2, 5); element 0 is not read.
            if (config.extraCardCount.Length == 3)
            {
                _addCardCount = MathUtils.randomRange(config.extraCardCount[1], config.extraCardCount[2] + 1);
            }
            else
            {
                // This fallback is used whenever the config array does not have exactly three
                // entries.
                _addCardCount = MathUtils.randomRange(1, 6);
            }
        }
    }

    protected override void doInitCardFront()
    {
        // Random cards get their front only when revealed here; recordInfo runs for both kinds.
        if (_nodeData.isRandomCard)
        {
            initCardFront();
        }
        recordInfo();
    }

    /// <summary>
    /// Restoring uses the same flip path as normal play.
    /// </summary>
    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        turnBackToFront(inMedAction, completeAction);
    }
    
    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        // Random cards run the base flip animation. In its completion callback, the caller's
        // completeAction runs first and the card is then eliminated.
        if (_nodeData.isRandomCard)
        {
            base.turnBackToFront(inMedAction, () =>
            {
                if (completeAction != null)
                {
                    completeAction();
                }

                _scene.eliminateDesktopCard(this);//翻出来直接消失
            });
            return;
        }

        // Non-random cards have no flip animation: both callbacks run synchronously, median before
        // complete, and then turnBackToFrontFinished runs.
        if (inMedAction != null)
        {
            inMedAction();
        }

        if (completeAction != null)
        {
            completeAction();
        }

        turnBackToFrontFinished();
        
        // While the tutorial stops adding cards, the card is registered and the guide event fires
        // instead of elimination; ContinueAddCard performs the elimination later.
        if (HGameC.tutorial.GetIsStopAddCard())
        {
            HGameC.tutorial.SetStopCardObj(this);
            GameC.guide.triggerEvent(GuideEventType.ShowAddCardTut);
        }
        else
        {
            if (isTopOnly())
            {
                _scene.eliminateDesktopCard(this);//翻出来直接消失
            }
        }
    }

    /// <summary>
    /// The effect counter, operation clearing and AUTO_ELIMINATE_DONE dispatch happen at once. The
    /// spare cards are only requested in the tween's OnComplete, after which the card disposes
    /// itself.
    /// </summary>
    protected override void doEliminateOnce()
    {
        _scene.ExtraCardEffectNum++;
        _scene.clearOperate();
        HGameC.player.dispatch(GameEvent.AUTO_ELIMINATE_DONE, new bool[] { false, false });
        // An override-sorting Canvas lifts the card above its neighbours during the animation.
        // Both added components are created here if missing and destroyed on completion.
        var animCanvas = _animTransform.GetComponent<Canvas>();
        if (animCanvas == null)
        {
            animCanvas = _animTransform.gameObject.AddComponent<Canvas>();
        }

        animCanvas.overrideSorting = true;
        animCanvas.sortingOrder = 105;
        var canvasGroup = _animTransform.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = _animTransform.gameObject.AddComponent<CanvasGroup>();
        }

        Sequence mySequence = DOTween.Sequence();
        var step1Time = MonoSingleton<CardParams>.Instance.extraStep1Time;
        // Timeline: the card scales to 1.1 over step1Time; then, starting at step1Time, it scales
        // to 0.3 and fades over extraStep2Time while the particle scale shrinks to 0 over 0.2 s.
        mySequence.Append(transform.DOScale(1.1f, step1Time))
        .Insert(step1Time, transform.DOScale(0.3f, MonoSingleton<CardParams>.Instance.extraStep2Time));
        if(extraCard != null)
        {
            float startScale = extraCard.GetComponent<UIParticle>().scale;
            // UIParticle.scale is driven through a getter/setter tween on a local copy, which is
            // written back to the component on every update.
            Tweener tweener = DOTween.To(() => startScale, x => { startScale = x; extraCard.GetComponent<UIParticle>().scale = startScale; }, 0f, 0.2f);
            mySequence.Insert(step1Time, tweener);
        }

        mySequence.Insert(step1Time, canvasGroup
                .DOFade(0, MonoSingleton<CardParams>.Instance.extraStep2Time))
            .OnComplete(() =>
            {
                // Passes the card's local position and its count to the scene coroutine before the
                // card is disposed.
                _scene.StartCoroutine(_scene.addMoreCardToSpareFromDeskNew(transform.localPosition, _addCardCount,
                    ConstData.SpareGenFunc.extraCard));
                if (animCanvas != null)
                    Destroy(animCanvas);
                if (canvasGroup != null)
                    Destroy(canvasGroup);
                dispose();
            });
    }

    public override bool bubbleAvailable()
    {
        return false;
    }

    protected override int[] makeOperationArgs()
    {
        // The item ID is built from the special-card type and this node's type, followed by a 0.
        return new int[] { GGameLevelItemConfig.getIDByTypeParam((int)GGameLevelItemType.SpeciallCard, (int)nodeType), 0 };
    }

    /// <summary>
    /// 指引继续翻卡
    /// </summary>
    public void ContinueAddCard()
    {
        // Applies the same top-only check as turnBackToFront once the tutorial lets the flow
        // continue.
        if (isTopOnly())
        {
            _scene.eliminateDesktopCard(this);//翻出来直接消失
        }
    }

    /// <summary>
    /// Gives testers the count without building the front. It picks a value through initAddCount
    /// only while the count is still 0, and it never reads playback or restore records.
    /// </summary>
    public int getAddCardCountTester(GMapLevelConfig config)
    {
        if (_addCardCount == 0)
        {
            initAddCount(config);
        }
        return _addCardCount;
    }

    #region material

    public override void dispose()
    {
        if (extraCard != null)
        {
            // DestroyImmediate removes the prefab at once, before base disposal runs.
            GameObject.DestroyImmediate(extraCard.gameObject);
        }
        base.dispose();
        
    }

    #endregion
}
