/*
 * Awake caches the shader property ids before the base setup runs. Each frame, unless the material
 * is disabled, the base render step runs first; then the mask texture and factor go onto
 * m_material, and the source is blitted through it.
 */
using UnityEngine;

/// <summary>
/// 房间夜晚效果: 在昼夜染色之上, 用灯光相机画出的遮罩贴图留出灯光照亮的部分(factor由0到1为由昼入夜)
/// </summary>
public class RoomNightColorPostEffect:DayNightPostEffect
{
	/// <summary>
	/// 灯光遮罩贴图(灯光相机的渲染目标)
	/// </summary>
	public Texture maskTex;
	
	private int maskTexProperId;
	
	private int factorProperId;
	
	protected override void Awake()
	{
		// The ids are cached before base.Awake, which calls the overridden SetMaterialName.
		maskTexProperId=Shader.PropertyToID("_MaskTex");
		factorProperId=Shader.PropertyToID("_Factor");
		ShaderName="Solitaire/RoomNightColor";
		base.Awake();
	}
	
	protected override void SetMaterialName()
	{
		base.materialName="mat/roomNightColor.mat";
	}
	
	protected override bool IsSingle()
	{
		return false;
	}
	
	protected override void OnRenderImage(RenderTexture source,RenderTexture destination)
	{
		// With no usable material, the frame is copied through unchanged, so the camera still
		// shows an image.
		if(isMaterialDisable())
		{
			Graphics.Blit(source,destination);
			return;
		}
		
		base.OnRenderImage(source,destination);
		// Both values are set every frame, so a new maskTex or a changed factor shows on the next
		// frame.
		m_material.SetTexture(maskTexProperId,maskTex);
		m_material.SetFloat(factorProperId,factor);
		Graphics.Blit(source,destination,m_material);
	}
}
