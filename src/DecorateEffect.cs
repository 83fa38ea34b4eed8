/*
 * Shows the "element/FX" child of a decorate item when the item's config has hasEffect set. Play
 * restarts that child. When txTime is positive, Play also schedules the child to hide after txTime
 * seconds, replacing any timer still pending from an earlier Play. Stop and Clear hide the child
 * and cancel the timer. Stop does this only while IsPlaying is set.
 */
using ShineEngine;
using UnityEngine;

public class DecorateEffect : IDecorateInteractive
{
    private bool hasEffect;
    private GameObject effctRoot;
    public bool IsPlaying { get; set; }
    private int timerId;

    private DecorateItemEntity itemEntity;
    private GDecorateItemConfig config;

    public void Init(DecorateItemEntity itemEntity)
    {
        this.itemEntity = itemEntity;
        config = itemEntity.decorateItemConfig;
        this.itemEntity = itemEntity;

        hasEffect = config.hasEffect;
        var effctObj = itemEntity.transform.Find("element/FX");
        effctRoot = effctObj == null ? null : effctObj.gameObject;
        if (effctRoot != null)
        {
            // The FX child starts hidden so it appears only when Play is called.
            effctRoot.SetActive(false);
        }
    }

    public void Play()
    {
        if (hasEffect && effctRoot != null)
        {
            IsPlaying = true;
            if (config.txTime > 0)
            {
                if (timerId > 0)
                {
                    TimeDriver.instance.clearTimeOut(timerId);
                }

                // txTime is in seconds and setTimeOut takes milliseconds, so a txTime of 2 hides
                // the FX after 2000 ms.
                timerId = TimeDriver.instance.setTimeOut((() =>
                {
                    effctRoot.SetActive(false);
                }), config.txTime * 1000);
            }

            // Turning the object off before turning it on makes repeated clicks restart it, even
            // if it is still active from the previous Play.
            effctRoot.SetActive(false);
            effctRoot.SetActive(true);
        }
    }

    public void Stop()
    {
        if (IsPlaying == false)
        {
            return;
        }

        IsPlaying = false;
        if (hasEffect && effctRoot != null)
        {
            effctRoot.SetActive(false);
        }

        TimeDriver.instance.clearTimeOut(timerId);
    }

    public void Clear()
    {
        if (hasEffect && effctRoot != null)
        {
            effctRoot.SetActive(false);
        }

        TimeDriver.instance.clearTimeOut(timerId);
    }
}
