/*
 * Turns the memory effect on or off on the data's camera by adding and configuring a
 * MemoryPostEffect, or by removing it. SetData must come first.
 */
using UnityEngine;

public class MemoryView : PostEffectViewBase
{
    PostEffectData effectData;

    public override void SetData(PostEffectData effectData)
    {
        this.effectData = effectData;
    }

    public override void OpenEffect()
    {
        MemoryPostEffect postEffect = effectData.cameraObj.GetComponent<MemoryPostEffect>();
        if (postEffect == null)
        {
            postEffect = effectData.cameraObj.AddComponent<MemoryPostEffect>();
        }
        // This cast throws unless the data is a MemoryEffectData.
        MemoryEffectData data = (MemoryEffectData)effectData;
        postEffect._SepiaColor = data._SepiaColor;
        postEffect._MaskX = data._MaskX;
        postEffect._MaskY = data._MaskY;
    }

    public override void CloseEffect()
    {
        MemoryPostEffect postEffect = effectData.cameraObj.GetComponent<MemoryPostEffect>();
        if (postEffect != null)
        {
            // The component is destroyed at once, so it no longer renders from this point;
            // reopening adds a new one.
            GameObject.DestroyImmediate(postEffect);
        }
        postEffect = null;
    }
}
