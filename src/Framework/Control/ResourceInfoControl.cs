/*
 * Holds static version and bundle metadata and downloads missing bundles into the writable folder.
 * loadVersion reads the packaged and downloaded version files, and loadBundleInfo merges the
 * packaged and downloaded bundle lists into one map keyed by bundle name, each entry tagged with
 * where it lives. preDownLoad collects the entries whose state is none, and startPreLoad fetches
 * them from the CDN on a worker task, then rewrites the bundle list and calls back on the main
 * thread.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 资源信息控制:版本信息与资源包信息(包内与已下载的),按包名预下载(从cdn地址下载到可写目录)
/// </summary>
public class ResourceInfoControl
{
	/// <summary>
	/// 版本文件名
	/// </summary>
	public const string VersionFileName="version.bin";
	/// <summary>
	/// 资源包信息文件名
	/// </summary>
	public const string BundleInfoFileName="bundleInfo.bin";

	/// <summary>
	/// 位置:不在本地
	/// </summary>
	public const int State_None=0;
	/// <summary>
	/// 位置:已下载到可写目录
	/// </summary>
	public const int State_Persistent=1;
	/// <summary>
	/// 位置:在包内
	/// </summary>
	public const int State_Streaming=2;

	/// <summary>
	/// 包内版本
	/// </summary>
	private static VersionSaveData _packVersion;
	/// <summary>
	/// 当前版本
	/// </summary>
	private static VersionSaveData _version;
	/// <summary>
	/// 资源包信息(包名:数据)
	/// </summary>
	private static SMap<string,ResourceSaveData> _resourceDic=new SMap<string,ResourceSaveData>();

	/// <summary>
	/// 预下载数据
	/// </summary>
	public class PreLoadData
	{
		/// <summary>
		/// 需下载的包组
		/// </summary>
		public SList<ResourceSaveData> loadQueue=new SList<ResourceSaveData>();
		/// <summary>
		/// 需下载的总大小
		/// </summary>
		public int needLoadSize;
		/// <summary>
		/// 已下载的大小
		/// </summary>
		public int currentLoadSize;
		/// <summary>
		/// 是否出错中断
		/// </summary>
		public bool isError;
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public static void init()
	{
		_resourceDic.clear();
		_packVersion=null;
		_version=null;
	}

	/// <summary>
	/// 包内路径
	/// </summary>
	public static string getStreamingAssetsPath(string name,bool isURL)
	{
		string path=Path.Combine(Application.streamingAssetsPath,name);

		return isURL ? "file://"+path : path;
	}

	/// <summary>
	/// 可写目录路径
	/// </summary>
	public static string getPersistentPath(string name,bool isURL)
	{
		string path=Path.Combine(Application.persistentDataPath,name);

		return isURL ? "file://"+path : path;
	}

	/// <summary>
	/// Returns the whole file, or null when it is missing or the read throws; the error is logged,
	/// not rethrown.
	/// </summary>
	private static byte[] readFile(string path)
	{
		try
		{
			if(File.Exists(path))
				return File.ReadAllBytes(path);
		}
		catch(Exception e)
		{
			Ctrl.errorLog("读文件失败:",path,e.Message);
		}

		return null;
	}

	private static VersionSaveData readVersion(string path)
	{
		byte[] bytes=readFile(path);

		if(bytes==null)
			return null;

		try
		{
			VersionSaveData re=new VersionSaveData();
			re.readBytesFull(new BytesReadStream(bytes));
			return re;
		}
		catch(Exception e)
		{
			Ctrl.errorLog("版本文件错误:",path,e.Message);
			return null;
		}
	}

	/// <summary>
	/// 加载版本(包内版本,以及下载过的当前版本)
	/// </summary>
	public static void loadVersion(Action overCall)
	{
		_packVersion=readVersion(getStreamingAssetsPath(VersionFileName,false));

		if(_packVersion==null)
		{
			// With no packaged version file, a default record is built whose version string is the
			// app's own.
			_packVersion=new VersionSaveData();
			_packVersion.initDefault();
			_packVersion.version=Application.version;
		}

		_version=readVersion(getPersistentPath(VersionFileName,false));

		// With a packaged appVersion of 5, a downloaded 4 falls back to a clone of the packaged
		// record, while a downloaded 5 or 6 is kept.
		if(_version==null || _version.appVersion<_packVersion.appVersion)
		{
			_version=(VersionSaveData)_packVersion.clone();
		}

		if(overCall!=null)
			overCall();
	}

	/// <summary>
	/// 包内版本
	/// </summary>
	public static VersionSaveData getPackVersionData()
	{
		if(_packVersion==null)
			loadVersion(null);

		return _packVersion;
	}

	/// <summary>
	/// 当前版本
	/// </summary>
	public static VersionSaveData getVersion()
	{
		if(_version==null)
			loadVersion(null);

		return _version;
	}

	/// <summary>
	/// Adds one file's entries to _resourceDic; a read or parse failure logs and keeps whatever
	/// entries were already added.
	/// </summary>
	private static void readBundleInfo(string path,int state)
	{
		byte[] bytes=readFile(path);

		if(bytes==null)
			return;

		try
		{
			BytesReadStream stream=new BytesReadStream(bytes);
			int len=stream.readLen();

			for(int i=0;i<len;++i)
			{
				ResourceSaveData data=new ResourceSaveData();
				data.readBytesFull(stream);

				//包内文件的都在包内;可写目录的保留记下的位置(已下载或未下载)
				if(state==State_Streaming)
				{
					data.state=State_Streaming;
				}

				// An entry replaces the stored one when its version is higher, or equal with state
				// persistent, so a downloaded entry of the same version overrides the packaged one
				// while one marked not downloaded leaves it in place.
				ResourceSaveData old=_resourceDic.get(data.name);

				//版本更新的覆盖旧的
				if(old==null || data.version>old.version || (data.version==old.version && data.state==State_Persistent))
				{
					_resourceDic.put(data.name,data);
				}
			}
		}
		catch(Exception e)
		{
			Ctrl.errorLog("资源包信息错误:",path,e.Message);
		}
	}

	/// <summary>
	/// 加载资源包信息(包内的,再叠加下载过的)
	/// </summary>
	public static void loadBundleInfo(Action overCall)
	{
		if(_version==null)
			loadVersion(null);

		_resourceDic.clear();

		// The packaged file must be read first so that the persistent file can override its
		// entries.
		readBundleInfo(getStreamingAssetsPath(BundleInfoFileName,false),State_Streaming);
		readBundleInfo(getPersistentPath(BundleInfoFileName,false),State_Persistent);

		if(overCall!=null)
			overCall();
	}

	/// <summary>
	/// 写回资源包信息(可写目录)
	/// </summary>
	private static void saveBundleInfo()
	{
		BytesWriteStream stream=new BytesWriteStream();

		SList<ResourceSaveData> list=_resourceDic.getValueList();
		stream.writeLen(list.size());

		for(int i=0,len=list.size();i<len;++i)
		{
			list.get(i).writeBytesFull(stream);
		}

		string path=getPersistentPath(BundleInfoFileName,false);

		try
		{
			File.WriteAllBytes(path,stream.getByteArray());
		}
		catch(Exception e)
		{
			Ctrl.errorLog("写资源包信息失败:",path,e.Message);
		}
	}

	/// <summary>
	/// 资源包数据(没有为null)
	/// </summary>
	public static ResourceSaveData getResourceSaveData(string name)
	{
		return _resourceDic.get(name);
	}

	/// <summary>
	/// 资源包是否在本地(不用资源包时总在)
	/// </summary>
	public static bool resourceIsReady(string name)
	{
		if(ShineSetting.localLoadWithOutBundle)
			return true;

		if(string.IsNullOrEmpty(name))
			return true;

		ResourceSaveData data=_resourceDic.get(name);

		// A name missing from the map counts as ready; only a known entry whose state is none is
		// not.
		return data==null || data.state!=State_None;
	}

	/// <summary>
	/// 计算一组资源包要下载的部分
	/// </summary>
	public static PreLoadData preDownLoad(string[] bundleNames)
	{
		// Queues each named bundle that is not ready and adds its size, so sizes 100 and 250 give
		// a needLoadSize of 350; a null array yields an empty result.
		PreLoadData re=new PreLoadData();

		if(bundleNames==null)
			return re;

		for(int i=0;i<bundleNames.Length;++i)
		{
			string name=bundleNames[i];

			if(resourceIsReady(name))
				continue;

			ResourceSaveData data=_resourceDic.get(name);

			if(data==null)
				continue;

			re.loadQueue.add(data);
			re.needLoadSize+=data.size;
		}

		return re;
	}

	/// <summary>
	/// 开始下载(逐个从cdn下载到可写目录,进度写在data里,完毕或出错后主线程回调)
	/// </summary>
	public static void startPreLoad(PreLoadData data,Action overCall)
	{
		string cdn=LocalSetting.cdnURL;

		if(data.loadQueue.isEmpty())
		{
			if(overCall!=null)
				overCall();

			return;
		}

		// Without a CDN address nothing is fetched; the error flag is set and the callback still
		// runs.
		if(string.IsNullOrEmpty(cdn))
		{
			Ctrl.warnLog("未设置cdn地址,不能下载资源");
			data.isError=true;

			if(overCall!=null)
				overCall();

			return;
		}

		ResourceSaveData[] list=data.loadQueue.toArray();

		// The base URL is the CDN address without its trailing slash plus the source path trimmed
		// of slashes, e.g. base/sub, and each file is fetched from base/sub/name.
		string baseURL=cdn.TrimEnd('/');

		if(!string.IsNullOrEmpty(ShineGlobal.cdnSourcePath))
		{
			baseURL+="/"+ShineGlobal.cdnSourcePath.Trim('/');
		}

		// The download runs on a pool thread and this method returns at once; changes to each
		// entry's state, the progress and the error flag are posted back through
		// ThreadControl.addMainFunc.
		Task.Run(async ()=>
		{
			try
			{
				using(HttpClient client=new HttpClient())
				{
					for(int i=0;i<list.Length;++i)
					{
						ResourceSaveData res=list[i];

						byte[] bytes=await client.GetByteArrayAsync(baseURL+"/"+res.name);

						string path=getPersistentPath(res.name,false);
						string dir=Path.GetDirectoryName(path);

						if(!string.IsNullOrEmpty(dir))
							Directory.CreateDirectory(dir);

						File.WriteAllBytes(path,bytes);

						ThreadControl.addMainFunc(()=>
						{
							res.state=State_Persistent;
							data.currentLoadSize+=res.size;
						});
					}
				}
			}
			catch(Exception e)
			{
				// The first failure ends the loop; bundles written before it keep their posted
				// state updates.
				Ctrl.warnLog("下载资源失败:",e.Message);

				ThreadControl.addMainFunc(()=>
				{
					data.isError=true;
				});
			}

			// Runs whether or not the loop failed, so the merged map, with any new persistent
			// states, is written back before overCall.
			ThreadControl.addMainFunc(()=>
			{
				saveBundleInfo();

				if(overCall!=null)
					overCall();
			});
		});
	}
}
