/*
 * The contract PostEffectManager calls: store data, then open or close.
 */
using UnityEngine;
using ShineEngine;

public abstract class PostEffectViewBase
{
    public abstract void SetData(PostEffectData effectData);

    public abstract void OpenEffect();

    public abstract void CloseEffect();
}
