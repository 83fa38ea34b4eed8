using UnityEngine;

/// <summary>
/// 建筑资源加载用的数据
/// </summary>
public static class BuildLoad
{
	/// <summary>
	/// 一个缓存的建筑资源(按引用计数, 减到0时销毁)
	/// </summary>
	public class BuildAssetCacheData
	{
		/// <summary>
		/// 资源名(路径)
		/// </summary>
		public string assetName;
		
		/// <summary>
		/// 加载到的资源(销毁后为null)
		/// </summary>
		public Object obj;
		
		/// <summary>
		/// 资源类型
		/// </summary>
		public BuildAssetType assetType;
		
		/// <summary>
		/// 被取用的次数
		/// </summary>
		public int depencyCount;
		
		public BuildAssetCacheData(string assetName,Object obj,BuildAssetType assetType)
		{
			this.assetName=assetName;
			this.obj=obj;
			this.assetType=assetType;
		}
		
		/// <summary>
		/// 销毁资源: 非GameObject的资源卸载掉, 并放开引用
		/// </summary>
		public void Destory()
		{
			if(obj!=null && !(obj is GameObject) && !(obj is Component))
			{
				Resources.UnloadAsset(obj);
			}
			
			obj=null;
			depencyCount=0;
		}
	}
}
