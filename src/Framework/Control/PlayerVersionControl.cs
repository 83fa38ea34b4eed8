/*
 * Upgrades a player's saved data: after init empties the table, subclasses register one action per
 * version, and checkVersion runs, in ascending order, every action above the stored version, then
 * stores the highest one reached.
 */
using System;
using ShineEngine;

/// <summary>
/// 角色数据版本升级:按版本登记升级方法,角色读入数据后执行高于已存版本的方法(升序),再记下最新版本
/// </summary>
public class PlayerVersionControl
{
	/// <summary>
	/// 角色保存版本的键
	/// </summary>
	public const string VersionKey="playerDataVersion";

	/// <summary>
	/// 升级方法(版本:方法)
	/// </summary>
	private IntObjectMap<Action<Player>> _funcs=new IntObjectMap<Action<Player>>();

	/// <summary>
	/// 初始化(清空后由子类登记)
	/// </summary>
	public virtual void init()
	{
		_funcs.clear();
	}

	/// <summary>
	/// 登记升级方法
	/// </summary>
	protected void registFunc(int version,Action<Player> func)
	{
		_funcs.put(version,func);
	}

	/// <summary>
	/// 检查并升级角色数据
	/// </summary>
	public void checkVersion(Player player)
	{
		int version=(int)player.system.getKeepLong(VersionKey);

		IntList keys=_funcs.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			int v=keys.get(i);

			// Stored 2 with keys 1, 3 and 5 runs 3 then 5 and saves 5; with no higher key the
			// stored value is saved back unchanged.
			if(v>version)
			{
				_funcs.get(v)(player);
				version=v;
			}
		}

		player.system.saveKeepLong(VersionKey,version);
	}
}
