/*
 * Builds the effect's material lazily. isMaterialDisable first copies the resource named
 * materialName through LoadControl.getResource; if that yields no Material, it creates one from
 * Shader.Find(ShaderName). The material is rebuilt whenever either name changes, and destroyed on
 * rebuild and on OnDestroy. The base OnRenderImage copies the frame unchanged.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 相机后处理效果的基类: 按materialName加载材质(加载不到时用ShaderName新建), 子类在OnRenderImage里设参数并绘制
/// </summary>
public class PostEffectBase:MonoBehaviour
{
	/// <summary>
	/// 着色器名(材质资源加载不到时用它新建材质)
	/// </summary>
	public string ShaderName;
	
	/// <summary>
	/// 是否调试(调试时子类可改用本地材质)
	/// </summary>
	public bool isDebug;
	
	/// <summary>
	/// 材质资源名
	/// </summary>
	protected string materialName;
	
	/// <summary>
	/// 使用中的材质(资源的副本, 设参数不影响资源本身)
	/// </summary>
	protected Material m_material;
	
	/// <summary>
	/// 材质来自的资源名(资源名改了就重新加载)
	/// </summary>
	private string _loadedName;
	
	/// <summary>
	/// 材质是否不可用(不可用时子类直接原样拷贝画面)
	/// </summary>
	protected bool isMaterialDisable()
	{
		// Both names go into the key, so changing either one reloads. While loading fails,
		// m_material stays null and every call tries again.
		string key=materialName+"|"+ShaderName;
		
		if(m_material==null || _loadedName!=key)
		{
			loadMaterial();
			_loadedName=key;
		}
		
		return m_material==null;
	}
	
	private void loadMaterial()
	{
		// The previous copy is destroyed before it is replaced.
		releaseMaterial();
		
		if(!string.IsNullOrEmpty(materialName))
		{
			Material mat=LoadControl.getResource(materialName) as Material;
			
			if(mat!=null)
			{
				// Working on a copy keeps parameters set by subclasses off the shared resource.
				m_material=new Material(mat);
				return;
			}
		}
		
		if(!string.IsNullOrEmpty(ShaderName))
		{
			Shader shader=Shader.Find(ShaderName);
			
			if(shader!=null)
			{
				m_material=new Material(shader);
			}
		}
	}
	
	private void releaseMaterial()
	{
		if(m_material!=null)
		{
			Destroy(m_material);
			m_material=null;
		}
	}
	
	/// <summary>
	/// 绘制(基类原样拷贝画面)
	/// </summary>
	protected virtual void OnRenderImage(RenderTexture source,RenderTexture destination)
	{
		Graphics.Blit(source,destination);
	}
	
	private void OnDestroy()
	{
		releaseMaterial();
	}
}
