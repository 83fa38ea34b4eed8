/*
 * Tracks table props as three integer maps keyed by prop id or use-action type: purchases, total
 * uses, and uses still in effect. It also drives the scene effects for props: a generic use
 * animation, the black hole and the see-under overlays. Each purchase or use change is followed by
 * a save through HGameC.cardRestore. init must run first, since it takes the scene and creates the
 * maps that the other methods read. Effect objects are loaded once, cached in fields, and later
 * only shown or hidden.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// 牌桌道具部分
/// </summary>
public class GamePropPart
{
    /// <summary>
    /// Taken from HGameC.card in init; every effect is parented under its cardShowRoot or
    /// spareTrans, and coroutines run on it.
    /// </summary>
    CardSceneBase _scene;
    /** 道具使用map */
    private IntIntMap _toolUseMap;
    /** 道具激活磨人 */
    private IntIntMap _toolUsingMap;
    /** 道具购买map */
    private IntIntMap _buyPropTimes;

    /// <summary>
    /// Set before the black-hole load callback runs, so a second call while that load is pending
    /// does not start another load.
    /// </summary>
    private bool isBlackHoleInited = false;
    private GameObject holeGameObj;
    private GameObject holeDisappearGameObj;
    private GameObject _seeUnderGameObject;
    private GameObject _seeUnder02GameObject;
    /// <summary>
    /// Same guard for the see-under objects, which stay null for the 1000 ms delay after the guard
    /// is set.
    /// </summary>
    private bool isSeeUnderInited = false;
    
    /**初始化 */
    public void init()
    {
        // Calling init again replaces all three maps and clears both load guards, but cached
        // effect objects are kept.
        _scene = HGameC.card.GetCardSceneBase();
        _toolUseMap = new IntIntMap();
        _toolUsingMap = new IntIntMap();
        _buyPropTimes = new IntIntMap();
        isSeeUnderInited = false;
        isBlackHoleInited = false;
    }


    #region 道具相关逻辑
    /** 获取道具购买次数 */
    public int getBuyPropTimes(int propId)
    {
        // Unlike the use and active maps, the purchase map is null-checked, so this returns 0
        // before init.
        if (null != _buyPropTimes && _buyPropTimes.contains(propId))
        {
            return _buyPropTimes.get(propId);
        }

        return 0;
    }

    /** 添加购买道具 */
    public void addBuyPropTimes(int propId)
    {
        if (null != _buyPropTimes)
        {
            _buyPropTimes.addValue(propId, 1);
        }
        // The save runs even when the map is null.
        HGameC.cardRestore.SaveBuyPropTimes();
    }

    /** 物品道具购买次数 */
    public void removeBuyPropTimes(int propId)
    {
        if (null != _buyPropTimes)
        {
            // The count is clamped at zero, so removing from 0 gives -1, which is stored as 0.
            int value = _buyPropTimes.get(propId);
            value--;
            if (value < 0)
            {
                value = 0;
            }
            _buyPropTimes.put(propId, value);
        }

        HGameC.cardRestore.SaveBuyPropTimes();
    }

    /** 从剩余道具表里获取所有的数据 */
    public IntIntMap getAllBuyPropTimes()
    {
        return _buyPropTimes;
    }
    /** 从已使用道具表里获取所有的数据 */
    public IntIntMap getAllUsePropTimes()
    {
        return _toolUseMap;
    }

    /** 道具状态 */
    public bool getItemToolStatus(int itemToolUseActionType)
    {
        // Active means a use counter above zero. Keys that useOneProp never raised read as
        // inactive.
        return _toolUsingMap.contains(itemToolUseActionType) && _toolUsingMap.get(itemToolUseActionType) > 0;
    }

    /** 使用新的道具 */
    public void useOneProp(int itemToolUseActionType)
    {
        // 先记录使用的道具
        int useTimesAll = _toolUseMap.get(itemToolUseActionType);
        // The total only ever grows. The active count below is decremented again by endUseProp.
        _toolUseMap.put(itemToolUseActionType, useTimesAll + 1);

        // 再记录正使用的这个道具
        int useTimes = _toolUsingMap.get(itemToolUseActionType);
        _toolUsingMap.put(itemToolUseActionType, useTimes + 1);

        // Only the use counts are saved here; the active map is not saved.
        HGameC.cardRestore.SaveUsePropTimes();
    }

    /** 获取道具使用次数 */
    public int getUsePropTimes(int propId)
    {
        if (null != _toolUseMap && _toolUseMap.contains(propId))
        {
            return _toolUseMap.get(propId);
        }

        return 0;
    }

    /** 道具使用结束 */
    public void endUseProp(int itemToolUseActionType)
    {
        int times = _toolUsingMap.get(itemToolUseActionType);

        // Extra end calls cannot push the active count below zero.
        if (times > 0)
        {
            _toolUsingMap.put(itemToolUseActionType, times - 1);
        }
    }

    /** 激活道具动作 */
    public void executePropAnimation(string icon, string name, Action overCall = null)
    {
        // Loads asynchronously. The asset is taken and the load handle released inside the
        // callback, and each call builds its own effect instance.
        LoadControl.loadOne(CardResource.USE_PROP_EFF_PREFABS_PATH_S, delegate() {

            GameObject _effect = LoadControl.getAsset(CardResource.USE_PROP_EFF_PREFABS_PATH_S);
            LoadControl.unloadOne(CardResource.USE_PROP_EFF_PREFABS_PATH_S);

            _effect.transform.SetParent(_scene.cardShowRoot);

            _effect.transform.localPosition = Vector3.zero;
            _effect.transform.localScale = Vector3.one;
            _effect.transform.Find("daoju/Fg").GetComponent<ImageLoader>().load(icon);
            _effect.transform.Find("daoju/Text").GetComponent<Text>().text = name;

            // The delay is the animation time in milliseconds plus 350; for example, a
            // PROP_ANIM_TIME_F of 1.5 gives 1850 ms. overCall runs before the effect is destroyed.
            TimeDriver.instance.setTimeOut(
                () => {
                    if (null != overCall)
                    {
                        overCall();
                    }
                    GameObject.Destroy(_effect);
                }, (int)(CardResource.PROP_ANIM_TIME_F * 1000.0f + 350));
        });
    }

    /**---------------------------------------------------道具使用结束----------------------------------------------------------*/
    /** 黑洞 */
    public void loadBlackHole()
    {
        // 先使用黑洞道具（激活黑洞道具）
        useOneProp(101);

        // The use is counted before this check, so a call during a pending load still raises the
        // counters but shows nothing new.
        if (null == holeGameObj)
        {
            if (isBlackHoleInited)
            {
                return;
            }
            isBlackHoleInited = true;
            LoadControl.loadOne(CardResource.BLACK_HOLE_PREFAB_PATH_S, delegate ()
            {
                holeGameObj = LoadControl.getAsset(CardResource.BLACK_HOLE_PREFAB_PATH_S);
                LoadControl.unloadOne(CardResource.BLACK_HOLE_PREFAB_PATH_S);

                holeGameObj.transform.SetParent(_scene.cardShowRoot);

                // The hole sits at the table's vertical offset, centred horizontally.
                holeGameObj.transform.localPosition = new Vector3(0, _scene.desktopTrans.localPosition.y, 0);
                // 根据卡桌高度确定黑洞位置
                holeGameObj.transform.localScale = Vector3.one;
                holeGameObj.transform.localRotation = Quaternion.identity;

                // The scene is told to start only after the object exists, both on first load and
                // on reuse.
                _scene.BlackHoleStart();
            });
        }
        else
        {
            holeGameObj.SetActive(true);
            _scene.BlackHoleStart();
        }
    }

    /** 黑洞消失 */
    public void HideBlackHole()
    {
        // No load guard here, so two calls before the first load finishes each load a disappear
        // object, and the field keeps the last one.
        if (null == holeDisappearGameObj)
        {
            LoadControl.loadOne(CardResource.BLACK_HOLE_DISAPPEAR_PREFAB_PATH_S, delegate ()
            {
                holeDisappearGameObj = LoadControl.getAsset(CardResource.BLACK_HOLE_DISAPPEAR_PREFAB_PATH_S);
                LoadControl.unloadOne(CardResource.BLACK_HOLE_DISAPPEAR_PREFAB_PATH_S);

                holeDisappearGameObj.transform.SetParent(_scene.cardShowRoot);

                holeDisappearGameObj.transform.localPosition = new Vector3(0, _scene.desktopTrans.localPosition.y, 0);
                holeDisappearGameObj.transform.localScale = Vector3.one;
                holeDisappearGameObj.transform.localRotation = Quaternion.identity;

                // The scene runs the coroutine, because this class is not a MonoBehaviour itself.
                _scene.StartCoroutine(BlackHoleOver());

            });
        }
        else
        {
            holeDisappearGameObj.SetActive(true);
            _scene.StartCoroutine(BlackHoleOver());
        }
    }

    /** 黑洞消失 */
    private System.Collections.IEnumerator BlackHoleOver()
    {
        // Requires that loadBlackHole has finished loading, since holeGameObj is used without a
        // null check.
        yield return _scene.wait05;
        holeGameObj.SetActive(false);

        yield return _scene.wait05;
        // The hole is hidden half a step before its disappear effect. Only after both does the
        // prop end and the scene get notified.
        holeDisappearGameObj.SetActive(false);

        // 黑洞道具使用结束
        endUseProp(101);

        // 黑洞结束
        _scene.BlackHoleOver();
    }

    /**透视 */
    public void checkSeeUnder()
    {
        // Does nothing unless use-action type 109 has an active count above zero.
        if (getItemToolStatus(109) == false)
        {
            return;
        }

        // An empty spare list hides any overlays instead of opening the see-under view.
        if (_scene.isSpareListEmpty() == true)
        {
            hideSeeUnder();
            return;
        }
        _scene.openSeeUnder();

        if (null == _seeUnderGameObject)
        {
            if (isSeeUnderInited)
            {
                return;
            }
            isSeeUnderInited = true;
            // This is a synchronous getAsset with no loadOne, placed at the spare centre for one
            // second before the two lasting overlays replace it.
            GameObject _fangdajingGameObject = LoadControl.getAsset(CardResource.SEE_UNDER03_PREFABS_PATH_S);
            Transform tempPrep3 = _fangdajingGameObject.transform;
            tempPrep3.SetParent(_scene.spareTrans);
            tempPrep3.localPosition = CardResource.SPARE_NODE_CENTER_VECTOR3;
            tempPrep3.localRotation = Quaternion.identity;
            tempPrep3.localScale = Vector3.one;
            TimeDriver.instance.setTimeOut(delegate(){
                tempPrep3.SetAsFirstSibling();
                _fangdajingGameObject.SetActive(false);
                GameObject.Destroy(_fangdajingGameObject);

                _seeUnderGameObject = LoadControl.getAsset(CardResource.SEE_UNDER_PREFABS_PATH_S);
                CanvasGroup cg = _seeUnderGameObject.AddComponent<CanvasGroup>();
                cg.alpha = 0;
                // Each overlay gets a fresh CanvasGroup that starts transparent and fades to full
                // over 0.7 s through DOTween.
                cg.DOFade(1, 0.7f);
                Transform tempPrep = _seeUnderGameObject.transform;
                tempPrep.SetParent(_scene.spareTrans);
                tempPrep.localPosition = CardResource.SPARE_NODE_CENTER_VECTOR3;
                tempPrep.localRotation = Quaternion.identity;
                tempPrep.localScale = Vector3.one;

                _seeUnder02GameObject = LoadControl.getAsset(CardResource.SEE_UNDER02_PREFABS_PATH_S);
                CanvasGroup cg2 = _seeUnder02GameObject.AddComponent<CanvasGroup>();
                cg2.alpha = 0;
                cg2.DOFade(1, 0.7f);
                Transform tempPrep2 = _seeUnder02GameObject.transform;
                tempPrep2.SetParent(_scene.spareTrans);
                tempPrep2.localPosition = CardResource.SPARE_NODE_CENTER_VECTOR3;
                tempPrep2.localRotation = Quaternion.identity;
                tempPrep2.localScale = Vector3.one;
                _seeUnder02GameObject.transform.SetAsLastSibling();
                // The second overlay goes on top and the first goes two siblings below it. For
                // example, with six children the second is at index 5 and the first at index 3.
                _seeUnderGameObject.transform.SetSiblingIndex(_seeUnder02GameObject.transform.GetSiblingIndex() - 2);
            }, 1000);
        }
        else
        {
            _seeUnderGameObject.SetActive(true);
            _seeUnder02GameObject.SetActive(true);
            _seeUnder02GameObject.transform.SetAsLastSibling();
            _seeUnderGameObject.transform.SetSiblingIndex(_seeUnder02GameObject.transform.GetSiblingIndex() - 2);
        }
    }

    public void hideSeeUnder()
    {
        // Both overlays are created in the same callback, so checking one is enough for both.
        if (null != _seeUnderGameObject)
        {
            _seeUnderGameObject.SetActive(false);
            _seeUnder02GameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the black-hole object is destroyed here. The disappear effect and see-under objects are
    /// left as they are, and the fields are not cleared.
    /// </summary>
    public void dispose()
    {
        if (null != holeGameObj)
            GameObject.Destroy(holeGameObj);
    }
    #endregion
}
