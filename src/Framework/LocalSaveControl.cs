/*
 * Keeps a device-wide string map, serialised as one JSON object under a single PlayerPrefs key,
 * loaded on init and loaded again if the map is null. Every setter writes the whole map back at
 * once. The typed getters and setters are built on the string form. The login cache is a binary
 * ClientLoginCacheData stored as a Base64 string inside the same map; it is decoded once and kept
 * in memory until cleared.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 设备本地存储(登录前即可用,整体存于PlayerPrefs的一个键下)
/// </summary>
public class LocalSaveControl
{
	/// <summary>
	/// PlayerPrefs中的存储键
	/// </summary>
	private const string SaveKey="shine_localSave";
	/// <summary>
	/// 登录缓存存储键
	/// </summary>
	private const string LoginCacheKey="__loginCache";

	/// <summary>
	/// 键值
	/// </summary>
	private Dictionary<string,string> _dic;

	/// <summary>
	/// 登录缓存
	/// </summary>
	private ClientLoginCacheData _loginCache;

	/// <summary>
	/// 初始化(读取存储)
	/// </summary>
	public void init()
	{
		load();
	}

	private void load()
	{
		_dic=null;

		string str=PlayerPrefs.GetString(SaveKey,"");

		if(!string.IsNullOrEmpty(str))
		{
			try
			{
				// Corrupt JSON is logged and falls through to an empty map below, so the stored
				// text is replaced on the next save.
				_dic=JsonConvert.DeserializeObject<Dictionary<string,string>>(str);
			}
			catch(Exception e)
			{
				Ctrl.errorLog("本地存储读取失败",e.Message);
			}
		}

		if(_dic==null)
			_dic=new Dictionary<string,string>();

		// Reloading drops the decoded login cache so it is rebuilt from the new map on its next
		// access.
		_loginCache=null;
	}

	private Dictionary<string,string> getDic()
	{
		if(_dic==null)
			load();

		return _dic;
	}

	/// <summary>
	/// 写回存储
	/// </summary>
	public void save()
	{
		PlayerPrefs.SetString(SaveKey,JsonConvert.SerializeObject(getDic()));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 是否有键
	/// </summary>
	public bool hasString(string key)
	{
		return getDic().ContainsKey(key);
	}

	/// <summary>
	/// 取字符串(无值为空串)
	/// </summary>
	public string getString(string key)
	{
		string re;
		if(getDic().TryGetValue(key,out re))
			return re;

		return "";
	}

	/// <summary>
	/// 设置字符串
	/// </summary>
	public void setString(string key,string value)
	{
		// Null is stored as an empty string, so getString never returns null for an existing key.
		getDic()[key]=value ?? "";
		save();
	}

	/// <summary>
	/// 移除键
	/// </summary>
	public void removeString(string key)
	{
		if(getDic().Remove(key))
			save();
	}

	/// <summary>
	/// 取布尔(无值为false)
	/// </summary>
	public bool getBool(string key)
	{
		string str=getString(key);

		if(str.Length==0)
			return false;

		// Only "1" or a case-insensitive "true" reads as true; "0", "yes" or any other text reads
		// as false.
		return str=="1" || str.Equals("true",StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// 设置布尔
	/// </summary>
	public void setBool(string key,bool value)
	{
		setString(key,value ? "1" : "0");
	}

	/// <summary>
	/// 取整数(无值为0)
	/// </summary>
	public int getInt(string key)
	{
		int re;
		// TryParse sets re to 0 on failure, so a missing key or text like "abc" yields 0.
		int.TryParse(getString(key),out re);
		return re;
	}

	/// <summary>
	/// 设置整数
	/// </summary>
	public void setInt(string key,int value)
	{
		setString(key,value.ToString());
	}

	public int getInt(int key)
	{
		return getInt(key.ToString());
	}

	/// <summary>
	/// 取登录缓存(没有时为空缓存)
	/// </summary>
	public ClientLoginCacheData getLoginCache()
	{
		if(_loginCache==null)
		{
			_loginCache=new ClientLoginCacheData();
			_loginCache.initDefault();

			string str=getString(LoginCacheKey);

			if(str.Length>0)
			{
				try
				{
					BytesReadStream stream=new BytesReadStream(Convert.FromBase64String(str));
					_loginCache.readBytesFull(stream);
				}
				catch(Exception e)
				{
					Ctrl.errorLog("登录缓存读取失败",e.Message);
					// A bad Base64 string or unreadable bytes resets the cache to defaults rather
					// than leaving it half-read.
					_loginCache.initDefault();
				}
			}
		}

		return _loginCache;
	}

	/// <summary>
	/// 写回登录缓存
	/// </summary>
	public void saveLoginCache()
	{
		ClientLoginCacheData data=getLoginCache();

		BytesWriteStream stream=new BytesWriteStream();
		data.writeBytesFull(stream);

		setString(LoginCacheKey,Convert.ToBase64String(stream.getByteArray()));
	}

	/// <summary>
	/// 清空登录缓存(换号)
	/// </summary>
	public void clearLoginCache()
	{
		_loginCache=null;
		removeString(LoginCacheKey);
	}

	/// <summary>
	/// 以绑定平台保存账号(登录缓存的uid与平台)
	/// </summary>
	public void saveByBindPlatform(string uid,string platform)
	{
		ClientLoginCacheData data=getLoginCache();
		data.uid=uid;
		data.platform=platform;
		saveLoginCache();
	}

	/// <summary>
	/// 删除全部本地存储
	/// </summary>
	public void delete()
	{
		getDic().Clear();
		_loginCache=null;
		PlayerPrefs.DeleteKey(SaveKey);
		PlayerPrefs.Save();
	}
}
