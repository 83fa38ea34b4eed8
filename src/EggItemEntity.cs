/*
 * An egg object placed in the scene from egg data. The constructor reads the egg's config and
 * position id and sets the resource path. Once loading finishes, the object is positioned from the
 * position config, faded in and registered with BuildingEventSystem so taps reach Click. A tap
 * claims the egg, hides it and hands the scene tips a callback that unregisters and destroys it.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using ShineEngine;
using UnityEngine;

public class EggItemEntity : BuildEntityBase, IBuildingEvent
{
    private GColoredEggsConfig eggsConfig;

    private int m_posId;

    private bool isFly;

    private ColorEggsOneData m_eggData;

    private Tweener tweener;

    public EggItemEntity(ColorEggsOneData eggData)
    {
        eggsConfig = GColoredEggsConfig.getG(eggData.id);
        m_eggData = eggData;
        m_posId = m_eggData.positionID;
        SetResPath(eggsConfig.resPath);
    }

    /// <summary>
    /// Position, rotation and scale each read three array entries as x, y and z. Nothing is done if
    /// loading produced no object.
    /// </summary>
    protected override void LoadComplete(Object obj)
    {
        base.LoadComplete(obj);
        if (m_gameobject == null)
            return;
        var cof = GColoredEggsPositionInfoConfig.getG(m_posId);

        transform.position = new Vector3(cof.position[0], cof.position[1], cof.position[2]);
        transform.rotation = Quaternion.Euler(cof.rotate[0], cof.rotate[1], cof.rotate[2]);
        transform.localScale = new Vector3(cof.scale[0], cof.scale[1], cof.scale[2]);

        SetVisible(true);
        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
    }

    public void Click(GameObject collider)
    {
        // isFly stops a second tap from claiming the egg again until the callback resets it.
        if(isFly)
            return ;
        isFly = true;
        // Sums the amounts of the egg's items whose config is the coin currency. Example: items of
        // 20 coins, one non-coin item and 10 coins give 30, so with a balance of 500 the coin
        // column shows 470.
        var coin = 0;
        
        HGameC.player.hsystem.receiveColorEggOffline(eggsConfig.id);
        
        for (int i = 0; i < m_eggData.items.Count; i++)
        {
            var itemD = m_eggData.items[i];
            var itemC = GItemConfig.getG(itemD.id);
            if (itemC.isTargetCurrency(CurrencyType.Coin))
            {
                coin += itemD.num;
            }
        }
        
        if (coin > 0)
        {
            HGameUI.commonColumn.RefreshCoinText(HGameC.player.role.getCurrency(CurrencyType.Coin) - coin);
        }
        
        SetVisible(false);
        var callback = new System.Action(() =>
        {
            Singleton<BuildEggsControl>.Instance.RemoveItemEntityById(eggsConfig.id);
            isFly = false;
            Destroy();
        });
        HGameUI.sceneTips.RefreshComponent<EggCoinComponent>(m_eggData, m_gameobject, callback);
        
    }

    public void StartLongClick(GameObject collider)
    {
    }

    public void EndLongClick(GameObject collider)
    {
    }

    public void DoubleClick(GameObject collider)
    {
    }

    public void OnTouchUp(GameObject collider)
    {
    }

    public GameObject GetCurrentObject()
    {
        return m_gameobject;
    }

    public void SetVisible(bool visible)
    {
        // Fades every SpriteRenderer under the object over 0.4 seconds, from alpha 0 to 1 when
        // showing or from 1 to 0 when hiding. Renderers are collected at call time, and ones
        // destroyed mid-fade compare equal to null and are skipped.
        var spriterenders = m_gameobject.GetComponentsInChildren<SpriteRenderer>();
        float alpha = visible ? 0f : 1f;
        float alpha1 = visible ? 1f : 0f;
        tweener = DOTween.To(() => { return alpha; }, x => alpha = x, alpha1, 0.4f).OnUpdate(() =>
        {
            for (int j = 0; j < spriterenders.Length; j++)
            {
                if (spriterenders[j] != null)
                {
                    Color c = spriterenders[j].color;
                    c.a = alpha;
                    spriterenders[j].color = c;
                }
            }
        });
    }

    /// <summary>
    /// Unregisters before base.Destroy so the event system stops routing taps here. It also kills
    /// the latest fade so that fade stops writing to the renderers.
    /// </summary>
    public override void Destroy()
    {
        Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
        
        if (tweener != null && tweener.active && tweener.IsPlaying())
        {
            tweener.Kill();
        }
        
        base.Destroy();
    }
}
