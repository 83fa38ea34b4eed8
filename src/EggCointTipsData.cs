/*
 * Animates an egg's rewards flying from the tip to the HUD. Play splits the items: coin amounts
 * are summed and shown as four coin spines flying to the gold counter, and every other item flies
 * its own icon toward the outer open button. A single timeout ends the play and runs the callback,
 * whatever the flights are still doing. Destory stops the coin-spawning interval and destroys
 * coins still in flight.
 */
using System;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using Random = UnityEngine.Random;

public class EggCointTipsData : SceneTipsData
{
    private const int maxcount = 5;
    /// <summary>
    /// Id of the coin-spawning interval. It is positive while running and -1 once stopped.
    /// </summary>
    private int timeId = 0;
    private GameObject m_itemIconObj;
    private GameObject[] flyObj = new GameObject[maxcount];

    /// <summary>
    /// Counts coins that have reached the gold counter in the current play. The first arrival shows
    /// the total, and the fourth plays the gold effect.
    /// </summary>
    private int nowCount;
    private Action callback;
    private ColorEggsOneData m_eggsOneData;
    private int rewardCointNum;

    private Vector3 goidInitPos = Vector3.zero;
    private Vector3 goidEnd = Vector3.zero;
    private Vector3 goidMin = Vector3.zero;
    
    protected override void Init()
    {
        base.Init();
        m_itemIconObj = transform.Find("itemIcon").gameObject;
    }
    
    public void Play(ColorEggsOneData eggsOneData, Action callback)
    {
        TickPosition();
        
        m_eggsOneData = eggsOneData;
        this.callback = callback;
        int index = 0;
        nowCount = 0;
        rewardCointNum = 0;
        goidInitPos = Vector3.zero;
        goidInitPos.z = 0;
        // Target for item icons, in this tip's local space: the open button's position minus the
        // tip's, shifted 120 right and 120 up.
        Vector3 posTo = HGameUI.gameOuter.GetOpenBtnPos() - transform.localPosition +
                        Vector3.right * 120 + Vector3.up * 120;
        var path = new[] {goidInitPos, posTo};
        // Total play time is 800 ms plus 50 ms per item, with a floor of 1450 ms. For example, 3
        // items give 950, which rises to 1450, while 14 items give 1500.
        int timeMax = Math.Max(eggsOneData.items.Count * 50 + 800, 1450);
        for (int i = 0; i < eggsOneData.items.Count; i++)
        {
            var oneData = eggsOneData.items[i];
            var config = GItemConfig.getG(oneData.id);
            // Coin items only add to the total. Every other item gets its own flying icon, delayed
            // by its index in the list.
            if(config.isTargetCurrency(MoneyUnitEnum.Coin))
            {
                rewardCointNum += oneData.num;
            }else
            {
                GetItemIcon(config.icon, i, path);
            }
        }
        
        if (rewardCointNum > 0)
        {
            // The gold target sits 80 below the gold counter. goidMin, the midpoint between start
            // and target, anchors the random bend of each coin path.
            goidEnd = HGameUI.commonColumn.GetGoldPos() - transform.localPosition - 80 * Vector3.up;
            goidMin = (goidInitPos + goidEnd) * 0.5f;
            
            // Every 50 ms a coin spine load is requested, and each completed load places one coin
            // until four exist; then the interval stops. Loads that complete after the fourth are
            // unloaded at once to keep load and unload counts matched.
            timeId = TimeDriver.instance.setInterval(time =>
            {
                LoadControl.loadOne(GGlobal.coin_spine, () =>
                {
                    if (index >= 4)
                    {
                        LoadControl.unloadOne(GGlobal.coin_spine);
                        return;
                    }
                    var obj = LoadControl.getAsset(GGlobal.coin_spine) as GameObject;
                    InitGameObject(obj);
                    flyObj[index] = obj;
                    index++;
                    if (index >= 4)
                    {
                        TimeDriver.instance.clearInterval(timeId);
                        timeId = -1;
                    }
                });
            }, 50);
        }
        
        TimeDriver.instance.setTimeOut(() =>
        {
            this.callback?.Invoke();
        }, timeMax);
    }

    private void InitGameObject(GameObject obj)
    {
        var tsf = obj.transform;
        tsf.SetParent(transform, false);
        tsf.localPosition = goidInitPos;
        obj.SetActive(true);

        // 设定动画路径
        Vector3 endValue = goidMin + new Vector3(Random.Range(-100, 100), Random.Range(-150, 150), 0);
        var path = new[] {goidInitPos, endValue, goidEnd};
        obj.transform.DOLocalPath(path, 1.2f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic)
            .onComplete = () =>
        {
            // Only the first arrival shows the summed coin amount. Every arrival pulses the gold
            // icon, and each coin is destroyed and unloaded to match its load.
            if (nowCount == 0)
            {
                HGameUI.commonColumn.ShowGoldAddTips(rewardCointNum);
                HGameUI.commonColumn.AddDynamicGold(0);
            }
            HGameUI.commonColumn.PlayGoldScaleAnim();
            nowCount++;
            GameObject.DestroyImmediate(obj);
            LoadControl.unloadOne(GGlobal.coin_spine);
            if (nowCount == 4)
                HGameUI.commonColumn.PlayGoldEffect();
        };
    }

    public override void Destory()
    {
        base.Destory();
        if (timeId > 0)
        {
            TimeDriver.instance.clearInterval(timeId);
            timeId = -1;
        }

        // Coins already destroyed on arrival compare equal to null under Unity's object check, so
        // only coins still flying are destroyed and unloaded here.
        for (int i = 0; i < flyObj.Length; i++)
        {
            if (flyObj[i] != null)
            {
                GameObject.DestroyImmediate(flyObj[i]);
                LoadControl.unloadOne(GGlobal.coin_spine);
            }
        }
    }
    
    /// <summary>
    /// Clones the item icon template under this tip, flies it along the shared path in 0.8 s and
    /// destroys it on arrival. Item i starts i×50 ms later, counted over the full item list, so if
    /// a coin sits at index 0 the first icon waits 50 ms.
    /// </summary>
    private ImageLoader GetItemIcon(string icon, int i, Vector3[] path)
    {
        var go = GameObject.Instantiate(m_itemIconObj);
        go.transform.SetParent(transform, false);
        var imageLoader = go.GetComponent<ImageLoader>();
        imageLoader.load(icon);
        if (i == 0)
        {
            go.SetActive(true);
            go.transform.DOLocalPath(path, 0.8f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
            {
                GameObject.DestroyImmediate(go);
            };
            return imageLoader;
        }
        
        TimeDriver.instance.setTimeOut(() =>
        {
            go.SetActive(true);
            go.transform.DOLocalPath(path, 0.8f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
            {
                GameObject.DestroyImmediate(go);
            };
        }, i * 50);
        return imageLoader;
    }
}
