/*
 * Plays a two-stage circle transition through a CrossAnimtorPostEffect on the camera. Once the
 * component reports it is prepared, the radius shrinks from half the larger screen side to -100
 * and then waits. The wait ends when outside code calls effectData.setClose. The radius then grows
 * back to full size, the component is removed and effectData.callback runs. State for the stage,
 * pause and timeout lives in fields that CloseEffect resets.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;

public class CrossAnimatorView : PostEffectViewBase
{
    PostEffectData effectData;
    int timeIndex = -1;
    float tempRadius;
    float speed;
    float maxRadius;
    float timeOut = 5f;
    CrossAnimtorPostEffect postEffect;
    int stage = 0;
    bool isPauseTick = false;
    float protectTime = 0f;
    public override void SetData(PostEffectData effectData)
    {
        this.effectData = effectData;
        // Gives outside code a way to resume the paused transition through the shared data object.
        this.effectData.setClose = OnCloseEffect;
    }

    public override void OpenEffect()
    {
        GameObject go = effectData.cameraObj;
        Vector2 centerPos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // For a 1920x1080 screen, maxRadius is 960 and speed is 1920 per second, so the radius
        // crosses from 960 to 0 in 0.5 s and reaches -100 after about 0.55 s.
        maxRadius = Mathf.Max(Screen.width, Screen.height) / 2f;
        speed = (float)maxRadius / 0.5f;
        tempRadius = maxRadius;
        protectTime = 0f;
        postEffect = go.GetComponent<CrossAnimtorPostEffect>();
        if (postEffect == null)
        {
            postEffect = go.AddComponent<CrossAnimtorPostEffect>();
        }
        postEffect.centerPos = centerPos;
        postEffect.radius = tempRadius;

        // The returned index is kept so the tick can later be removed with clearUpdate.
        timeIndex = TimeDriver.instance.setUpdate(UpdateRadius);
    }

    public override void CloseEffect()
    {
        CrossAnimtorPostEffect postEffect = effectData.cameraObj.GetComponent<CrossAnimtorPostEffect>();
        if (postEffect != null)
        {
            GameObject.DestroyImmediate(postEffect);
        }
        stage = 0;
        isPauseTick = false;
        // Runs the completion callback only after the component is gone and the stage is reset for
        // the next open.
        effectData.callback?.Invoke();
    }
    void OnOneStage()
    {
        // Runs at the fully closed point so the caller can load content behind the covered screen;
        // ticks stay paused until setClose is called.
        effectData.loadingAction?.Invoke();
        isPauseTick = true;
    }

    void OnCloseEffect(object param)
    {
        // The second stage starts after a 1000 delay in setTimeOut's units, not at once.
        TimeDriver.instance.setTimeOut(()=>
        {
            stage = 1;
            isPauseTick = false;
        },1000);
    }

    void UpdateRadius()
    {
        if (postEffect == null)
        {
            return;
        }
        if (isPauseTick)
        {
            return;
        }
        // Until the component is prepared, the radius does not move and protectTime adds up frame
        // time. After timeOut (5 s), the tick is dropped and the effect closes without playing.
        if (postEffect.isPrepareComplete)
        {
            if (stage == 0)
            {
                tempRadius -= Time.deltaTime * speed;
                // The radius runs past zero to -100 and is clamped there before pausing.
                if (tempRadius <= -100f)
                {
                    postEffect.radius = -100;
                    OnOneStage();
                    return;
                }
            }
            else
            {
                tempRadius += Time.deltaTime * speed;
                // On reaching full size the radius is not written again, because OnSecondStage
                // removes the component.
                if (tempRadius >= maxRadius)
                {
                    OnSecondStage();
                    return;
                }
            }

            postEffect.radius = tempRadius;
        }
        else
        {
            protectTime += Time.deltaTime;

            if (protectTime >= timeOut)
            {
                TimeDriver.instance.clearUpdate(timeIndex);
                timeIndex = -1;
                CloseEffect();
            }
        }

    }

    void OnSecondStage()
    {
        TimeDriver.instance.clearUpdate(timeIndex);
        timeIndex = -1;
        CloseEffect();
    }
}
