/*
 * Queues resource bundle groups for delayed download and fetches them one group at a time.
 * checkDelayHotfix asks the resource layer how much of a group is missing and, if anything is,
 * records the pre-load data and queues its ID. checkNext starts the head of the queue whenever
 * nothing is downloading and dispatches the player start event. loadHotfixOver clears the finished
 * group, dispatches the end event with its ID and starts the next one. _preLoadDataMap holds both
 * queued and current groups, while _preLoadQueue holds only those not yet started.
 */
using ShineEngine;

/// <summary>
/// 资源信息控制(游戏用):按资源分包配置延迟下载资源包,一次下载一个,下载开始/完毕派发角色事件
/// </summary>
public class GameResourceInfoControl
{
	/// <summary>
	/// 角色事件:延迟下载开始
	/// </summary>
	public const int Event_DelayHotfixStart=16;
	/// <summary>
	/// 角色事件:延迟下载完毕(参数为分包ID)
	/// </summary>
	public const int Event_DelayHotfixEnd=17;

	/// <summary>
	/// 等待下载的分包(分包ID:预下载数据)
	/// </summary>
	protected IntObjectMap<ResourceInfoControl.PreLoadData> _preLoadDataMap=new IntObjectMap<ResourceInfoControl.PreLoadData>();

	/// <summary>
	/// 下载顺序
	/// </summary>
	private IntList _preLoadQueue=new IntList();

	/// <summary>
	/// 正在下载的分包ID(无为-1)
	/// </summary>
	protected int _preLoadId=-1;

	/// <summary>
	/// 检查分包资源是否都在本地,不在则加入下载(isForce:插到队首),返回是否都在本地
	/// </summary>
	public bool checkDelayHotfix(int bundleHotfixInfoID,bool isForce=false)
	{
		// Returns true, meaning nothing to wait for, when delayed download is off, the ID is not
		// positive, the config is missing or nothing needs loading.
		if(!ShineSetting.useDelayHotfix || bundleHotfixInfoID<=0)
			return true;

		if(_preLoadDataMap.contains(bundleHotfixInfoID))
		{
			// A forced request moves a queued group to the front: queue 5,8 with force on 8
			// becomes 8,5. The group already downloading is left where it is.
			if(isForce && _preLoadId!=bundleHotfixInfoID)
			{
				_preLoadQueue.removeObj(bundleHotfixInfoID);
				_preLoadQueue.insert(0,bundleHotfixInfoID);
			}

			return false;
		}

		BundleHotfixInfoConfig config=BundleHotfixInfoConfig.get(bundleHotfixInfoID);

		if(config==null)
			return true;

		ResourceInfoControl.PreLoadData data=ResourceInfoControl.preDownLoad(config.bundleNames);

		if(data.needLoadSize<=0)
			return true;

		_preLoadDataMap.put(bundleHotfixInfoID,data);

		if(isForce)
			_preLoadQueue.insert(0,bundleHotfixInfoID);
		else
			_preLoadQueue.add(bundleHotfixInfoID);

		checkNext();

		return false;
	}

	/// <summary>
	/// 分包是否在等待或下载中
	/// </summary>
	public bool checkContains(int bundleHotfixInfoID)
	{
		return _preLoadDataMap.contains(bundleHotfixInfoID);
	}

	/// <summary>
	/// 正在下载的分包ID(无为-1)
	/// </summary>
	public int getPreLoadId()
	{
		return _preLoadId;
	}

	/// <summary>
	/// 正在下载的数据(无为null)
	/// </summary>
	public ResourceInfoControl.PreLoadData getPreLoadData()
	{
		if(_preLoadId==-1)
			return null;

		return _preLoadDataMap.get(_preLoadId);
	}

	private void checkNext()
	{
		// Only one download runs at a time; a later completion or failure calls this again.
		if(_preLoadId!=-1 || _preLoadQueue.isEmpty())
			return;

		_preLoadId=_preLoadQueue.shift();

		ResourceInfoControl.PreLoadData data=_preLoadDataMap.get(_preLoadId);

		if(GameC.player!=null)
			GameC.player.dispatch(Event_DelayHotfixStart);

		int id=_preLoadId;

		ResourceInfoControl.startPreLoad(data,()=>
		{
			// Ignores a completion that no longer belongs to the current download.
			if(id!=_preLoadId)
				return;

			if(data.isError)
			{
				//出错的放回队尾,下次检查时再下
				_preLoadDataMap.remove(id);
				_preLoadId=-1;
				checkNext();
				return;
			}

			loadHotfixOver();
		});
	}

	/// <summary>
	/// 当前分包下载完毕
	/// </summary>
	protected virtual void loadHotfixOver()
	{
		int id=_preLoadId;

		_preLoadDataMap.remove(id);
		_preLoadId=-1;

		if(GameC.player!=null)
			GameC.player.dispatch(Event_DelayHotfixEnd,id);

		checkNext();
	}
}
