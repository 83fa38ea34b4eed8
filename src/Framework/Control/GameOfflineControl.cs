/*
 * Keeps a numbered list of changes the client has already applied locally. It sends them to the
 * server and drops them once the server reports the highest index it has executed. addOfflineWork
 * stamps each work with the next index and the time, sends only that work when connected and not
 * in offline mode, and schedules a save; sendAll sends the whole list again. The list is written
 * together with the player's list data to a file keyed by uid and platform, so loadSave or
 * setPlayer must run before saveNow or delete to reach the right file. modified and saveNow share
 * _saveIndex, so at most one delayed write is pending.
 */
using System;
using ShineEngine;

/// <summary>
/// 离线事务控制:客户端先执行的改动记为离线事务,连着服务器时立即发送,否则留到重连后补发;
/// 角色数据与未确认的事务一起存为本地离线存档,连不上服务器时以它离线进入
/// </summary>
public class GameOfflineControl
{
	/// <summary>
	/// 改动后多久写回存档(毫秒)
	/// </summary>
	public const int SaveDelay=1000;

	/// <summary>
	/// 当前存档账号
	/// </summary>
	private string _uid="";
	/// <summary>
	/// 当前存档平台
	/// </summary>
	private string _platform="";

	/// <summary>
	/// 未确认的事务
	/// </summary>
	private ClientOfflineWorkListData _works;

	/// <summary>
	/// 写回计时序号
	/// </summary>
	private int _saveIndex=-1;

	public GameOfflineControl()
	{
		// Starts with an empty list so addOfflineWork can append before any save has been loaded.
		_works=createWorks();
	}

	private static ClientOfflineWorkListData createWorks()
	{
		ClientOfflineWorkListData re=new ClientOfflineWorkListData();
		re.initDefault();
		return re;
	}

	private static string getFileName(string uid,string platform)
	{
		return "offline_"+LocalFileTool.makeKey(uid,platform)+".bin";
	}

	/// <summary>
	/// 设置存档账号(角色登录后)
	/// </summary>
	public void setPlayer(string uid,string platform)
	{
		// Null arguments are stored as empty strings, so the file name built from them never
		// contains null.
		if(uid!=_uid || platform!=_platform)
		{
			_uid=uid ?? "";
			_platform=platform ?? "";
		}
	}

	/// <summary>
	/// 读离线存档(并取回其中未确认的事务),没有为null
	/// </summary>
	public ClientOfflineSaveData loadSave(string uid,string platform)
	{
		setPlayer(uid,platform);

		ClientOfflineSaveData save=LocalFileTool.readData(getFileName(_uid,_platform)) as ClientOfflineSaveData;

		// With no file or an unreadable one, the in-memory list is reset to empty, so works of a
		// previously loaded account do not carry over.
		if(save==null)
		{
			_works=createWorks();
			return null;
		}

		_works=save.works ?? createWorks();

		if(_works.list==null)
			_works.list=new SList<ClientOfflineWorkData>();

		return save;
	}

	/// <summary>
	/// 添加离线事务(本地已执行)
	/// </summary>
	public void addOfflineWork(ClientOfflineWorkData data)
	{
		// Indices continue from the list's counter: with index 4 the new work gets 5, and
		// acknowledgements from the server are compared against these numbers.
		data.workIndex=++_works.index;
		data.workTime=DateControl.getTimeMillis();

		_works.list.add(data);

		if(GameC.server.isConnect() && !GameC.main.isOfflineMode())
		{
			SendClientOfflineWorkRequest.create(makeSendList(data)).send();
		}

		modified();
	}

	private ClientOfflineWorkListData makeSendList(ClientOfflineWorkData data)
	{
		ClientOfflineWorkListData re=new ClientOfflineWorkListData();
		re.initDefault();
		// The one-item packet still carries the running index and the last acknowledged index.
		re.index=_works.index;
		re.receivedIndex=_works.receivedIndex;
		re.list.add(data);
		return re;
	}

	/// <summary>
	/// 发送全部未确认的事务
	/// </summary>
	public void sendAll()
	{
		if(_works.list.isEmpty())
			return;

		if(!GameC.server.isConnect())
			return;

		SendClientOfflineWorkRequest.create(_works).send();
	}

	/// <summary>
	/// 服务器已执行到的事务序号(之前的都移除)
	/// </summary>
	public void onReceiveIndex(int index)
	{
		// Stale or repeated acknowledgements are ignored, so the acknowledged index only grows.
		if(index<=_works.receivedIndex)
			return;

		_works.receivedIndex=index;

		SList<ClientOfflineWorkData> list=_works.list;
		SList<ClientOfflineWorkData> remain=new SList<ClientOfflineWorkData>();

		for(int i=0,len=list.size();i<len;++i)
		{
			ClientOfflineWorkData v=list.get(i);

			// Keeps only works the server has not reached: with works 3, 4, 5 and index 4, only
			// work 5 remains.
			if(v.workIndex>index)
			{
				remain.add(v);
			}
		}

		_works.list=remain;

		modified();
	}

	/// <summary>
	/// 未确认的事务数
	/// </summary>
	public int getWaitNum()
	{
		return _works.list.size();
	}

	private void modified()
	{
		// A write is already scheduled, so further changes within the delay are saved by that same
		// write.
		if(_saveIndex!=-1)
			return;

		_saveIndex=TimeDriver.instance.setTimeOut(()=>
		{
			_saveIndex=-1;
			saveNow();
		},SaveDelay);
	}

	/// <summary>
	/// 立即写离线存档(角色未初始化时不写)
	/// </summary>
	public void saveNow()
	{
		if(_saveIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_saveIndex);
			_saveIndex=-1;
		}

		// The player's local cache is flushed together with the offline save.
		if(GameC.playerSave!=null)
		{
			GameC.playerSave.saveNow();
		}

		// Before the player system is initialised there is no list data to store, so nothing is
		// written here.
		if(GameC.player==null || !GameC.player.system.inited())
			return;

		ClientOfflineSaveData save=new ClientOfflineSaveData();
		save.initDefault();
		save.uid=_uid;
		save.platform=_platform;
		save.listData=GameC.player.makeListData();
		save.works=_works;
		save.saveTime=DateControl.getTimeMillis();

		LocalFileTool.writeData(getFileName(_uid,_platform),save);
	}

	/// <summary>
	/// 删除离线存档与未确认事务
	/// </summary>
	public void delete()
	{
		if(_saveIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_saveIndex);
			_saveIndex=-1;
		}

		// The uid and platform stay set, so a later save writes the same file name again.
		LocalFileTool.delete(getFileName(_uid,_platform));
		_works=createWorks();
	}
}
