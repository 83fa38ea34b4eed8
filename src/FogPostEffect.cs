/*
 * Adds weather fog on top of the day/night tint by loading the fog material and setting its _Cool
 * value. The base class sets the blend color, and this class does the single blit.
 */
using System;
using UnityEngine;

using ShineEngine;

//天气雾效果
public class FogPostEffect : DayNightPostEffect
{
    [Range(0, 1)] public float cool = 0.5f;
    private int coolProperId;

    protected override void Awake()
    {
        // The id is cached before base.Awake, which sets the fog material path through the
        // SetMaterialName override.
        coolProperId = Shader.PropertyToID("_Cool");
        base.Awake();
    }

    protected override void SetMaterialName()
    {
        base.materialName = CardResource.WEATHER_FOG_PATH;
    }

    protected override bool IsSingle()
    {
        return false;
    }

    protected override void OnRenderImage(RenderTexture source, RenderTexture destination)
    {

        if (isMaterialDisable())
        {
            Graphics.Blit(source, destination);
            return;
        }

        // The base sets _blendColor but does not blit, because IsSingle returns false here.
        base.OnRenderImage(source, destination);
        m_material.SetFloat(coolProperId, cool);
        Graphics.Blit(source, destination, m_material);
    }
}
