/*
 * Turns the dream effect on or off on the camera held in its data by adding, configuring or
 * removing a CameraDreamEffect component. SetData must run before OpenEffect or CloseEffect,
 * because both read the camera from the stored data.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;

public class CameraDreamView : PostEffectViewBase
{
    PostEffectData effectData;

    public override void SetData(PostEffectData effectData)
    {
        this.effectData = effectData;
    }

    public override void OpenEffect()
    {
        // An existing component is reused, so opening twice keeps one component and only rewrites
        // its values.
        CameraDreamEffect postEffect = effectData.cameraObj.GetComponent<CameraDreamEffect>();
        if (postEffect == null)
        {
            postEffect = effectData.cameraObj.AddComponent<CameraDreamEffect>();
        }

        // The cast needs a CameraDreamEffectData; any other PostEffectData subtype throws here.
        CameraDreamEffectData data = (CameraDreamEffectData)effectData;
        postEffect.brightness = data.brightness;
        postEffect.contrast = data.contrast;
        postEffect.saturation = data.saturation;
        postEffect.power = data.power;
        postEffect.color = data.color;
    }

    public override void CloseEffect()
    {
        CameraDreamEffect postEffect = effectData.cameraObj.GetComponent<CameraDreamEffect>();
        if (postEffect != null)
        {
            // Removing the component ends the effect; the next OpenEffect adds a new one.
            GameObject.DestroyImmediate(postEffect);
        }
        postEffect = null;
    }
}
