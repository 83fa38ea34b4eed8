/*
 * Tints the whole frame by blending a day color toward a night color with factor, from 0 (day) to
 * 1 (night). SetHasDayNight sets factor from the current time's place within a repeating cycle.
 * The blend is written to the material's _blendColor on each render. Subclasses change the
 * material path and return false from IsSingle, which lets them add their own properties and do
 * the final blit themselves.
 */
using System;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
//昼夜效果
public class DayNightPostEffect : PostEffectBase
{
    //0昼 1夜
    [Range(0, 1)]
    public float factor;
    public Color dayColor = Color.white;
    public Color nightColor = new Color(0.247f, 0.247f, 0.247f);
    private float oneDayTime = 2;//一个昼夜持续两个小时
    private float daysecond;
    private bool hasDayNight = true;
    private int blendColorProperId;

    protected virtual void Awake()
    {
        blendColorProperId = Shader.PropertyToID("_blendColor");

        SetMaterialName();

        // 3600 * 2 gives a 7200 s cycle. Awake must run before SetHasDayNight, since factor
        // divides by this value.
        daysecond = 3600 * oneDayTime;

    }

    public void SetHasDayNight(bool hasDayNight)
    {
        this.hasDayNight = hasDayNight;
        if (this.hasDayNight)
        {
            // Factor is computed only here, not each frame. For 10800 s: 10800 % 7200 = 3600, so
            // factor is 0.5.
            var seconds = DateControl.getTimeSeconds();
            var theSeconds = seconds % daysecond;
            factor = theSeconds / daysecond;
        }
        else
        {
            factor = 0;
        }
    }

    protected virtual void SetMaterialName()
    {
        materialName = CardResource.WEATHER_NORMAL_PATH;
    }

    public Color GetCurrentColor()
    {
        if (this.hasDayNight)
        {
            // At factor 0.5, each RGB channel is 1 * 0.5 + 0.247 * 0.5 ≈ 0.62.
            return dayColor * (1 - factor) + nightColor * factor;
        }
        else
        {
            return Color.white;
        }
    }

    protected virtual bool IsSingle()
    {
        return true;
    }

    protected override void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (isMaterialDisable())
        {
            Graphics.Blit(source, destination);
            return;
        }
        m_material.SetColor(blendColorProperId, GetCurrentColor());

        // When IsSingle is false, this only sets the color, and the subclass does the blit.
        if (IsSingle())
        {
            Graphics.Blit(source, destination, m_material);
        }
    }
}
