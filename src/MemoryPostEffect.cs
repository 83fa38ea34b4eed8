/*
 * Renders the memory effect by pushing an overlay color and two mask sizes into the memory
 * material before blitting. The values are set from outside, by MemoryView, and are read on every
 * render.
 */
using UnityEngine;

public class MemoryPostEffect : PostEffectBase
{
    [Header("叠加颜色")]
    public Color _SepiaColor;
    [Header("宽度X")]
    public float _MaskX;
    [Header("高度Y")]
    public float _MaskY;

    private int sepiaColorId;
    private int maskXId;
    private int maskYId;

    private void OnEnable() 
    {
        // Runs on each enable, so the shader and material names are set before the base class
        // loads the material.
        ShaderName = "Solitaire/MemoryEffect";
        materialName = "mat/memoryEffect.mat";

        // The ids are cached once so each frame does not look up the property strings.
        sepiaColorId = Shader.PropertyToID("_SepiaColor");
        maskXId = Shader.PropertyToID("_MaskX");
        maskYId = Shader.PropertyToID("_MaskY");
    }

    protected override void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Without a usable material, the frame passes through untouched.
        if (isMaterialDisable())
        {
            Graphics.Blit(source, destination);
            return;
        }

        m_material.SetColor(sepiaColorId, _SepiaColor);
        m_material.SetFloat(maskXId, _MaskX);
        m_material.SetFloat(maskYId, _MaskY);

        Graphics.Blit(source, destination, m_material);
    }
}
