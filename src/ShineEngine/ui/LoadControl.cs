/*
 * Keeps a static, reference-counted cache of assets loaded with Resources, keyed by integer id,
 * with each name given an id the first time it is seen. Loading raises the count and, on the step
 * from 0 to 1, loads synchronously and caches the object under the requested Type. The completion
 * callback is deferred to the next frame through TimeDriver after such a first load and runs at
 * once otherwise. Getters return null unless the count is above zero and load further types on
 * demand. Unloading lowers the count and at zero drops the cached objects but keeps the name and
 * id entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 资源加载控制(按资源名/资源ID加载、取用、引用计数卸载)
	/// 资源经Resources加载(名字去掉扩展名);首次加载的完成回调在下一帧(TimeDriver.callLater),已加载的立即回调
	/// </summary>
	public class LoadControl
	{
		/// <summary>
		/// 一个资源的信息
		/// </summary>
		private class ResourceInfo
		{
			/// <summary>
			/// 资源ID
			/// </summary>
			public int id;

			/// <summary>
			/// 资源名(相对路径,带扩展名)
			/// </summary>
			public string name;

			/// <summary>
			/// 引用计数
			/// </summary>
			public int refCount;

			/// <summary>
			/// 已加载的对象(按类型)
			/// </summary>
			public Dictionary<Type,UnityEngine.Object> assets=new Dictionary<Type,UnityEngine.Object>();
		}

		/// <summary>
		/// 资源名到ID
		/// </summary>
		private static Dictionary<string,int> _nameToID=new Dictionary<string,int>();

		/// <summary>
		/// ID到资源信息
		/// </summary>
		private static Dictionary<int,ResourceInfo> _infos=new Dictionary<int,ResourceInfo>();

		/// <summary>
		/// ID自增
		/// </summary>
		private static int _idIndex=0;

		/// <summary>
		/// 初始化
		/// </summary>
		public static void init()
		{
			clearAllResource();
		}

		/// <summary>
		/// 资源名对应的ID(第一次取时分配;needAdd为资源表里没有时是否登记,这里每个资源名都可加载,总是登记)
		/// </summary>
		public static int getResourceIDByName(string name,bool needAdd=false)
		{
			int re;

			if(_nameToID.TryGetValue(name,out re))
				return re;

			// Pre-increment from 0, so the first id handed out is 1.
			re=++_idIndex;
			_nameToID[name]=re;

			ResourceInfo info=new ResourceInfo();
			info.id=re;
			info.name=name;
			_infos[re]=info;

			return re;
		}

		/// <summary>
		/// ID对应的资源名(没有为null)
		/// </summary>
		public static string getResourceNameByID(int id)
		{
			ResourceInfo info;

			if(_infos.TryGetValue(id,out info))
				return info.name;

			return null;
		}

		/// <summary>
		/// 资源所在包名(资源名的目录部分,小写)
		/// </summary>
		public static string getBundleNameByResourceName(string name)
		{
			int index=name.LastIndexOf('/');

			// "ui/icon/a.png" gives "ui/icon"; a name with no slash, or with one only at the
			// start, gives "".
			return index>0 ? name.Substring(0,index).ToLowerInvariant() : "";
		}

		/// <summary>
		/// 资源是否已加载(被引用中)
		/// </summary>
		public static bool hasResource(int id)
		{
			ResourceInfo info;

			return _infos.TryGetValue(id,out info) && info.refCount>0;
		}

		/// <summary>
		/// 加载一个资源(引用计数加一),完成后回调(首次加载在下一帧)
		/// </summary>
		public static void loadOne(string name,Action overCall=null,int priority=-1)
		{
			loadOne(getResourceIDByName(name),overCall,priority);
		}

		/// <summary>
		/// 加载一个资源(引用计数加一),完成后回调
		/// </summary>
		public static void loadOne(int id,Action overCall=null,int priority=-1)
		{
			// Without a type the load asks for UnityEngine.Object and caches it under that key.
			loadOneOver(doLoadOne(id,typeof(UnityEngine.Object)),overCall);
		}

		/// <summary>
		/// 加载一个资源(按类型T,引用计数加一),完成后回调
		/// </summary>
		public static void loadOne<T>(int id,Action overCall=null,int priority=-1) where T:UnityEngine.Object
		{
			loadOneOver(doLoadOne(id,typeof(T)),overCall);
		}

		/// <summary>
		/// 单个加载的完成回调(首次加载在下一帧,否则立即)
		/// </summary>
		private static void loadOneOver(bool isNew,Action overCall)
		{
			if(overCall==null)
				return;

			if(isNew)
				TimeDriver.instance.callLater(overCall);
			else
				overCall();
		}

		/// <summary>
		/// 加载一个资源(引用计数加一),返回是否是首次加载
		/// </summary>
		private static bool doLoadOne(int id,Type type)
		{
			ResourceInfo info=getInfo(id);

			// Post-increment: the check sees the old count, so only the first reference loads; a
			// later loadOne<T> with another type just adds a reference and leaves that type to be
			// loaded by a getter.
			if(info.refCount++>0)
				return false;

			loadAsset(info,type);
			return true;
		}

		/// <summary>
		/// 加载一组资源,全部完成后回调
		/// </summary>
		public static void loadSet(IntSet set,Action overCall=null,int priority=-1)
		{
			loadList(set,overCall,priority);
		}

		/// <summary>
		/// 加载一组资源,全部完成后回调
		/// </summary>
		public static void loadList(IEnumerable<int> list,Action overCall=null,int priority=-1)
		{
			bool hasNew=false;

			foreach(int id in list)
			{
				// Each occurrence counts, so a duplicate id takes two references and needs two
				// unloads.
				if(doLoadOne(id,typeof(UnityEngine.Object)))
					hasNew=true;
			}

			if(overCall==null)
				return;

			// One callback for the whole set, deferred if any id was newly loaded.
			if(hasNew)
				TimeDriver.instance.callLater(overCall);
			else
				overCall();
		}

		/// <summary>
		/// 卸载一个资源(引用计数减一,到0时释放)
		/// </summary>
		public static void unloadOne(string name)
		{
			int id;

			// Unknown names are ignored and, unlike the getters, no id is created for them.
			if(_nameToID.TryGetValue(name,out id))
				unloadOne(id);
		}

		/// <summary>
		/// 卸载一个资源(引用计数减一,到0时释放)
		/// </summary>
		public static void unloadOne(int id)
		{
			ResourceInfo info;

			// Ignoring a zero count keeps counts from going negative when unloads outnumber loads.
			if(!_infos.TryGetValue(id,out info) || info.refCount<=0)
				return;

			// Only the cached objects are dropped; the info keeps its name and id for reuse.
			if(--info.refCount==0)
				info.assets.Clear();
		}

		/// <summary>
		/// 卸载一组资源
		/// </summary>
		public static void unloadSet(IntSet set)
		{
			foreach(int id in set)
			{
				unloadOne(id);
			}
		}

		/// <summary>
		/// 卸载一组资源
		/// </summary>
		public static void unloadList(IEnumerable<int> list)
		{
			foreach(int id in list)
			{
				unloadOne(id);
			}
		}

		/// <summary>
		/// 取已加载的资源(没加载为null)
		/// </summary>
		public static UnityEngine.Object getResource(string name)
		{
			// An unseen name gets registered here, but the result is still null because its count
			// is zero.
			return getResource(getResourceIDByName(name));
		}

		/// <summary>
		/// 取已加载的资源(没加载为null)
		/// </summary>
		public static UnityEngine.Object getResource(int id)
		{
			return getUnityObjectByType<UnityEngine.Object>(id);
		}

		/// <summary>
		/// 取已加载资源中的T类型对象(没加载为null)
		/// </summary>
		public static T getUnityObjectByType<T>(string name) where T:UnityEngine.Object
		{
			return getUnityObjectByType<T>(getResourceIDByName(name));
		}

		/// <summary>
		/// 取已加载资源中的T类型对象(没加载为null)
		/// </summary>
		public static T getUnityObjectByType<T>(int id) where T:UnityEngine.Object
		{
			ResourceInfo info;

			if(!_infos.TryGetValue(id,out info) || info.refCount<=0)
				return null;

			// Asks for T itself, so a Sprite and the Object loaded earlier are separate cache
			// entries and separate Resources.Load calls.
			return loadAsset(info,typeof(T)) as T;
		}

		/// <summary>
		/// 取已加载的Sprite(没加载为null)
		/// </summary>
		public static Sprite getSprite(string name)
		{
			return getUnityObjectByType<Sprite>(name);
		}

		/// <summary>
		/// 取已加载的预制并实例化一份(没加载为null)
		/// </summary>
		public static GameObject getAsset(string name)
		{
			GameObject prefab=getUnityObjectByType<GameObject>(name);

			if(prefab==null)
				return null;

			// Each call returns a new copy, and copies add no references.
			return UnityEngine.Object.Instantiate(prefab);
		}

		/// <summary>
		/// 清空资源名/ID表(已加载的一并释放)
		/// </summary>
		public static void clearResourceInfo()
		{
			// _idIndex is not reset, so names registered afterwards get ids above every earlier
			// one.
			_nameToID.Clear();
			_infos.Clear();
		}

		/// <summary>
		/// 释放全部资源(引用计数清零)
		/// </summary>
		public static void clearAllResource()
		{
			foreach(ResourceInfo info in _infos.Values)
			{
				// Keeps the name and id tables, so existing ids stay valid for later loads.
				info.refCount=0;
				info.assets.Clear();
			}
		}

		private static ResourceInfo getInfo(int id)
		{
			ResourceInfo info;

			if(!_infos.TryGetValue(id,out info))
			{
				info=new ResourceInfo();
				info.id=id;
				// Ids reached without a name use their decimal text as the resource name, and so
				// as the Resources path.
				info.name=id.ToString();
				_infos[id]=info;
			}

			return info;
		}

		/// <summary>
		/// 取(没有就从Resources加载)资源的type类型对象
		/// </summary>
		private static UnityEngine.Object loadAsset(ResourceInfo info,Type type)
		{
			UnityEngine.Object re;

			// Any earlier result for this type is reused, including null from a failed load, until
			// the count reaches zero and clears the cache.
			if(info.assets.TryGetValue(type,out re))
				return re;

			//不指定类型时,材质(.mat)按材质取:Resources去掉扩展名后分不出
			re=Resources.Load(getLoadPath(info.name),type==typeof(UnityEngine.Object) && info.name.EndsWith(".mat",StringComparison.OrdinalIgnoreCase) ? typeof(Material) : type);
			// Stored under the requested type even when loaded as Material, so later plain Object
			// requests hit the same entry.
			info.assets[type]=re;
			return re;
		}

		/// <summary>
		/// 资源名去掉扩展名(Resources的路径)
		/// </summary>
		private static string getLoadPath(string name)
		{
			int slash=name.LastIndexOf('/');
			int dot=name.LastIndexOf('.');

			// Only a dot after the last slash counts as an extension: "ui/icon.png" gives
			// "ui/icon", while "ui/a.b/c" stays unchanged.
			return dot>slash ? name.Substring(0,dot) : name;
		}
	}
}
