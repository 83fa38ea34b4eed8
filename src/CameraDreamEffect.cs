/*
 * Applies a colour-adjust effect to the camera image. Awake caches the shader property IDs and
 * picks the material name. Each OnRenderImage then pushes the inspector values into the material
 * and blits source to destination through it. While the material is unavailable, the image is
 * copied unchanged.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class CameraDreamEffect : PostEffectBase
{
    [Range(-1f, 2f), Header("亮度")] public float brightness=1f;
    [Range(-1f, 2f), Header("对比度")] public float contrast = 1f;
    [Range(-1f, 2f), Header("饱和度")] public float saturation = 1f;
    
    [Range(0f, 1f), Header("滤镜强度")] public float power=1f;
    [Header("滤镜颜色")] public Color color;
    

    void Awake()
    {
        ShaderName = "Solitaire/ColorAdjustEffect";
        // The IDs are resolved once so the per-frame Set calls avoid string lookups. Each name
        // must match a property of the shader.
        _brightness = Shader.PropertyToID("_Brightness");
        _contrast = Shader.PropertyToID("_Contrast");
        _saturation = Shader.PropertyToID("_Saturation");
        _power = Shader.PropertyToID("_FogColorPower");
        _color = Shader.PropertyToID("_FogColor");
        // The debug override must come after the default assignment so that it replaces the
        // GGlobal name.
        materialName = GGlobal.cameraDream;
        if (isDebug)
        {
            materialName = "mat/camDreamStyle.mat";
        }
    }

    private int _brightness;
    private int _contrast;
    private int _saturation;
    private int _power;
    private int _color;
    
    protected override void OnRenderImage(RenderTexture source,RenderTexture destination)
    {
        if (isMaterialDisable())
        {
            // With no usable material, a plain copy keeps the camera output visible instead of
            // leaving the destination empty.
            Graphics.Blit(source,destination);
            return;
        }
        
        m_material.SetFloat(_brightness,brightness);
        m_material.SetFloat(_contrast,contrast);
        m_material.SetFloat(_saturation,saturation);
        m_material.SetFloat(_power,power);
        m_material.SetColor(_color,color);
        
        Graphics.Blit(source,destination,m_material);
    }
}
