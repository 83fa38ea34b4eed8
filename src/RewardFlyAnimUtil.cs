/*
 * Static helpers animate reward objects along curved DOTween paths and destroy each object when
 * its flight ends. FlyCoinReward and FlyObject bend a local-space path through a randomly offset
 * control point. FlyIcon creates icons on TimeDriver timers and moves them in world space.
 * Callbacks fire per item or after a computed total time.
 */
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using UnityEngine;

public class RewardFlyAnimUtil
{
    /// <summary>
    /// Sets the coin count and also serves as the path resolution passed to every DOPath call.
    /// </summary>
    private const int FlyCoinCount = 10;
    public static void FlyCoinReward(Vector3 fromLocal, Vector3 toLocal, GameObject coinObj, Transform parent,
        System.Action oneCallback = null, System.Action allCallback= null)
    {
        var localScale = new Vector3(0.35f, 0.35f, 1f);      //金币的大小
        var f = new Vector3(toLocal.x, fromLocal.y);


        var sequence = DOTween.Sequence();
        // The control point sits at the target's x and the start's y, jittered by up to 100
        // horizontally and 150 vertically. It is computed once, so all coins share one path.
        var fTemp = f + RandomPosition(100, 150);
        var movePath = CardUtility.CalculateQuadraticParameter(fromLocal, toLocal, fTemp);
        for (int i = 0; i < FlyCoinCount; i++)
        {
            var obj = GameObject.Instantiate(coinObj, parent, true);
            obj.transform.localPosition = fromLocal;
            obj.transform.localScale = localScale;
            obj.SetActive(true);
            // Coin i launches at (i+1)*0.08 s, so the last of the 10 launches at 0.8 s and lands
            // at 1.8 s after its 1 s tween.
            sequence.AppendInterval(0.08f);
            sequence.AppendCallback(() =>
                obj.transform.DOLocalPath(movePath,1, PathType.CatmullRom, PathMode.Full3D, FlyCoinCount)
                    .SetEase(Ease.InCubic).OnComplete(() =>
                    {
                        oneCallback?.Invoke();
                        VibrationControl.play(VibrationType.Impact);
                        obj.gameObject.SetActive(false);
                        GameObject.Destroy(obj);
                    }));
        }
        // This padding makes the sequence end at 2.6 s, so allCallback runs after every coin has
        // landed.
        sequence.AppendInterval(1.8f);
        sequence.OnComplete(() =>
        {
            allCallback?.Invoke();
        });
    }

    public static void FlyIcon(Vector3 start, Vector3 end, Transform parent, int num, string iconPath,
        Vector3 scale, System.Action callback = null, float duration = 0.5f, float interval = 0.05f, float delay = 0.01f, string name = "icon")
    {
        // An empty icon path creates nothing and runs the callback at once.
        if (string.IsNullOrEmpty(iconPath))
        {
            callback?.Invoke();
            return;
        }
        for (var i = 0; i < num; i++)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(parent);
            obj.AddComponent<ImageLoader>().load(iconPath);
            var trans = obj.transform;
            // Each icon starts hidden near start, up to 0.5 units away on each axis, and is shown
            // after i*interval+delay. With the defaults, icon 3 appears after 160 ms.
            trans.position = start + RandomPosition(0.5f,0.5f);
            trans.localScale = scale;
            obj.SetActive(false);
            var tag1 = -1;
            TimeDriver.instance.setTimeOut(() =>
            {
                obj.SetActive(true);
                var vect3 = trans.position;
                var dstMid = vect3 + RandomPosition(1f,1.5f);
                var movePath = new Vector3[3] {vect3, dstMid, end};
                obj.transform.DOPath(movePath,duration,PathType.CatmullRom, PathMode.Full3D, FlyCoinCount)
                    .SetEase(Ease.InCirc).OnComplete(() =>
                {
                    VibrationControl.play(VibrationType.Impact);
                    GameObject.Destroy(obj);
                });
                if (tag1 > 0)
                {
                    TimeDriver.instance.clearTimeOut(tag1);
                }
            },(int)(i * interval * 1000 + delay * 1000));
        }
        var tag2 = -1;
        // Fires after num*interval+duration. With the defaults and 10 icons, that is 1000 ms,
        // which is after the last icon lands at 960 ms.
        tag2 = TimeDriver.instance.setTimeOut(() =>
        {
            callback?.Invoke();
            if (tag2 > 0)
            {
                TimeDriver.instance.clearTimeOut(tag2);
            }
        }, (int)((num * interval + duration) * 1000f));
    }

    /// <summary>
    /// The Vector2 conversion makes z always 0.
    /// </summary>
    public static Vector3 RandomPosition(float deltaX = 0.5f, float deltaY = 0.5f)
    {
        return (Vector2)new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }
    
    public static void FlyObject(Transform parentTrans,GameObject obj,Vector3 toLocal,System.Action callback)
    {
        // The path starts from the object's local position, read before it is reparented.
        var fromLocal = obj.transform.localPosition;
        var fromLocalX = toLocal;
        var f = new Vector3(fromLocalX.x, fromLocal.y);
        
        obj.transform.SetParent(parentTrans);
        obj.SetActive(true);
        
        var fTemp = f + RandomPosition(50, 100);
        var movePath = CardUtility.CalculateQuadraticParameter(fromLocal, fromLocalX, fTemp);
        // The object flies for 0.8 s and is hidden and destroyed before the callback runs.
        obj.transform.DOLocalPath(movePath, 0.8f,PathType.CatmullRom, PathMode.Full3D, FlyCoinCount)
            .SetEase(Ease.InCubic).onComplete += () =>
        {
            obj.SetActive(false);
            GameObject.Destroy(obj);
            callback?.Invoke();
        };
    }
}
