/*
 * Holds a player's key-value cache, a string map and an int map, in memory and stores it in a file
 * named by player ID. load switches players, writing out the previous player's data first and then
 * reading the new file. Setters change a map and call modified, which schedules a single write
 * after SaveDelay ms; saveNow writes at once and cancels any pending timer. Getters and setters
 * also work before load, through getDataNotNull, which creates an empty cache in memory.
 */
using System;
using ShineEngine;

/// <summary>
/// 角色本地存储(按角色ID存于本地文件,改动后稍后写回)
/// </summary>
public class PlayerSaveControl
{
	/// <summary>
	/// 改动后多久写回(毫秒)
	/// </summary>
	public const int SaveDelay=500;

	/// <summary>
	/// 数据
	/// </summary>
	protected ClientPlayerLocalCacheData _data;

	/// <summary>
	/// 当前角色ID
	/// </summary>
	private long _playerID=-1L;

	/// <summary>
	/// 写回计时序号
	/// </summary>
	private int _saveIndex=-1;

	/// <summary>
	/// 创建数据(热更层替换)
	/// </summary>
	protected virtual ClientPlayerLocalCacheData createData()
	{
		return GameC.factory.createClientPlayerLocalCacheData();
	}

	private static string getFileName(long playerID)
	{
		return "playerCache_"+playerID+".bin";
	}

	/// <summary>
	/// 读入角色的本地缓存(没有则为空数据)
	/// </summary>
	public void load(long playerID)
	{
		// Switching to another player writes the old player's data under the old ID before
		// _playerID changes.
		if(_data!=null && _playerID!=playerID)
		{
			saveNow();
		}

		_playerID=playerID;

		ClientPlayerLocalCacheData data=createData();

		BaseData read=LocalFileTool.readData(getFileName(playerID));

		// Accepts the file only if it is of the type createData returns, or a subclass of it;
		// otherwise the player starts with default data.
		if(read!=null && data.GetType().IsInstanceOfType(read))
		{
			data=(ClientPlayerLocalCacheData)read;
		}
		else
		{
			data.initDefault();
		}

		_data=data;
	}

	/// <summary>
	/// 获取数据(未登录角色时为null)
	/// </summary>
	public ClientPlayerLocalCacheData getData()
	{
		return _data;
	}

	/// <summary>
	/// 立即写回
	/// </summary>
	public void saveNow()
	{
		if(_saveIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_saveIndex);
			_saveIndex=-1;
		}

		if(_data==null)
			return;

		LocalFileTool.writeData(getFileName(_playerID),_data);
	}

	/// <summary>
	/// 标记改动(稍后写回)
	/// </summary>
	protected void modified()
	{
		if(_saveIndex!=-1)
			return;

		_saveIndex=TimeDriver.instance.setTimeOut(()=>
		{
			// Cleared before saving so the next change can schedule a new write.
			_saveIndex=-1;
			saveNow();
		},SaveDelay);
	}

	private ClientPlayerLocalCacheData getDataNotNull()
	{
		if(_data==null)
		{
			//未登录角色时先放在内存里,登录后由load替换
			_data=createData();
			_data.initDefault();
		}

		return _data;
	}

	//--字符串键--//

	public bool hasString(string key)
	{
		return getDataNotNull().strDic.contains(key);
	}

	public string getString(string key)
	{
		string re;

		if(getDataNotNull().strDic.tryGetValue(key,out re))
			return re;

		return "";
	}

	public void setString(string key,string value)
	{
		getDataNotNull().strDic.put(key,value ?? "");
		modified();
	}

	public void removeString(string key)
	{
		if(getDataNotNull().strDic.contains(key))
		{
			getDataNotNull().strDic.remove(key);
			modified();
		}
	}

	public int getInt(string key)
	{
		int re;
		// Missing or non-numeric values give 0.
		int.TryParse(getString(key),out re);
		return re;
	}

	public void setInt(string key,int value)
	{
		setString(key,value.ToString());
	}

	public long getLong(string key)
	{
		long re;
		long.TryParse(getString(key),out re);
		return re;
	}

	public void setLong(string key,long value)
	{
		setString(key,value.ToString());
	}

	/// <summary>
	/// 长整数值(热更层另存)
	/// </summary>
	public virtual void setStringLong(string key,long value)
	{
		setLong(key,value);
	}

	/// <summary>
	/// 长整数值(没有为-1)
	/// </summary>
	public virtual long getStringLong(string key)
	{
		// An absent key gives -1, but a present non-numeric value gives 0 through getLong.
		if(!hasString(key))
			return -1L;

		return getLong(key);
	}

	//--整数键--//

	public bool hasInt(int key)
	{
		return getDataNotNull().intDic.contains(key);
	}

	public int getInt(int key)
	{
		return getDataNotNull().intDic.get(key);
	}

	public void setInt(int key,int value)
	{
		getDataNotNull().intDic.put(key,value);
		modified();
	}

	public string getString(int key)
	{
		// Shares strDic with the string-key methods: setString(5,x) and setString("5",x) write the
		// same entry, while intDic is separate.
		return getString(key.ToString());
	}

	public void setString(int key,string value)
	{
		setString(key.ToString(),value);
	}

	/// <summary>
	/// 取布尔(存为以键号为键的"True"/"False"串;无值为false)
	/// </summary>
	public bool getBool(int key)
	{
		string str=getString(key);

		// bool.ToString stores "True" or "False"; any other non-empty text makes Convert.ToBoolean
		// throw a FormatException.
		return str.Length>0 && Convert.ToBoolean(str);
	}

	/// <summary>
	/// 设置布尔
	/// </summary>
	public void setBool(int key,bool value)
	{
		setString(key,value.ToString());
	}
}
