/*
 * Draws the rain material over the frame, with the day/night tint that the base class sets.
 */
using UnityEngine;

using ShineEngine;

//天气雨效果
public class RainPostEffect : DayNightPostEffect
{
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void SetMaterialName()
    {
        base.materialName = CardResource.WEATHER_RAIN_PATH;
    }

    protected override bool IsSingle()
    {
        return false;
    }

    /// <summary>
    /// The base sets the blend color without blitting, because IsSingle is false. This method then
    /// does the one blit with the rain material.
    /// </summary>
    protected override void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        base.OnRenderImage(source, destination);
        if (isMaterialDisable())
        {
            Graphics.Blit(source, destination);
            return;
        }

        Graphics.Blit(source, destination, m_material);

    }
}
