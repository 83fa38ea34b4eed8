/*
 * Renders an old-film look: it pushes a tint, strength, vignette, contrast, scratch and dust
 * scroll speeds and a per-frame random value into the old-movie material, then blits once. The
 * values are public fields set by OldMovieView. Update changes the random value on every frame, so
 * the shader gets new jitter on each render.
 */
using System;
using UnityEngine;

// 老电影效果
public class OldMoviePostEffect : PostEffectBase
{
    [Header("叠加颜色")]
    public Color _SepiaColor = Color.white;
    [Header("老电影颜色强度"), Range(0f, 1f)]
    public float _EffectAmount = 1.0f;
    [Header("边缘光晕强度"), Range(0f, 1f)]
    public float _VignetteAmount = 1.0f;
    [Header("电影亮度"), Range(0f, 1f)]
    public float _Contrast = 0.5f;
    [Header("划痕速度X")]
    public float _ScratchesXSpeed = 10.0f;
    [Header("划痕速度Y")]
    public float _ScratchesYSpeed = 10.0f;
    [Header("灰尘速度X")]
    public float _dustXSpeed = 10.0f;
    [Header("灰尘速度Y")]
    public float _dustYSpeed = 10.0f;
    /// <summary>
    /// Starts at 1, outside the range Update later uses, until the first Update runs.
    /// </summary>
    float randomValue = 1;


    private int sepiaColorId;
    private int effectAmountId;
    private int vignetteAmountId;
    private int scratchesXSpeedId;
    private int scratchesYSpeedId;
    private int dustXSpeedId;
    private int dustYSpeedId;
    private int randomValueId;
    private int contrastId;

    /// <summary>
    /// Sets the shader and material names for the base class to load, and caches the property ids
    /// so rendering avoids string lookups.
    /// </summary>
    private void Awake()
    {
        ShaderName = "Solitaire/OldMovie";
        materialName = "deploy/res/oldMovie/oldMovie.mat";

        sepiaColorId = Shader.PropertyToID("_SepiaColor");
        effectAmountId = Shader.PropertyToID("_EffectAmount");
        vignetteAmountId = Shader.PropertyToID("_VignetteAmount");
        scratchesXSpeedId = Shader.PropertyToID("_ScratchesXSpeed");
        scratchesYSpeedId = Shader.PropertyToID("_ScratchesYSpeed");
        dustXSpeedId = Shader.PropertyToID("_dustXSpeed");
        dustYSpeedId = Shader.PropertyToID("_dustYSpeed");
        randomValueId = Shader.PropertyToID("_RandomValue");
        contrastId = Shader.PropertyToID("_Contrast");
    }

    protected override void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // With a missing or disabled material, the frame is copied unchanged and no properties are
        // set.
        if (isMaterialDisable())
        {
            Graphics.Blit(source, destination);
            return;
        }

        m_material.SetColor(sepiaColorId, _SepiaColor);
        m_material.SetFloat(effectAmountId, _EffectAmount);
        m_material.SetFloat(vignetteAmountId, _VignetteAmount);
        m_material.SetFloat(scratchesXSpeedId, _ScratchesXSpeed);
        m_material.SetFloat(scratchesYSpeedId, _ScratchesYSpeed);
        m_material.SetFloat(dustXSpeedId, _dustXSpeed);
        m_material.SetFloat(dustYSpeedId, _dustYSpeed);
        m_material.SetFloat(randomValueId, randomValue);
        m_material.SetFloat(contrastId, _Contrast);

        Graphics.Blit(source, destination, m_material);

    }

    void Update()
    {
        // Picks a value in [-0.5, 0.5] each frame to drive the flicker in the shader.
        randomValue = UnityEngine.Random.Range(-0.5f, 0.5f);
    }

}
