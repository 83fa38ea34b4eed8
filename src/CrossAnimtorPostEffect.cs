/*
 * Draws a circle through a post-process material. Each frame it sends centerPos and radius to the
 * shader and blits the camera image through it, and until the material is available it does a
 * plain copy. Callers move the circle by writing the two public fields, and can poll
 * isPrepareComplete first.
 */
using UnityEngine;

public class CrossAnimtorPostEffect : PostEffectBase
{
    
    public Vector2 centerPos;
    public float radius;

    private int centerPosXId;
    private int centerPosYId;
    private int radiusId;

    /// <summary>
    /// The material is loaded, so the circle can be drawn.
    /// </summary>
    public bool isPrepareComplete => !isMaterialDisable();

    void Awake()
    {
        centerPosXId = Shader.PropertyToID("_centerPosX");
        centerPosYId = Shader.PropertyToID("_centerPosY");
        radiusId = Shader.PropertyToID("_radius");
        materialName = GGlobal.crossAnimator_Circle;
    }

    protected override void OnRenderImage(RenderTexture source,RenderTexture destination)
    {
        if (isMaterialDisable())
        {
            Graphics.Blit(source,destination);
            return;
        }
        
        // The centre goes in as two separate floats because the shader exposes X and Y as separate
        // properties.
        this.m_material.SetFloat(centerPosXId,this.centerPos.x);
        this.m_material.SetFloat(centerPosYId,this.centerPos.y);
        this.m_material.SetFloat(radiusId,this.radius);
        
        Graphics.Blit(source,destination,this.m_material);
    }
}
