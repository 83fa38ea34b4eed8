using System;
using ShineEngine;

/// <summary>
/// 角色数据版本升级(游戏层)
/// </summary>
public class GPlayerVersionControl:PlayerVersionControl
{
	/// <summary>
	/// 登记升级方法(游戏层角色)
	/// </summary>
	protected void registGFunc(int version,Action<GPlayer> func)
	{
		registFunc(version,p=>func((GPlayer)p));
	}
}
