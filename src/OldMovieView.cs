/*
 * Turns the old-movie effect on or off on the data's camera. It adds an OldMoviePostEffect and
 * copies each OldMovieEffectData value onto the matching field, or it removes the component.
 * SetData must run before the other two calls.
 */
using DG.Tweening;
using UnityEngine;

public class OldMovieView : PostEffectViewBase
{
    PostEffectData data;

    public override void SetData(PostEffectData effectData)
    {
        data = effectData;
    }

    public override void OpenEffect()
    {
        // A component already on the camera is reused, so a second open only overwrites its
        // settings.
        OldMoviePostEffect postEffect = data.cameraObj.GetComponent<OldMoviePostEffect>();
        if (postEffect == null)
        {
            postEffect = data.cameraObj.AddComponent<OldMoviePostEffect>();
        }

        // The stored data must be an OldMovieEffectData, or this cast throws.
        OldMovieEffectData effectData = (OldMovieEffectData)data;
        postEffect._SepiaColor = effectData.sepiaColor;
        postEffect._EffectAmount = effectData.effectAmount;
        postEffect._VignetteAmount = effectData.vignetteAmount;
        postEffect._Contrast = effectData.contrast;
        postEffect._ScratchesXSpeed = effectData.scratchesXSpeed;
        postEffect._ScratchesYSpeed = effectData.scratchesYSpeed;
        postEffect._dustXSpeed = effectData.dustXSpeed;
        postEffect._dustYSpeed = effectData.dustYSpeed;
    }

    public override void CloseEffect()
    {
        OldMoviePostEffect postEffect = data.cameraObj.GetComponent<OldMoviePostEffect>();
        if (postEffect != null)
        {
            // The component is removed at once, so the effect stops from this point.
            GameObject.DestroyImmediate(postEffect);
        }
        postEffect = null;
    }
}
